/*
 * Checks the game's jobs end to end through the player's scenes. Each test starts a Game, most on
 * a fresh temporary PlayerPrefs file, and feeds it lines that wait, press a key, fire or clear a
 * trigger, or call a named object's method with arguments. It then reads back UI texts, object
 * states and the DataController's saved cars, coins and XP. Game.Menu first waits four seconds so
 * the intro has handed over to the menu. A fresh file starts with 7100 points, so most coin
 * asserts are that figure less prices plus rewards; for example, buying car 1 leaves 4600.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test a job of shared/jobs.md, each through the player's scenes.</summary>
public class JobTests
{
    [Fact]
    public void Job01_StartLoadsTheMenuAndCreatesTheGame()
    {
        using var game = new Game();
        // One second in, the intro is partway through its loading text. At four seconds the intro
        // object is gone, and the output log keeps the 90% step it printed on the way.
        game.Run("wait 1");
        Assert.StartsWith("Loading... ", game.Text("IntroLoading"));
        game.Run("wait 3");
        Assert.Null(game.Find("IntroLoading"));
        Assert.Contains("IntroLoading: Loading... 90%", game.Output);
        // A new save starts with 7100 points, shown in the menu and written under the SavedCoins
        // key, along with 14 cars, 26 race results and 16 career entries.
        Assert.Equal("7100", game.Text("Points"));
        Assert.Equal(14, DataController.Instance.Get_Data().Count);
        Assert.Equal(26, DataController.Instance.GetResult().Count);
        Assert.Equal(16, DataController.Instance.CareerData._careerdata.Count);
        Assert.Equal(7100, PlayerPrefs.GetInt(DataController.SavedCoins));
    }

    [Fact]
    public void Job02_ASecondStartKeepsProgress()
    {
        // The first run buys car 1 (2500) and one manifold level (150), mutes sound and quits. The
        // second run reuses the same prefs file, so it must read back 7100 − 2500 − 150 = 4450,
        // that car, its level and the mute.
        using var first = Game.Menu();
        first.BuyCar(1);
        first.Upgrade("Engine_Manifold");
        first.Run("UIController UIController.SoundMessage", "Message Message.Yes", "quit");
        using var second = Game.Menu(first.Prefs);
        Assert.Equal("4450", second.Text("Points"));
        Assert.Equal("YR Coupe", second.Text("ShopTruckName"));
        Assert.Equal(1, second.Car._Manifold);
        Assert.True(second.Get<AudioSource>("SoundManager").mute);
        // Answering yes to the same sound question now unmutes, since the question toggles the
        // saved setting.
        second.Run("UIController UIController.SoundMessage", "Message Message.Yes");
        Assert.False(second.Get<AudioSource>("SoundManager").mute);
    }

    [Fact]
    public void Job03_CarShopShowsBuysAndSelects()
    {
        using var game = Game.Menu();
        // Car 2's card shows its stats and its 2750 price with a buy button. Buying it takes 7100
        // − 2750 = 4350, selects it and sets the FirstTruckBuy key.
        game.Run("UIController UIController.ShowTruckInfo 2");
        Assert.Equal("BM Coupe", game.Text("TruckName"));
        Assert.Equal(1600f, game.Get<Slider>("TQSlider").value);
        Assert.Equal(250f, game.Get<Slider>("HPSlider").value);
        Assert.Equal("TOTAL GEARS: 6", game.Text("TotalGear"));
        Assert.Equal("2750", game.Text("PriceTxt"));
        Assert.True(game.Find("BuyButton").activeSelf);
        game.Run("TruckShop TruckShop.BuyTruck");
        Assert.Equal(4350, game.Coins);
        Assert.Equal(2, game.Car._TruckId);
        Assert.True(game.Find("SelectedButton").activeSelf);
        Assert.True(PlayerPrefs.HasKey("FirstTruckBuy"));
        // Buying car 1 then selects car 1, so car 2 shows Select. The same buy call on an owned
        // car only reselects it, leaving 4350 − 2500 = 1850.
        game.BuyCar(1);
        game.Run("UIController UIController.ShowTruckInfo 2");
        Assert.True(game.Find("SelectButton").activeSelf);
        game.Run("TruckShop TruckShop.BuyTruck");
        Assert.Equal(2, game.Car._TruckId);
        Assert.Equal(1850, game.Coins);
        // Car 8 costs more than the 1850 left, so the buy is refused with a message.
        game.BuyCar(8);
        Assert.Equal("YOU DONT HAVE ENOUGH COINS TO  BUY THIS CAR", game.Text("MessageText"));
        // Car 10 is sold for money. The store purchase selects it without spending points, and
        // afterwards its card shows a points price of 13500 with the store button hidden.
        game.Run("UIController UIController.ShowTruckInfo 10");
        Assert.Equal("$1.99", game.Text("PriceTxt"));
        game.Run("IAPManager IAPManager.BuyNonConsumableTruck");
        Assert.Equal(10, game.Car._TruckId);
        Assert.Equal(1850, game.Coins);
        game.Run("UIController UIController.ShowTruckInfo 10");
        Assert.Equal("13500", game.Text("PriceTxt"));
        Assert.False(game.Find("IAPTruckYLBtn").activeSelf);
    }

    [Fact]
    public void Job04_MenuMoves()
    {
        using var game = Game.Menu();
        // Without a car, the service menu refuses to open and asks the player to shop first.
        game.Run("UIController UIController.FirstShopMenuTransform ServiceMenu");
        Assert.Equal("PLEASE GO TO SHOP AND BUY A CAR", game.Text("MessageText"));
        Assert.False(game.Find("ServiceMenu").activeSelf);
        game.Run("Message Message.Yes", "UIController UIController.MoveBotombAR GarageBar");
        Assert.True(game.Find("MessageBox").activeSelf);
        Assert.False(game.Find("GarageBar").activeSelf);
        // The shop slides in within one second: its scroll rect reaches x ≤ 0 while the main menu
        // moves off to negative x.
        game.Run("UIController UIController.ShopButton ShopMenu", "wait 1");
        Assert.Equal("SHOP", game.Text("MenuName"));
        Assert.True(game.Get<RectTransform>("SecondScrollRect").anchoredPosition.x <= 0);
        Assert.True(game.Get<RectTransform>("MainMenu").anchoredPosition.x < 0);
        // Buying leaves the info panel open; moving on to the car shop menu closes it.
        game.Run("UIController UIController.ShowTruckInfo 1", "TruckShop TruckShop.BuyTruck");
        Assert.True(game.Find("InfoPanel").activeSelf);
        game.Run("UIController UIController.ThirdShopMenuTransform TruckShopMenu", "wait 2");
        Assert.True(game.Get<RectTransform>("ThirdScrollRect").anchoredPosition.x <= 0);
        Assert.False(game.Find("InfoPanel").activeSelf);
        // Each back call slides its panel out to the right (x ≥ 120 for the third, x ≥ 150 for the
        // second) and deactivates the menu it held.
        game.Run("UIController UIController.SecondBackTransform ThirdScrollRect", "wait 1");
        Assert.True(game.Get<RectTransform>("ThirdScrollRect").anchoredPosition.x >= 120);
        Assert.False(game.Find("TruckShopMenu").activeSelf);
        game.Run("UIController UIController.BackTransform SecondScrollRect", "wait 1");
        Assert.True(game.Get<RectTransform>("SecondScrollRect").anchoredPosition.x >= 150);
        Assert.False(game.Find("ShopMenu").activeSelf);
        game.Run("UIController UIController.MoveBotombAR GarageBar");
        Assert.True(game.Find("GarageBar").activeSelf);
        // Choosing a bottom bar hides the garage bar and makes the chosen bar the EventSystem's
        // selected object.
        game.Run("UIController UIController.TruckBottomBar EngineBar");
        Assert.False(game.Find("GarageBar").activeSelf);
        Assert.Same(game.Find("EngineBar"), UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
        game.Run("UIController UIController.RaceInfoPanelOpen 1", "UIController UIController.CloseInfo");
        Assert.False(game.Find("InfoPanel").activeSelf);
        // The menu camera reaches camera position 1, to within 0.2 units, in three seconds.
        game.Run("MenuCamera MenuCameraPositions.ChangePosition 1", "wait 3");
        Assert.True(Vector3.Distance(game.Find("MenuCamera").transform.position, game.Find("CameraPosition1").transform.position) < 0.2f);
        game.Run("UIController UIController.ChangeMenuText GARAGE", "UIController UIController.DisableGameOBject EngineBar");
        Assert.Equal("GARAGE", game.Text("MenuName"));
        Assert.False(game.Find("EngineBar").activeSelf);
        game.Run("UIController UIController.EnableGameOBject EngineBar");
        Assert.True(game.Find("EngineBar").activeSelf);
    }

    [Fact]
    public void Job05_BackButtonGoesBackThenAsksToQuit()
    {
        using var game = Game.Menu();
        // With the shop open, the first Escape slides the shop back out and shows no message. A
        // second Escape, from the menu itself, asks to quit, and yes ends the game.
        game.Run("UIController UIController.ShopButton ShopMenu", "wait 1", "key Escape", "wait 1");
        Assert.True(game.Get<RectTransform>("SecondScrollRect").anchoredPosition.x >= 150);
        Assert.False(game.Find("MessageBox").activeSelf);
        game.Run("key Escape");
        Assert.Equal("Are you sure you want to quit?", game.Text("MessageText"));
        game.Run("Message Message.Yes");
        Assert.True(game.Quit);
    }

    [Fact]
    public void Job06_UpgradesRaiseTheCarUntilFull()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        game.Run("UIController UIController.OpenShopItem Engine_Manifold");
        // The manifold starts at 0/5 costing 150. One level takes 4600 − 150 = 4450, shows the
        // next price of 300 and changes torque, speed and both RPM limits on the saved car.
        Assert.Equal("0/5", game.Text("UpgradeLevelTxt"));
        Assert.Equal("150", game.Text("PriceTxt"));
        game.Run("ShopInventory ShopInventory.UpgradeItemLevel");
        Assert.Equal("1/5", game.Text("UpgradeLevelTxt"));
        Assert.Equal("300", game.Text("PriceTxt"));
        Assert.Equal(4450, game.Coins);
        Assert.Equal((1, 1505, 251, 7005, 955), (game.Car._Manifold, game.Car._MaxEngineTorque, game.Car._MaxSpeed, game.Car._MaxRMP, game.Car._MinRMP));
        // Four more levels fill it. The price then reads Upgraded, and a sixth try only shows a
        // message, leaving the level at 5.
        game.Upgrade("Engine_Manifold", 4);
        Assert.Equal("5/5", game.Text("UpgradeLevelTxt"));
        Assert.Equal("Upgraded", game.Text("PriceTxt"));
        Assert.Equal(1554, game.Car._MaxEngineTorque);
        game.Run("ShopInventory ShopInventory.UpgradeItemLevel");
        Assert.Equal("This Item is fully Upgraded", game.Text("MessageText"));
        Assert.Equal(5, game.Car._Manifold);
    }

    [Fact]
    public void Job07_NitrousAndTiresAreBoughtForNinetyNineCents()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // Nitrous (the Fuel_Water item) and tires (DriveTrain_RearEnd) cost $0.99 each after a
        // confirmation, so coins stay at 4600. After its purchase, nitrous shows a price of 500.
        game.Run("UIController UIController.OpenShopItem Fuel_Water");
        Assert.Equal("$0.99", game.Text("PriceTxt"));
        game.Run("ShopInventory ShopInventory.UpgradeItemLevel");
        Assert.Equal("Are you sure you want to buy Nitrous for $0.99", game.Text("MessageText"));
        game.Run("Message Message.Yes");
        Assert.Equal(1, game.Car._water);
        Assert.Equal("500", game.Text("PriceTxt"));
        game.Upgrade("DriveTrain_RearEnd");
        Assert.Equal("Are you sure you want to buy Tires for $0.99", game.Text("MessageText"));
        game.Run("Message Message.Yes");
        Assert.Equal(1, game.Car._RearEnd);
        Assert.Equal(4600, game.Coins);
    }

    [Fact]
    public void Job08_PointsPackAddsTheAmountAsked()
    {
        using var game = Game.Menu();
        // Pack 0 is 2500 points for $0.99. Confirming adds it, 7100 + 2500 = 9600, in both the
        // saved coins and the menu text.
        game.Run("UIController UIController.OpenPointsInfo 0");
        Assert.Equal("Are you sure you want to buy 2,500 Points for $0.99", game.Text("MessageText"));
        game.Run("Message Message.Yes");
        Assert.Equal(9600, game.Coins);
        Assert.Equal("9600", game.Text("Points"));
    }

    [Fact]
    public void Job09_ServicesRefillForPointsOrVideo()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // Service 0 is fuel at 150 points; with a full tank the refill is refused.
        game.Run("ServiceController ServiceController.GetServiceType 0");
        Assert.Equal("150 Points", game.Text("ServicePrice"));
        Assert.True(game.Find("FuelPointsButton").activeSelf);
        game.Run("ServiceController ServiceController.UpgradeServices false");
        Assert.Equal("Fuel is full", game.Text("MessageText"));
        // A quick race left early with ForceQuit true uses fuel and oil, leaving 15 and 22.
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        game.Run("GamePlayController GamePlayController.ForceQuit true");
        Assert.Equal((15, 22), (game.Car.Fuel, game.Car.EngineOil));
        // A refill then adds one unit (15 → 16) and costs 150 (4600 → 4450).
        game.Run("ServiceController ServiceController.GetServiceType 0", "ServiceController ServiceController.UpgradeServices false");
        Assert.Equal(16, game.Car.Fuel);
        Assert.Equal(4450, game.Coins);
        // Service 3 is paid by a video ad: its reward adds one unit of engine oil (22 → 23) and
        // takes no points.
        game.Run("ServiceController ServiceController.GetServiceType 3");
        Assert.Equal("Video Ad", game.Text("ServicePrice"));
        game.Run("ServiceController ServiceController.ServiceReward");
        Assert.Equal(23, game.Car.EngineOil);
        Assert.Equal(4450, game.Coins);
    }

    [Fact]
    public void Job10_Garage()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // The suspension page is locked with BUY SHOCKS until the traction bars have been upgraded
        // once.
        game.Run("UIController UIController.OpenSuspensionItems SUSPENSION");
        Assert.Equal("BUY SHOCKS", game.Text("MessageText"));
        game.Upgrade("Suspensions_TractionBars");
        game.Run("UIController UIController.OpenSuspensionItems SUSPENSION");
        Assert.True(game.Find("SUSPENSION").activeInHierarchy);
        Assert.Equal("SUSPENSION", game.Text("PartName"));
        // The engine RPM and shift pages name the upgrades that unlock them.
        game.Run("UIController UIController.OpenGearItems \"ENGINE RPM\"");
        Assert.Equal("Upgrade BDX Tuner and GT Tuner", game.Text("MessageText"));
        game.Run("UIController UIController.OpenGearItems SHIFT");
        Assert.Equal("Upgrade Converter", game.Text("MessageText"));
        // The garage list shows owned cars only (car 1 shown, car 2 hidden); the shop list shows
        // car 2 too.
        game.Run("GarageContainer GarageContainer.ShowTrucksInGarage");
        Assert.True(game.Find("GarageCar1").activeSelf);
        Assert.False(game.Find("GarageCar2").activeSelf);
        game.Run("GarageContainer GarageContainer.ShowShopTrucks");
        Assert.True(game.Find("GarageCar2").activeSelf);
        // SaveGarage takes front and rear damper, front and rear suspension, two further values,
        // then front and rear spring force; GetGarageValues reads six of these back.
        game.Run("DataController DataController.SaveGarage 1000 1200 0.15 0.25 5 -5 3000 3500", "GarageContainer GarageContainer.GetGarageValues");
        var garage = GarageContainer.Instance;
        Assert.Equal((1000f, 1200f, 0.15f, 0.25f, 3000f, 3500f), (garage.Dampfront, garage.DampRear, garage.susFront, garage.susRear, garage.springfront, garage.springRear));
        // CheckTruckBought applies the saved setup to the displayed car 1: the chassis height and
        // tilt, and wheel 0's z rotation, which equals the fifth saved value of 5.
        game.Run("TruckShop TruckShop.CheckTruckBought");
        Transform chassis = game.Find("Truck1Chassis").transform;
        Assert.Equal(0.05f, chassis.localPosition.y, 3);
        Assert.Equal(1f, chassis.localEulerAngles.x, 2);
        Assert.Equal(5f, game.Find("Truck1Wheel0").transform.localEulerAngles.z, 2);
        // Setting the ride height for SUSPENSION puts the chassis at the garage container's
        // height.
        game.Run("GarageContainer GarageContainer.SetRideHieght SUSPENSION");
        Assert.Equal(game.Find("GarageContainer").transform.position.y, chassis.position.y, 3);
    }

    [Fact]
    public void Job11_RaceEntryTakesFeeAndServicesAndLoadsTheRace()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // Race 2 is the rookie FWD race, paying 550 for a 250 fee. It has not been won yet, so no
        // victory image shows.
        game.Run("UIController UIController.RaceInfoPanelOpen 2");
        Assert.Equal(("ROOKIE RACE", "MUST USE FWD CLASS CAR TO ENTER.", "PAYOUT: 550", "ENTRY FEE: 250"),
            (game.Text("RaceNametxt"), game.Text("RaceInfotxt"), game.Text("Payouttxt"), game.Text("EntryFeetxt")));
        Assert.False(game.Find("VictoryImage").activeSelf);
        // Starting it asks for the fee. Yes takes 4600 − 250 = 4350 and uses fuel, engine oil and
        // gear oil (down to 15, 22 and 34) before the loading text appears.
        game.Run("RaceInventory RaceInventory.StartRace");
        Assert.StartsWith("ENTRY FEE: 250 POINTS", game.Text("MessageText"));
        game.Run("Message Message.Yes");
        Assert.Equal(4350, game.Coins);
        Assert.Equal((15, 22, 34), (game.Car.Fuel, game.Car.EngineOil, game.Car.GearOil));
        Assert.Equal("Loading....", game.Text("LoadingText"));
        // Within 1.5 seconds the race scene is up, with the DataController carried over and the
        // AI's top speed set to 100.
        game.Run("wait 1.5");
        Assert.Contains("LoadingText: Initializing...", game.Output);
        Assert.NotNull(game.Find("GamePlayController"));
        Assert.NotNull(game.Find("DataController"));
        Assert.Equal(100f, game.Get<RCC_AICarController>("AICar").maximumSpeed);
    }

    [Fact]
    public void Job12_QuickRaceIsFreeAndPaysAWin()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // A quick race takes no fee (coins stay 4600) and sets the AI to 90. A win pays 500 (5100)
        // and 10 XP, still level 00, and unloading removes the race controller.
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        Assert.Equal(4600, game.Coins);
        Assert.Equal(90f, game.Get<RCC_AICarController>("AICar").maximumSpeed);
        game.Finish(true);
        Assert.Equal(5100, game.Coins);
        Assert.Equal(10, DataController.Instance.PlayerXP);
        Assert.Equal("00", game.Text("Level"));
        Assert.Null(game.Find("GamePlayController"));
    }

    [Fact]
    public void Job13_DailyRaceFollowsTheWeekdayRule()
    {
        using var game = Game.Menu();
        // The car depends on today: car 2 on Thursday, and car 10 on Saturday, bought from the
        // store first so BuyCar only selects it. Otherwise it is car 1, and an empty line runs in
        // place of the store purchase.
        DayOfWeek day = DateTime.Now.DayOfWeek;
        int car = day == DayOfWeek.Thursday ? 2 : day == DayOfWeek.Saturday ? 10 : 1;
        game.Run(day == DayOfWeek.Saturday ? "IAPManager IAPManager.BuyNonConsumableTruck" : "");
        game.BuyCar(car);
        // A leaderboard is loaded before the daily race. In the race, the opponent's name comes
        // from the DataController's list and the first score reads Loading....
        game.Run("PlayServices PlayServices.LoadScore board", "GameManager GameManager.DayPlay", "wait 1.5");
        Assert.Equal(GameCategory.Daily, GameManager.Instance.gameType);
        Assert.Contains(game.Text("RandomnameTxt"), DataController.Instance.RandomPlayerNames);
        Assert.True(game.Find("DailyScore1").activeInHierarchy);
        Assert.Equal("Loading...", game.Text("DailyScore1"));
    }

    [Fact]
    public void Job14_CareerWonPaysAndIsSavedCompleted()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // Career 3 is 3ROOKIE, with a 50 fee, a 500 award and a goal of 105, which becomes the
        // AI's top speed. Entry leaves 4600 − 50 = 4550 and the win 5050.
        game.Run("UIController UIController.CareerInfoPanelOpen 3", "UIController UIController.OpenCreerRacePanel");
        Assert.Equal(("3ROOKIE", "ENTRY FEE: 50", "AWARD: 500", "GOAL: 105"),
            (game.Text("CareerNametxt"), game.Text("CareerFeetxt"), game.Text("CareerAwardtxt"), game.Text("CareerGoaltxt")));
        Assert.True(game.Find("CareerInfoPanel").activeSelf);
        game.Run("GameManager GameManager.PlayCareer", "wait 1.5");
        Assert.Equal(4550, game.Coins);
        Assert.Equal(105f, game.Get<RCC_AICarController>("AICar").maximumSpeed);
        game.Finish(true);
        Assert.Equal(5050, game.Coins);
        // Career results are indexed from zero, so career 3 is entry 2; entry 3 stays not
        // completed.
        Assert.True(DataController.Instance.GetCareerResult()[2].Completed);
        Assert.False(DataController.Instance.GetCareerResult()[3].Completed);
    }

    [Fact]
    public void Job15_TheRaceFromSpawnToResult()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // One turbo level and a garage setup are saved before entering race 2, so the spawned car
        // must carry both.
        game.Upgrade("Turbo_Turbo");
        game.Run("DataController DataController.SaveGarage 1000 1200 0.2 0.2 0 0 3000 3500");
        game.Run("UIController UIController.RaceInfoPanelOpen 2", "RaceInventory RaceInventory.StartRace");
        game.EnterRace();
        // Car 1's body is spawned into the body container, and the GameManager takes the car's
        // saved RPM limits.
        Assert.Equal("Truck1(Clone)", game.Find("TruckBodyContainer").transform.GetChild(0).name);
        Assert.Equal((game.Car._MinRMP, game.Car._MaxRMP), (GameManager.Instance.MinEngineRMP, GameManager.Instance.MaxEngineRMP));
        var car = game.Get<RCC_CarControllerV3>("PlayerCar");
        // The RCC car gets the upgraded torque and speed, the turbo, the saved front damper of
        // 1000 and rear spring force of 3500, and FWD drive.
        Assert.Equal((1510f, 252f, true, 1000f, 3500f, RCC_CarControllerV3.WheelType.FWD),
            (car.maxEngineTorque, car.maxspeed, car.useTurbo, car.frontSpringDamper, car.rearSpringForce, car.wheelTypeChoice));
        // After the start line, the countdown shows Ready, Set and Go one second apart. At five
        // seconds the race timer reads about 1, so timing began about four seconds after the start
        // line.
        game.Run("trigger StartLine PlayerCar", "wait 1");
        Assert.Equal("Ready", game.Text("GamesStartsInTxt"));
        game.Run("wait 1");
        Assert.Equal("Set", game.Text("GamesStartsInTxt"));
        game.Run("wait 1");
        Assert.Equal("Go", game.Text("GamesStartsInTxt"));
        game.Run("wait 2");
        Assert.InRange(float.Parse(game.Text("RaceTimertxt"), System.Globalization.CultureInfo.InvariantCulture), 0.9f, 1.1f);
        // The player crossing first turns the finish line green, opens the result panel and shows
        // the opponent's slower time with two decimals.
        game.Run("trigger FinishLine PlayerCar", "trigger FinishLine AICar");
        Assert.Equal(Color.green, game.Get<Renderer>("FinishLine").material.color);
        Assert.True(game.Find("ResultPanel").activeSelf);
        Assert.True(GamePlayController.Instance.PlayerTimer < GamePlayController.Instance.OpponentTimer);
        Assert.Equal(GamePlayController.Instance.OpponentTimer.ToString("00.00") + " sec", game.Text("OpponentText"));
        int coins = game.Coins;
        // Unloading pays race 2's 550, adds 10 XP, counts one completed race and returns to the
        // menu, where race 2 now shows the victory image.
        game.Run("GamePlayController GamePlayController.Unload", "wait 0.1");
        Assert.Equal(coins + 550, game.Coins);
        Assert.Equal(10, DataController.Instance.PlayerXP);
        Assert.Equal(1, PlayerPrefs.GetInt("RaceComp"));
        Assert.True(game.Find("MainMenuCanvas").activeSelf);
        game.Run("UIController UIController.RaceInfoPanelOpen 2");
        Assert.True(game.Find("VictoryImage").activeSelf);
        // Race 3 is lost: the line turns red and nothing is paid. RaceComp still counts the race
        // (2), and race 3 shows no victory image.
        game.Run("UIController UIController.RaceInfoPanelOpen 3", "RaceInventory RaceInventory.StartRace");
        game.EnterRace();
        coins = game.Coins;
        game.Finish(false, false);
        Assert.Equal(Color.red, game.Get<Renderer>("FinishLine").material.color);
        game.Run("GamePlayController GamePlayController.Unload", "wait 0.1");
        Assert.Equal(coins, game.Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("RaceComp"));
        game.Run("UIController UIController.RaceInfoPanelOpen 3");
        Assert.False(game.Find("VictoryImage").activeSelf);
    }

    [Fact]
    public void Job16_PauseStopsTimeResumesAndQuits()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        // Escape in a race pauses with timeScale 0, so a countdown started during the pause still
        // shows nothing after five seconds.
        game.Run("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(game.Find("PauseMenu").activeSelf);
        game.Run("trigger StartLine PlayerCar", "wait 5");
        Assert.Equal("", game.Text("GamesStartsInTxt"));
        // Resuming with ForceQuit false restores timeScale 1, and the countdown reaches Ready one
        // second later.
        game.Run("GamePlayController GamePlayController.ForceQuit false");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(game.Find("PauseMenu").activeSelf);
        game.Run("wait 1");
        Assert.Equal("Ready", game.Text("GamesStartsInTxt"));
        // Quitting from a new pause with ForceQuit true also leaves timeScale at 1 and unloads the
        // race back to the menu.
        game.Run("key Escape", "GamePlayController GamePlayController.ForceQuit true", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(game.Find("GamePlayController"));
        Assert.True(game.Find("MainMenuCanvas").activeSelf);
    }

    [Fact]
    public void Job17_TrafficOnceTheRaceStarts()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        Transform container = game.Find("TrafficContainer").transform;
        // No traffic exists 8.8 seconds after the start line. By 9.2 seconds one car has spawned,
        // with physics on, within 5 units of a spawn point.
        game.Run("trigger StartLine PlayerCar", "wait 8.8");
        Assert.Equal(0, container.childCount);
        game.Run("wait 0.4");
        Assert.Equal(1, container.childCount);
        GameObject traffic = container.GetChild(0).gameObject;
        Assert.False(traffic.GetComponent<Rigidbody>().isKinematic);
        Assert.Contains(TrafficManager.Instance.SpawnPoints, p => Vector3.Distance(p.position, traffic.transform.position) < 5f);
        // Seven seconds later there are two cars. The race camera sits at the player's z plus 5,
        // and traffic moves toward lower z.
        game.Run("wait 7");
        Assert.Equal(2, container.childCount);
        Assert.Equal(game.Find("PlayerCar").transform.position.z + 5, game.Find("RaceCamera").transform.position.z, 3);
        float z = traffic.transform.position.z;
        game.Run("wait 1");
        Assert.True(traffic.transform.position.z < z);
        // A traffic car that touches the Spawner is switched off and comes back after its own
        // TimeToSpawn.
        game.Run("trigger " + traffic.name + " Spawner");
        Assert.False(traffic.activeSelf);
        game.Run("wait " + traffic.GetComponent<SpawnTime>().TimeToSpawn);
        Assert.True(traffic.activeSelf);
        // TrafficCar9 leaving the viewport clears inView. Five seconds out of view logs the move
        // and sets its x to 122, and coming back into view sets inView and a wide ray length of 5.
        game.Run("untrigger TrafficCar9 viewport");
        Assert.False(game.Get<IgnoreCollision>("TrafficCar9").inView);
        game.Run("wait 5");
        Assert.Contains("position  changing", game.Output);
        Assert.Equal(122f, game.Find("TrafficCar9").transform.position.x, 3);
        game.Run("trigger TrafficCar9 viewport");
        Assert.True(game.Get<IgnoreCollision>("TrafficCar9").inView);
        Assert.Equal(5f, game.Get<RCC_AICarController>("TrafficCar9").wideRayLength);
    }

    [Fact]
    public void Job18_LevelShowsAndRewards()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // XP is set directly. At 150 the level shows 01 with the bar about half full and no coins
        // paid. Setting 100 then gives the level-up message and 100 coins (4700), and at 200 car
        // index 6 is unlocked.
        DataController.Instance.PlayerXP = 150;
        game.Run("TruckShop TruckShop.CheckPlayerXP", "wait 2");
        Assert.Equal("01", game.Text("Level"));
        Assert.Equal(0.5f, game.Get<Image>("XPBar").fillAmount, 1);
        Assert.Equal(4600, game.Coins);
        DataController.Instance.PlayerXP = 100;
        game.Run("TruckShop TruckShop.CheckPlayerXP");
        Assert.StartsWith("Great Job.  You have leveled up to 01", game.Text("MessageText"));
        Assert.Equal(4700, game.Coins);
        DataController.Instance.PlayerXP = 200;
        game.Run("TruckShop TruckShop.CheckPlayerXP");
        Assert.True(DataController.Instance.Get_Data()[6]._isbuy);
    }

    [Fact]
    public void Job19_SettingsAreAskedAnsweredAndKept()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // Each setting is a question answered yes (mute sound, stop music, manual shift,
        // joystick), and each answer is kept under its own PlayerPrefs key.
        game.Run("UIController UIController.SoundMessage");
        Assert.Equal("Do you want to Mute Sound?", game.Text("MessageText"));
        game.Run("Message Message.Yes", "UIController UIController.MusicMessage", "Message Message.Yes");
        game.Run("UIController UIController.ShiftMessage");
        Assert.Equal("Do you want  Manual  Shift Car", game.Text("MessageText"));
        game.Run("Message Message.Yes", "UIController UIController.ControllerMessage", "Message Message.Yes");
        Assert.True(game.Get<AudioSource>("SoundManager").mute);
        Assert.False(game.Get<AudioSource>("BackgroundMusic").isPlaying);
        Assert.True(PlayerPrefs.HasKey("SoundPP") && PlayerPrefs.HasKey("MusicPP") && PlayerPrefs.HasKey("CarShift") && PlayerPrefs.HasKey("Joystick"));
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        // With manual shift chosen, the race shows the first gear button, and the sound question
        // now offers to unmute.
        Assert.True(GamePlayController.Instance.GearButton[0].activeSelf);
        game.Run("UIController UIController.SoundMessage");
        Assert.Equal("Do you want to UnMute Sound?", game.Text("MessageText"));
        game.Run("Message Message.Yes");
        Assert.False(game.Get<AudioSource>("SoundManager").mute);
    }

    [Fact]
    public void Job20_Milestones()
    {
        using var game = Game.Menu();
        // RaceComp is set directly to 6. The miles page shows its total with two decimals, and the
        // races page shows the count.
        PlayerPrefs.SetInt("RaceComp", 6);
        game.Run("MileStonesManager MileStonesManager.MilesClick");
        Assert.Equal(("MILES DRIVEN", "TOTAL MILES DRIVEN\n\n1.50"), (game.Text("MileStoneTitle"), game.Text("TotalMileStone")));
        game.Run("MileStonesManager MileStonesManager.RaceClick");
        Assert.Equal(("RACES COMPLETED", "TOTAL RACES  COMPLETED\n\n6"), (game.Text("MileStoneTitle"), game.Text("TotalMileStone")));
        game.Run("UIController UIController.OpenMileStones");
        Assert.True(game.Find("MileStonePanel").activeInHierarchy);
        // Opening the daily bonus panel hides the milestone panel.
        game.Run("UIController UIController.OpenDailyBonusPanel");
        Assert.True(game.Find("DailyBonusInfoPanel").activeInHierarchy);
        Assert.False(game.Find("MileStonePanel").activeSelf);
    }

    [Fact]
    public void Job21_PlayServicesAreRefusedHere()
    {
        using var game = Game.Menu();
        // Failures already printed at start are counted first. Of the seven calls, only three
        // print another Login failed, and the leaderboard ranks keep Loading....
        int refused = game.Output.Count(l => l == "Login failed");
        game.Run("PlayServices PlayServices.LeaderBoard_Click board", "PlayServices PlayServices.Achievement_Click", "PlayServices PlayServices.IncrementEvent ev",
            "PlayServices PlayServices.ScorePost 5 board", "PlayServices PlayServices.PostAchievement ach", "PlayServices PlayServices.RevealAchievement ach",
            "PlayServices PlayServices.LoadScore board");
        Assert.Equal(refused + 3, game.Output.Count(l => l == "Login failed"));
        Assert.Equal("Loading...", PlayServices.Instance.Rank1);
        Assert.Equal("Loading...", PlayServices.Instance.Rank3);
    }

    [Fact]
    public void Job22_StoreIsNotInitialised()
    {
        using var game = Game.Menu();
        // The store fails to initialise at start, so a restore reports that it is not initialised.
        Assert.Contains("OnInitializeFailed InitializationFailureReason:PurchasingUnavailable", game.Output);
        Assert.Contains("RestorePurchases FAIL. Not initialized.", game.Run("IAPManager IAPManager.RestorePurchases"));
    }

    [Fact]
    public void Job23_SmallUiCalls()
    {
        using var game = Game.Menu();
        // The slider values are set directly. The AI text shows 120, and the torque text pads to
        // three digits, 045.
        game.Get<Slider>("AISpeedSlider").value = 120f;
        game.Get<Slider>("TorqueSpeedSlider").value = 45f;
        game.Run("UIController UIController.SliderSpeedTexrChange AISpeedSlider", "UIController UIController.TorqueSpeedTexrChange TorqueSpeedSlider");
        Assert.Equal(("120", "045"), (game.Text("AISliderSpeedtext"), game.Text("TorqueSpeedtext")));
        game.Run("UIController UIController.TabjoyButtonDisable MainBack");
        Assert.Equal("Initializing Tapjoy...", game.Text("MessageText"));
        // GetRaceDetails 3 prints the AI speed of 95 and sets the race name to FWD SCENE and the
        // level id to 0.
        GameManager.Instance.AISpeed = 95;
        Assert.Contains("AI:95 0", game.Run("GameManager GameManager.GetRaceDetails 3"));
        Assert.Equal(("FWD SCENE", 0), (GameManager.Instance.RaceName, GameManager.Instance.LevelID));
    }
}
