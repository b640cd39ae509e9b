using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The scenes the Unity editor would hold (scene files are not written): builders registered by build index.
// A builder only creates and wires, as a scene file does: objects are named after the fields that point at them,
// manager components sit on roots named after their class, and every name is unique across the three scenes.
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, BuildIntro);
        Engine.RegisterScene(1, BuildMenu);
        Engine.RegisterScene(2, BuildRace);
    }

    // ---------------------------------------------------------------- scene 0: Intro
    static void BuildIntro()
    {
        Obj("IntroCamera").AddComponent<AudioListener>();
        var canvas = Ui("IntroCanvas");
        var intro = Obj("Intro").AddComponent<Intro>();
        Set(intro, "loading", Txt("IntroLoading", canvas, "Loading... 00%"));
    }

    // ---------------------------------------------------------------- scene 1: the menu
    static void BuildMenu()
    {
        // Managers first, in the order their Awakes should run: DataController loads the saved game.
        Manager<DataController>();
        var shop = Manager<ShopInventory>();
        var truckShop = Manager<TruckShop>();
        var ui = Manager<UIController>();
        var message = Manager<Message>();
        var sound = Manager<SoundManager>();
        var game = Manager<GameManager>();
        var loading = Manager<LoadingBar>();

        // The 3D world (showroom and camera): LoadingBar.MainObject, switched off while a race runs.
        var world = Obj("MainObject");
        var camera = Obj("MenuCamera", world);
        var cameraPositions = camera.AddComponent<MenuCameraPositions>();
        camera.AddComponent<AudioListener>();
        cameraPositions.CameraPositions = new[]
        {
            At(Obj("CameraPosition0", world), 0, 1.5f, -6, 10, 0).transform,    // the showroom view
            At(Obj("CameraPosition1", world), 2.5f, 1, -2.5f, 15, -45).transform, // the garage close-up
        };
        At(camera, 0, 1.5f, -6, 10, 0);
        truckShop.Truck = Obj("Truck", world);
        truckShop.TruckDummy = Enumerable.Range(1, 14).Select(i => TruckModel(i, truckShop.Truck)).ToArray();

        var race = Manager<RaceInventory>();
        var service = Manager<ServiceController>();
        var garage = Manager<GarageContainer>();
        var miles = Manager<MileStonesManager>();
        Manager<PlayServices>();
        var iap = Manager<IAPManager>();
        var career = Manager<CareerManager>();
        Manager<AdManager>();
        Obj("EventSystem").AddComponent<EventSystem>();

        // Sound: effects on SoundManager's own AudioSource, music on a separate one. Clips are blank placeholders.
        sound.gameObject.AddComponent<AudioSource>();
        foreach (var f in typeof(SoundManager).GetFields(BindingFlags.Public | BindingFlags.Instance)
                     .Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(sound, new AudioClip { name = f.Name });
        sound.BackgroundMusic = Obj("BackgroundMusic").AddComponent<AudioSource>();
        sound.BackgroundMusic.clip = sound.MenuSound;

        // The menu canvas (one object for GameManager, LoadingBar and UIController).
        var canvas = Ui("MainMenuCanvas");
        game.MainMenuCanvas = loading.MainMenuCanvas = ui.MainMenuCanvas = canvas;
        loading.MainObject = world;

        // Top bar, always on screen.
        var top = Ui("TopBar", canvas);
        ui.MenuName = Txt("MenuName", top);
        shop.Points = Txt("Points", top, "0");
        shop.TruckName = Txt("ShopTruckName", top);
        truckShop.HeaderTruckName = Txt("HeaderTruckName", top);
        truckShop.TruckCategorytxt = Txt("TruckCategorytxt", top);
        truckShop.Level = Txt("Level", top, "00");
        truckShop.XPBar = Ui("XPBar", top).AddComponent<Image>();
        truckShop.TruckBtnsCategory = new[] { Btn("FWDButton", top), Btn("RWDButton", top), Btn("AWDButton", top) };
        truckShop.isRewardTime = true; // "Use it at main menu to increase the levels."

        // The three sliding menus: FixedUpdate slides them by 150 (second) and 120..150 (third).
        ui.MainMenu = Rect("MainMenu", canvas, 0);
        ui.SecondMenu = Rect("SecondScrollRect", canvas, 150);
        ui.ThirdMenu = Rect("ThirdScrollRect", canvas, 300);
        ui.SecondMenu.gameObject.AddComponent<ScrollRect>();
        ui.ThirdMenu.gameObject.AddComponent<ScrollRect>();
        ui.bottomRect = Ui("BottomRect", canvas);
        ui.bottomRect.AddComponent<ScrollRect>();

        // Second-level containers (the _secondMenu arguments) and the third-level one (_thirdMenu).
        ui.AllContainers = new[] { "ShopMenu", "ServiceMenu", "GarageMenu", "RaceMenu", "CareerMenu", "SettingsMenu" }
            .Select(n => Ui(n, ui.SecondMenu.gameObject, false)).ToArray();
        var truckShopMenu = Ui("TruckShopMenu", ui.ThirdMenu.gameObject, false);
        ui.AllThirdContainers = new[] { truckShopMenu };

        // Back buttons: [0] main menu (asks to quit), one per second-level container, last the third level.
        var mainBack = Btn("MainBack", ui.MainMenu.gameObject).gameObject;
        mainBack.AddComponent<AndroidBackButton>().isMainMenu = true;
        var backs = new List<GameObject> { mainBack };
        foreach (var container in ui.AllContainers)
        {
            string name = container.name == "ShopMenu" ? "SecondBack" : container.name.Replace("Menu", "Back");
            backs.Add(BackButton(name, container, () => ui.BackTransform(ui.SecondMenu)));
        }
        backs.Add(BackButton("ThirdBack", truckShopMenu, () => ui.SecondBackTransform(ui.ThirdMenu)));
        ui.AndroidBackButtons = backs.ToArray();

        // Bottom bars (MoveBotombAR / TruckBottomBar arguments).
        ui.AllBottomBars = new[] { "EngineBar", "TurboBar", "FuelBar", "DriveTrainBar", "TransmissionsBar",
                                   "SuspensionsBar", "ServiceBar", "GarageBar", "TruckBar" }
            .Select(n => Ui(n, ui.bottomRect, false)).ToArray();

        // Panels outside the info panel.
        ui.TruckPanel = Ui("TruckPanel", canvas, false);
        ui.AllTruckPanels = new[] { ui.TruckPanel };
        ui.CareerPanel = Ui("CareerPanel", canvas, false);

        // The info panel (opened by RefreshInfoPanel, closed through its Animator) and its panels.
        var info = Ui("InfoPanel", canvas, false);
        info.AddComponent<Animator>();
        ui.InfoPanel = info;
        ui.PriceTxt = shop._PricaValue = Txt("PriceTxt", info); // the one price line, cleared on close

        // Upgrades: one panel per InventoryType, inactive (ItemInformation.OnEnable needs ShopInventory started).
        ui.ShopItem = Ui("ShopItem", info, false);
        shop.UpgradeLevelTxt = Txt("UpgradeLevelTxt", ui.ShopItem);
        Btn("UpgradeButton", ui.ShopItem, shop.UpgradeItemLevel);
        var upgrades = new List<GameObject>();
        foreach (InventoryType type in Enum.GetValues(typeof(InventoryType)))
        {
            if (type == InventoryType.None) continue;
            var panel = Ui(type.ToString(), ui.ShopItem, false);
            panel.AddComponent<ItemInformation>()._OpenItemInfo = type;
            upgrades.Add(panel);
        }
        ui.AllUpgradeButtons = upgrades.ToArray();

        // Services: three items, each with its points button and its video button (ServiceButton 0..5).
        ui.ServicesPanel = Ui("ServicesPanel", info, false);
        service.Price = Txt("ServicePrice", ui.ServicesPanel);
        string[] services = { "Fuel", "EngineOil", "GearOil" };
        ui.AllServicesItems = services.Select(n => Ui(n + "Service", ui.ServicesPanel, false)).ToArray();
        service.ServiceButton = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            var item = ui.AllServicesItems[i / 2];
            service.ServiceButton[i] = i % 2 == 0
                ? Btn(services[i / 2] + "PointsButton", item, () => service.UpgradeServices(false), false).gameObject
                : Btn(services[i / 2] + "VideoButton", item, service.ServiceReward, false).gameObject;
        }

        // Garage items: OpenGearItems compares these names, so the gear ones keep their spaces.
        ui.GaragePanel = Ui("GaragePanel", info, false);
        truckShop.PartName = Txt("PartName", ui.GaragePanel);
        ui.AllGarageItems = new[] { "SUSPENSION", "CAMBER", "DAMPERS", "SPRINGS",
                                    "ENGINE RPM", "FINAL DRIVE", "SHIFT", "SHIFT UP RPM" }
            .Select(n => Sld(n, ui.GaragePanel, false).gameObject).ToArray();
        ui.GarageColorPanels = new[] { Ui("GarageColorFront", ui.GaragePanel, false), Ui("GarageColorRear", ui.GaragePanel, false) };

        ui.PointsPanel = Ui("PointsPanel", info, false);

        // The car shop's information.
        var truckInfo = ui.TruckInfoPanel = Ui("TruckInfoPanel", info, false);
        truckShop.TruckName = Txt("TruckName", truckInfo);
        truckShop.TQSlider = Sld("TQSlider", truckInfo);
        truckShop.HPSlider = Sld("HPSlider", truckInfo);
        truckShop.TotalGear = Txt("TotalGear", truckInfo);
        truckShop.SelectionButtons = new[]
        {
            Btn("BuyButton", truckInfo, truckShop.BuyTruck, false).gameObject,
            Btn("SelectButton", truckInfo, truckShop.BuyTruck, false).gameObject,
            Btn("SelectedButton", truckInfo, null, false).gameObject,
        };
        truckShop.IAPTruckYLBtn = Btn("IAPTruckYLBtn", truckInfo, iap.BuyNonConsumableTruck, false).gameObject;

        var raceInfo = ui.RaceInfoPanel = Ui("RaceInfoPanel", info, false);
        race.RaceNametxt = Txt("RaceNametxt", raceInfo);
        race.RaceInfotxt = Txt("RaceInfotxt", raceInfo);
        race.entryFee = Txt("EntryFeetxt", raceInfo);
        race.Payout = Txt("Payouttxt", raceInfo);
        race.RaceTypetxt = Txt("RaceTypetxt", raceInfo);
        game.VictoryImage = Ui("VictoryImage", raceInfo, false);
        game.VictoryImage.AddComponent<Image>();
        Btn("StartRaceButton", raceInfo, race.StartRace);

        ui.DailyBonusInfoPanel = Ui("DailyBonusInfoPanel", info, false);
        Btn("DayPlayButton", ui.DailyBonusInfoPanel, game.DayPlay);

        ui.MileStonePanel = Ui("MileStonePanel", info, false);
        miles.TitleText = Txt("MileStoneTitle", ui.MileStonePanel);
        miles.TotalMileStone = Txt("TotalMileStone", ui.MileStonePanel);

        var careerInfo = ui.CareerInfoPanel = Ui("CareerInfoPanel", info, false);
        career.CareerNametxt = Txt("CareerNametxt", careerInfo);
        career.CareerFeetxt = Txt("CareerFeetxt", careerInfo);
        career.CareerAwardtxt = Txt("CareerAwardtxt", careerInfo);
        career.CareerGoaltxt = Txt("CareerGoaltxt", careerInfo);
        Btn("PlayCareerButton", careerInfo, game.PlayCareer);

        // Garage cars (GarageContainer._GarageInventory) and the settings line.
        var garageCars = Ui("GarageCars", ui.AllContainers[2]);
        garage._GarageInventory = Enumerable.Range(1, 14).Select(i => Ui("GarageCar" + i, garageCars)).ToList();
        sound.BgText = Txt("BgText", ui.AllContainers[5]);

        // The testing panel: AI speed and torque sliders with their read-outs.
        var dev = Ui("DevPanel", canvas);
        Sld("AISpeedSlider", dev);
        Sld("TorqueSpeedSlider", dev);
        ui.AISliderSpeedtext = Txt("AISliderSpeedtext", dev);
        ui.TorqueSpeedtext = Txt("TorqueSpeedtext", dev);
        game.Torquetext = Txt("Torquetext", dev);
        game.MaxspeedInput = Ui("MaxspeedInput", dev).AddComponent<InputField>();

        // The message box, on its own canvas so it shows whatever the menu canvas does.
        var messageCanvas = Ui("MessageCanvas");
        message.MessageBox = Ui("MessageBox", messageCanvas, false);
        message.MessageText = Txt("MessageText", message.MessageBox);
        message.YesButton = Btn("YesButton", message.MessageBox, message.Yes).gameObject;
        message.NoButton = Btn("NoButton", message.MessageBox, message.No).gameObject;
        message.OkButton = Btn("OkButton", message.MessageBox, message.CloseMessageBox).gameObject;
        message.IAP = iap;

        // The loading screen: not under the menu canvas, which LoadLevel01 switches off.
        var loadingCanvas = Ui("LoadingCanvas");
        loading.loadingScreen = Ui("LoadingScreen", loadingCanvas, false);
        loading.loadingBar = Sld("LoadingSlider", loading.loadingScreen);
        loading.loadingText = Txt("LoadingText", loading.loadingScreen);
    }

    // A showroom car as TruckShop, GarageContainer and GamePlayController walk it:
    // GetChild(0) body; body.GetChild(0) wheels (4); body.GetChild(1) chassis.
    static GameObject TruckModel(int i, GameObject showroom)
    {
        var truck = Obj("Truck" + i, showroom, false);
        var body = Obj($"Truck{i}Body", truck);
        var wheels = Obj($"Truck{i}Wheels", body);
        for (int w = 0; w < 4; w++)
        {
            var p = WheelPosition(w);
            At(Obj($"Truck{i}Wheel{w}", wheels), p.x, p.y, p.z);
        }
        At(Obj($"Truck{i}Chassis", body), 0, 0.1f, 0);
        return truck;
    }

    // Front left, front right, rear left, rear right.
    static Vector3 WheelPosition(int w) => new Vector3(w % 2 == 0 ? -0.8f : 0.8f, 0.3f, w < 2 ? 1.3f : -1.3f);

    // ---------------------------------------------------------------- scene 2: the race (loaded beside the menu)
    static void BuildRace()
    {
        var gpc = Manager<GamePlayController>();

        // The player's car at the start (z = 0); the picked car is cloned into TruckBodyContainer.
        var player = Obj("PlayerCar");
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        gpc.car = player.AddComponent<RCC_CarControllerV3>();
        gpc.TruckBodyContainer = Obj("TruckBodyContainer", player);
        gpc.WheelColliders = new Transform[4];
        gpc.WheelParent = new Transform[4];
        for (int w = 0; w < 4; w++)
        {
            var p = WheelPosition(w);
            gpc.WheelColliders[w] = At(Obj("WheelCollider" + w, player), p.x, p.y, p.z).transform;
            gpc.WheelParent[w] = At(Obj("WheelParent" + w, player), p.x, p.y, p.z).transform;
        }

        var ai = At(Obj("AICar"), 3, 0, 0);
        ai.tag = "AICar";
        ai.AddComponent<Collider>();
        ai.AddComponent<Rigidbody>();
        ai.AddComponent<RCC_CarControllerV3>();
        gpc.AiCar = ai.AddComponent<RCC_AICarController>();

        var start = At(Obj("StartLine"), 0, 0, 5);
        start.AddComponent<Collider>();
        start.AddComponent<GameStarter>();

        // The finish at z = 400, so the distance sliders stay under 725.
        var finish = At(Obj("FinishLine"), 0, 0, 400);
        finish.AddComponent<Renderer>();
        finish.AddComponent<Collider>();
        var finishLine = finish.AddComponent<FinishLine>();
        gpc.FinishLine = finish;
        gpc.FinishRaceTransform = At(Obj("FinishRaceTransform"), 0, 0, 450);

        var camera = At(Obj("RaceCamera"), 0, 3, -7, 10, 0);
        camera.AddComponent<FollowPlayer>().Player = player.transform;
        gpc.listener = camera.AddComponent<AudioListener>();
        gpc.gearshiftingsound = Obj("GearShiftSound").AddComponent<AudioSource>();

        // The race UI.
        var canvas = Ui("GameplayCanvas");
        gpc.GameplayCanvas = canvas.AddComponent<CanvasGroup>();
        gpc.gamesstartsintxt = Txt("GamesStartsInTxt", canvas, "", false);
        var gameUI = Ui("GameUI", canvas);
        gpc.GameUIFadeIn = gameUI.AddComponent<Animation>();
        finishLine.GameUI = new[] { gameUI };
        gpc.RaceTimertxt = Txt("RaceTimertxt", gameUI, "00.00");
        gpc.Speed = Txt("Speed", gameUI);
        gpc.TorqueText = Txt("TorqueText", gameUI);
        gpc.NOS = Btn("NOS", gameUI).gameObject;
        gpc.GasButton = Btn("GasButton", gameUI).gameObject.AddComponent<RCC_UIController>();
        gpc.GearButton = new[] { Btn("GearUpButton", gameUI).gameObject, Btn("GearDownButton", gameUI).gameObject };
        gpc.PlayerMapSlider = Sld("PlayerMapSlider", gameUI);
        gpc.AIMapSlider = Sld("AIMapSlider", gameUI);
        Set(gpc, "RandomnameTxt", Txt("RandomnameTxt", gameUI, "Opponent"));
        var dailyRanks = Ui("DailyRanks", gameUI);
        gpc.DailyScoretxt = Enumerable.Range(1, 3).Select(i => Txt("DailyScore" + i, dailyRanks)).ToArray();
        gpc.DailyPlayUI = new[] { dailyRanks, Txt("DailyTitle", gameUI, "DAILY RACE").gameObject };

        var result = gpc.ResultPanel = Ui("ResultPanel", canvas, false);
        gpc.OpponentText = Txt("OpponentText", result);
        Btn("ContinueButton", result, gpc.Unload);

        var pause = gpc.PauseMenu = Ui("PauseMenu", canvas);
        Btn("ResumeButton", pause, () => gpc.ForceQuit(false));
        Btn("QuitRaceButton", pause, () => gpc.ForceQuit(true));

        var fade = Ui("FadeOut");
        var fadeOut = fade.AddComponent<FadeOutScript>();
        fadeOut.FadeImage = fade.AddComponent<CanvasGroup>();

        // Traffic: switched on at "Go". Cars face the player (yaw 180), as Respawn expects.
        var trafficObject = Obj("TrafficManager", null, false);
        var traffic = trafficObject.AddComponent<TrafficManager>();
        gpc.TrafficManager = trafficObject;
        traffic.Traffic_Container = Obj("TrafficContainer").transform;
        var spawnPoints = Obj("SpawnPoints");
        traffic.SpawnPoints = Enumerable.Range(0, 4)
            .Select(i => At(Obj("SpawnPoint" + i, spawnPoints), i % 2 == 0 ? -4 : 4, 0, 120 + 80 * i, 0, 180).transform)
            .ToArray();
        traffic.TrafficSpwner = Enumerable.Range(0, 10).Select(TrafficCar).ToArray();

        var spawner = At(Obj("Spawner"), 0, 0, -30);
        spawner.tag = "Spawner";
        spawner.AddComponent<Collider>();
        var viewport = Obj("viewport", camera);
        viewport.tag = "viewport";
        viewport.AddComponent<Collider>();
    }

    static GameObject TrafficCar(int i)
    {
        var car = At(Obj("TrafficCar" + i), i % 2 == 0 ? -4 : 4, 0, 500 + 20 * i, 0, 180);
        car.AddComponent<Collider>();
        car.AddComponent<Rigidbody>().isKinematic = true;
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<RCC_AICarController>();
        car.AddComponent<SpawnTime>();
        car.AddComponent<IgnoreCollision>();
        car.AddComponent<Respawn>();
        car.AddComponent<MoveForward>();
        return car;
    }

    // ---------------------------------------------------------------- helpers

    static T Manager<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (!active) go.SetActive(false);
        return go;
    }

    // A UI object: a RectTransform in place of the Transform.
    static GameObject Ui(string name, GameObject parent = null, bool active = true)
    {
        var go = Obj(name, parent, active);
        go.AddComponent<RectTransform>();
        return go;
    }

    static RectTransform Rect(string name, GameObject parent, float x)
    {
        var rect = Ui(name, parent).GetComponent<RectTransform>();
        rect.localPosition = new Vector3(x, 0, 0);
        return rect;
    }

    static Text Txt(string name, GameObject parent, string text = "", bool active = true)
    {
        var t = Ui(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    // A button whose On Click runs the given call, as wired in the inspector.
    static Button Btn(string name, GameObject parent, UnityAction click = null, bool active = true)
    {
        var b = Ui(name, parent, active).AddComponent<Button>();
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    static GameObject BackButton(string name, GameObject parent, UnityAction click)
    {
        var go = Btn(name, parent, click).gameObject;
        go.AddComponent<AndroidBackButton>();
        return go;
    }

    static Slider Sld(string name, GameObject parent, bool active = true) => Ui(name, parent, active).AddComponent<Slider>();

    // Local position and rotation (pitch, yaw in degrees); for roots these are the world ones.
    static GameObject At(GameObject go, float x, float y, float z, float pitch = 0, float yaw = 0)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localEulerAngles = new Vector3(pitch, yaw, 0);
        return go;
    }

    // A private [SerializeField] field, as the inspector sets it.
    static void Set(object target, string field, object value)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) { f.SetValue(target, value); return; }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }
}
