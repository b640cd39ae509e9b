/*
 * Checks the game's rules that the job tests leave out: saved data surviving a restart, refused
 * races, upgrade and service prices, store and message answers, AI speed from XP, and the video
 * offer after every fifth race. Each test opens a Game at the menu and drives it with Run
 * commands. A command names an object, a method and its arguments, or is a wait in seconds. The
 * test then reads back shown texts, scene objects, coins and the selected car. The static helpers
 * write straight into DataController.Instance and save. Tests that restart pass the first Game's
 * Prefs to Game.Menu, so the second start loads what the first one saved.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: the branches and error paths that the job tests do not take.</summary>
public class RuleTests
{
    // Set-up that no click reaches, done through the game's own data code.
    static void ChangeCar(Action<CarInventory> change)
    {
        // Passes the selected entry of the car list to change, stores the list back as the car
        // data and saves. First throws when no car is selected, so a car must be bought before
        // this is called.
        var data = DataController.Instance.Get_Data();
        change(data.First(c => c._isselected));
        DataController.Instance.Car_data._data = data;
        DataController.Instance.Save_Data();
    }

    static void SetCoins(int coins)
    {
        // Sets points directly and saves, so later checks and restarts see the balance without any
        // purchase.
        DataController.Instance.PlayerCoins = coins;
        DataController.Instance.Save_Data();
    }

    static void SetXP(int xp)
    {
        DataController.Instance.PlayerXP = xp;
        DataController.Instance.Save_Data();
    }

    static bool Shown(Game game, string name)
    {
        // activeSelf reads only the object's own flag, so a shown child under a hidden parent
        // still counts as shown.
        return game.Find(name).activeSelf;
    }

    static void QuickRace(Game game)
    {
        // Starts a quick race, accepts entry and finishes with true. Tests repeat it to count
        // races and to use up services.
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        game.Finish(true);
    }

    [Fact]
    public void SavedGameComesBackOnASecondStartWithoutDuplicates()
    {
        using var first = Game.Menu();
        first.BuyCar(1);
        QuickRace(first);
        // Career 1 is chosen before PlayCareer, and the wait lets the career race start before
        // Finish is called.
        first.Run("UIController UIController.CareerInfoPanelOpen 1", "UIController UIController.OpenCreerRacePanel",
            "GameManager GameManager.PlayCareer", "wait 1.5");
        first.Finish(true);
        // The eight values are damper, suspension, camber and spring, each front then rear, in the
        // order the assertions below read them back.
        first.Run("DataController DataController.SaveGarage 1200 1300 0.15 0.05 2 3 4500 3500");

        // A second game on the same Prefs restarts from what the first one saved.
        using var game = Game.Menu(first.Prefs);
        game.Run("UIController UIController.RaceInfoPanelOpen 1");
        Assert.True(Shown(game, "VictoryImage"));
        game.Run("UIController UIController.RaceInfoPanelOpen 2");
        Assert.False(Shown(game, "VictoryImage"));
        // Counts of 14 cars, 26 results and 16 careers show that loading again did not add the
        // lists a second time. Only career 1 is completed.
        Assert.Equal(14, DataController.Instance.Get_Data().Count);
        Assert.Equal(26, DataController.Instance.GetResult().Count);
        var careers = DataController.Instance.GetCareerResult();
        Assert.Equal(16, careers.Count);
        Assert.Equal(new[] { 1 }, careers.Where(c => c.Completed).Select(c => c.CarrerID));
        var car = game.Car;
        Assert.Equal(new[] { 1200f, 1300f, 0.15f, 0.05f, 2f, 3f, 4500f, 3500f },
            new[] { car.DamperFront, car.DamperRear, car.SuspensionFront, car.SuspensionRear, car.CamberFront, car.CamberRear, car.SpringFront, car.SpringRear });
        // The saved camber values also reach the wheel objects' z rotation, compared to three
        // decimal places.
        Assert.Equal(2f, game.Find("Truck1Wheel0").transform.localEulerAngles.z, 3);
        Assert.Equal(3f, game.Find("Truck1Wheel2").transform.localEulerAngles.z, 3);
        game.Run("GarageContainer GarageContainer.GetGarageValues");
        Assert.Equal(1200f, game.Get<GarageContainer>("GarageContainer").Dampfront);

        // A save from before the update marker keeps its cars, results, points, XP and tuning.
        (int coins, int xp) = (game.Coins, DataController.Instance.PlayerXP);
        // Removing the update marker makes the next start load the prefs as a save from before the
        // update.
        PlayerPrefs.DeleteKey(DataController.Updateversion);
        PlayerPrefs.Save();
        using var older = Game.Menu(first.Prefs);
        // The 10 is checked against xp, read before the marker was removed. The next line then
        // checks that the older save kept that XP.
        Assert.Equal((14, 26, coins, 10), (DataController.Instance.Get_Data().Count, DataController.Instance.GetResult().Count, older.Coins, xp));
        Assert.Equal((xp, 1200f), (DataController.Instance.PlayerXP, older.Car.DamperFront));
    }

    [Fact]
    public void RaceRefusedForClassOrInventoryTakesNothingUntilTheIntercoolerIsBought()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        game.BuyCar(2);
        int coins = game.Coins;
        // Car 2 was bought last and is not the class race 2 asks for. The race is refused before
        // any fee question, so Yes stays hidden.
        game.Run("UIController UIController.RaceInfoPanelOpen 2", "RaceInventory RaceInventory.StartRace");
        Assert.Equal("YOU MUST HAVE FWDCAR", game.Text("MessageText"));
        Assert.False(Shown(game, "YesButton"));

        // Buying car 1 again reselects it at no charge, as the unchanged coins below show. Race 7
        // is then refused for inventory instead.
        game.BuyCar(1);
        game.Run("UIController UIController.RaceInfoPanelOpen 7", "RaceInventory RaceInventory.StartRace");
        Assert.Equal("YOU MUST UPGRADE YOUR INVENTORY.", game.Text("MessageText"));
        Assert.False(Shown(game, "YesButton"));
        Assert.Equal(coins, game.Coins);
        // Fuel still at 16 shows that neither refusal used any fuel.
        Assert.Equal(16, game.Car.Fuel);

        // The intercooler costs 350. After it, race 7 names its 285-point fee, and entering takes
        // exactly that fee.
        game.Upgrade("Turbo_InterCooler");
        Assert.Equal(coins - 350, game.Coins);
        game.Run("UIController UIController.RaceInfoPanelOpen 7", "RaceInventory RaceInventory.StartRace");
        Assert.StartsWith("ENTRY FEE: 285 POINTS", game.Text("MessageText"));
        game.EnterRace();
        Assert.NotNull(game.Find("PlayerCar"));
        Assert.Equal(coins - 350 - 285, game.Coins);
    }

    [Fact]
    public void RaceRefusedForEachEmptyServiceAndNumberedRaceRefusedForTooFewPoints()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        int coins = game.Coins;
        var services = new Action<CarInventory, int>[] { (c, v) => c.Fuel = v, (c, v) => c.EngineOil = v, (c, v) => c.GearOil = v };
        // Only one service is emptied at a time and then refilled to 10, so each refusal has a
        // single cause.
        foreach (var setService in services)
        {
            ChangeCar(c => setService(c, 0));
            game.Run("UIController UIController.RaceInfoPanelOpen 2", "RaceInventory RaceInventory.StartRace");
            Assert.Equal("CAR NEED SERVICE. GO TO SERVICE MENU.", game.Text("MessageText"));
            Assert.False(Shown(game, "YesButton"));
            Assert.Equal(coins, game.Coins);
            ChangeCar(c => setService(c, 10));
        }

        // With 100 points, race 2's fee cannot be paid. Yes is taken, but no car appears and all
        // three services stay at 10.
        SetCoins(100);
        game.Run("UIController UIController.RaceInfoPanelOpen 2", "RaceInventory RaceInventory.StartRace", "Message Message.Yes", "wait 1.5");
        Assert.Equal("You dont have sufficient Points", game.Text("MessageText"));
        Assert.Null(game.Find("PlayerCar"));
        Assert.Equal((10, 10, 10), (game.Car.Fuel, game.Car.EngineOil, game.Car.GearOil));

        // A quick race still starts with 100 points. It takes no points, and fuel drops from 10 to
        // 9.
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        Assert.NotNull(game.Find("PlayerCar"));
        Assert.Equal(100, game.Coins);
        Assert.Equal(9, game.Car.Fuel);
    }

    [Fact]
    public void AISpeedFollowsThePlayersXP()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // XP of 150, 200, 300, 400 and 500 gives AI speeds 90 to 130 in steps of 10. Answering No
        // to the entry question leaves the menu free for the next start.
        foreach (var (xp, speed) in new[] { (150, 90), (200, 100), (300, 110), (400, 120), (500, 130) })
        {
            SetXP(xp);
            game.Run("GameManager GameManager.StartQuickRace", "Message Message.No");
            Assert.Equal(speed, game.Get<GameManager>("GameManager").AISpeed);
        }
        // The last speed, 130 from XP 500, reaches the spawned AI car's maximumSpeed.
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        Assert.Equal(130f, game.Get<RCC_AICarController>("AICar").maximumSpeed);
    }

    [Fact]
    public void DailyRaceRefusesTheWrongClassOnRestrictedDays()
    {
        using var game = Game.Menu();
        // Only Tuesday, Thursday and Saturday restrict the class. On other days any car may enter,
        // so the result depends on the local clock.
        CarCategory? required = DateTime.Now.DayOfWeek switch
        {
            DayOfWeek.Tuesday => CarCategory.FWD,
            DayOfWeek.Thursday => CarCategory.RWD,
            DayOfWeek.Saturday => CarCategory.AWD,
            _ => null,
        };
        // Car 2 is chosen when FWD is required and car 1 otherwise. The assertions treat that
        // choice as the wrong class on each restricted day.
        game.BuyCar(required == CarCategory.FWD ? 2 : 1);
        int coins = game.Coins;
        game.Run("GameManager GameManager.DayPlay", "wait 1.5");
        if (required == null)
        {
            Assert.NotNull(game.Find("PlayerCar"));
        }
        else
        {
            Assert.Equal("YOU MUST HAVE RIGHT CLASS CAR TO ENTER THIS RACE", game.Text("MessageText"));
            Assert.Null(game.Find("PlayerCar"));
            Assert.Equal(coins, game.Coins);
        }
    }

    [Fact]
    public void UpgradePricesFollowTheCostTableAndStopAtFive()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        int coins = game.Coins;
        // PriceTxt shows the price of the next level, so after one turbo upgrade it moves from
        // TurboLevel[0] to TurboLevel[1].
        game.Run("UIController UIController.OpenShopItem Turbo_Turbo");
        Assert.Equal(UpgradeCost.TurboLevel[0].ToString(), game.Text("PriceTxt"));
        game.Run("ShopInventory ShopInventory.UpgradeItemLevel");
        Assert.Equal(coins - UpgradeCost.TurboLevel[0], game.Coins);
        Assert.Equal(UpgradeCost.TurboLevel[1].ToString(), game.Text("PriceTxt"));

        game.Run("UIController UIController.OpenShopItem Engine_Manifold");
        // Each pass charges ManifoldLevel[level], raises the level and the torque, and updates the
        // text. The third pass, for example, charges ManifoldLevel[2] and shows 3/5.
        for (int level = 0; level < 5; level++)
        {
            coins = game.Coins;
            int torque = game.Car._MaxEngineTorque;
            game.Run("ShopInventory ShopInventory.UpgradeManifoldLevel");
            Assert.Equal(level + 1, game.Car._Manifold);
            Assert.Equal(coins - UpgradeCost.ManifoldLevel[level], game.Coins);
            Assert.True(game.Car._MaxEngineTorque > torque);
            Assert.Equal(level + 1 + "/5", game.Text("UpgradeLevelTxt"));
        }
        Assert.Equal("Upgraded", game.Text("PriceTxt"));
        // A sixth attempt at level 5 is refused with no charge.
        coins = game.Coins;
        game.Run("ShopInventory ShopInventory.UpgradeManifoldLevel");
        Assert.Equal("This Item is fully Upgraded", game.Text("MessageText"));
        Assert.Equal((5, coins), (game.Car._Manifold, game.Coins));
        Assert.Equal("5/5", game.Text("UpgradeLevelTxt"));

        // 100 points is below the next turbo price, so turbo, coins and torque all stay as they
        // were.
        SetCoins(100);
        int turboTorque = game.Car._MaxEngineTorque;
        game.Upgrade("Turbo_Turbo");
        Assert.Equal("You dont have sufficient Points", game.Text("MessageText"));
        Assert.Equal((1, 100, turboTorque), (game.Car._Turbo, game.Coins, game.Car._MaxEngineTorque));
        Assert.Equal("1/5", game.Text("UpgradeLevelTxt"));

        // After switching cars, the manifold upgrade saves the new car's own levels.
        SetCoins(5000);
        // The new car starts at manifold 0. The upgrade gives it 1 and leaves its turbo at 0, so
        // the first car's levels are not carried over.
        game.BuyCar(2);
        game.Run("ShopInventory ShopInventory.UpgradeManifoldLevel");
        Assert.Equal((2, 1, 0), (game.Car._TruckId, game.Car._Manifold, game.Car._Turbo));
    }

    [Fact]
    public void StoreItemsAnsweredNoStayAtZeroAndThenCostPoints()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        int coins = game.Coins;
        // At level 0, both items ask a dollar-priced question. Answering No leaves them at 0 and
        // takes no points.
        game.Upgrade("DriveTrain_RearEnd");
        game.Run("Message Message.No");
        game.Upgrade("Fuel_Water");
        Assert.Equal("Are you sure you want to buy Nitrous for $0.99", game.Text("MessageText"));
        game.Run("Message Message.No");
        Assert.False(Shown(game, "MessageBox"));
        Assert.Equal((0, 0, coins), (game.Car._water, game.Car._RearEnd, game.Coins));
        Assert.Equal("$0.99", game.Text("PriceTxt"));

        // Yes at level 0 raises water to 1 without touching points. From level 1 on, the price is
        // WaterLevel[1] in points.
        game.Run("ShopInventory ShopInventory.UpgradeItemLevel", "Message Message.Yes");
        Assert.Equal((1, coins), (game.Car._water, game.Coins));
        Assert.Equal(UpgradeCost.WaterLevel[1].ToString(), game.Text("PriceTxt"));
        game.Run("ShopInventory ShopInventory.UpgradeItemLevel");
        Assert.Equal((2, coins - UpgradeCost.WaterLevel[1]), (game.Car._water, game.Coins));
        Assert.Equal("2/5", game.Text("UpgradeLevelTxt"));
    }

    [Fact]
    public void OilServicesRefillOnlyWhenLowAndVideosOnlyPlayWhenLow()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        int coins = game.Coins;
        // A new car has full oils, so the engine oil (type 2) and gear oil (type 4) services
        // refuse and charge nothing.
        game.Run("ServiceController ServiceController.GetServiceType 2", "ServiceController ServiceController.UpgradeServices false");
        Assert.Equal("Engine Oil is full", game.Text("MessageText"));
        game.Run("ServiceController ServiceController.GetServiceType 4", "ServiceController ServiceController.UpgradeServices false");
        Assert.Equal("Gear Oil is full", game.Text("MessageText"));
        Assert.Equal(coins, game.Coins);
        // Output is cleared so the check below sees only these calls. The video services 1, 3 and
        // 5 play no advertisement while their levels are not low.
        game.Output.Clear();
        foreach (int video in new[] { 1, 3, 5 })
        {
            game.Run("ServiceController ServiceController.GetServiceType " + video, "ServiceController ServiceController.ServiceReward");
        }
        Assert.DoesNotContain(game.Output, l => l.StartsWith("Advertisement"));

        // After one quick race the oils are low. Engine oil service costs 150 and gear oil costs
        // 275, and each answer shows its price.
        QuickRace(game);
        coins = game.Coins;
        game.Run("ServiceController ServiceController.GetServiceType 2", "ServiceController ServiceController.UpgradeServices false");
        Assert.Equal("150 Points", game.Text("ServicePrice"));
        Assert.Equal((23, 34, coins - 150), (game.Car.EngineOil, game.Car.GearOil, game.Coins));
        game.Run("ServiceController ServiceController.GetServiceType 4", "ServiceController ServiceController.UpgradeServices false");
        Assert.Equal("275 Points", game.Text("ServicePrice"));
        Assert.Equal((35, 15, coins - 150 - 275), (game.Car.GearOil, game.Car.Fuel, game.Coins));
    }

    [Fact]
    public void CarBoughtWithExactPointsAndRewardedCarIsOwnedButNotSelected()
    {
        using var first = Game.Menu();
        // Exactly 2500 points buys car 1 and leaves 0 in both the balance and the shown text.
        SetCoins(2500);
        first.BuyCar(1);
        Assert.Equal((0, 1), (first.Coins, first.Car._TruckId));
        Assert.Equal("0", first.Text("Points"));
        Assert.True(Shown(first, "SelectedButton"));
        // The restart with 200 XP shows a level-up to 2 and gives car 7 as owned. Car 1 stays
        // selected.
        SetXP(200);

        using var game = Game.Menu(first.Prefs);
        Assert.StartsWith("Great Job.  You have leveled up to 02", game.Text("MessageText"));
        var rewarded = DataController.Instance.Get_Data().Single(c => c._TruckId == 7);
        Assert.True(rewarded._isbuy);
        Assert.False(rewarded._isselected);
        Assert.Equal(1, game.Car._TruckId);
        // An owned car shows Select instead of Buy. BuyTruck then selects car 7 without taking
        // points.
        game.Run("UIController UIController.ShowTruckInfo 7");
        Assert.True(Shown(game, "SelectButton"));
        Assert.False(Shown(game, "BuyButton"));
        game.Run("TruckShop TruckShop.BuyTruck");
        Assert.Equal((7, 0), (game.Car._TruckId, game.Coins));
    }

    [Fact]
    public void MessageAnswersCarryOutOnlyTheQuestionAsked()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        int coins = game.Coins;
        // Answering No to a points pack and to the quick-race question changes neither coins nor
        // fuel.
        game.Run("UIController UIController.OpenPointsInfo 5", "Message Message.No");
        game.Run("GameManager GameManager.StartQuickRace", "Message Message.No", "wait 1.5");
        Assert.False(Shown(game, "MessageBox"));
        Assert.Null(game.Find("PlayerCar"));
        Assert.Equal((coins, 16), (game.Coins, game.Car.Fuel));

        // For packs 0 to 5, the amount named in the message is what Yes adds. The amount is parsed
        // with thousands separators, so 2,500 reads as 2500.
        for (int pack = 0; pack < 6; pack++)
        {
            coins = game.Coins;
            game.Run("UIController UIController.OpenPointsInfo " + pack);
            string named = Regex.Match(game.Text("MessageText"), @"buy ([\d,]+) P").Groups[1].Value;
            game.Run("Message Message.Yes");
            Assert.Equal(coins + int.Parse(named, NumberStyles.AllowThousands, CultureInfo.InvariantCulture), game.Coins);
        }

        // Each Yes on the shift question flips the CarShift key: the first Yes sets it and the
        // second removes it.
        game.Run("UIController UIController.ShiftMessage", "Message Message.Yes");
        Assert.True(PlayerPrefs.HasKey("CarShift"));
        game.Run("UIController UIController.ShiftMessage", "Message Message.Yes");
        Assert.False(PlayerPrefs.HasKey("CarShift"));

        coins = game.Coins;
        // A points pack opened over the quick-race question takes the Yes. That adds 2500 points
        // and starts no race, and fuel stays at 16.
        game.Run("GameManager GameManager.StartQuickRace", "UIController UIController.OpenPointsInfo 0", "Message Message.Yes", "wait 1.5");
        Assert.Null(game.Find("PlayerCar"));
        Assert.Equal((coins + 2500, 16), (game.Coins, game.Car.Fuel));
        game.Run("GameManager GameManager.StartQuickRace");
        game.EnterRace();
        Assert.NotNull(game.Find("PlayerCar"));
    }

    [Fact]
    public void EveryFifthRaceOffersA500PointVideo()
    {
        using var game = Game.Menu();
        game.BuyCar(1);
        // Four races and 5.5 seconds bring no offer. After the fifth race nothing shows at 4.5
        // seconds, and the offer is up by 5.1 seconds.
        for (int race = 1; race <= 4; race++)
        {
            QuickRace(game);
        }
        game.Run("wait 5.5");
        Assert.False(Shown(game, "MessageBox"));

        QuickRace(game);
        game.Run("wait 4.5");
        Assert.False(Shown(game, "MessageBox"));
        game.Run("wait 0.6");
        Assert.Equal("Watch a Video for 500 Pts", game.Text("MessageText"));
        Assert.True(Shown(game, "YesButton"));
        int coins = game.Coins;
        game.Output.Clear();
        // Yes adds 500 points, and the output logs a rewarded video watched to the end.
        game.Run("Message Message.Yes");
        Assert.Equal(coins + 500, game.Coins);
        Assert.Contains("Advertisement: rewardedVideo watched to the end", game.Output);
    }
}
