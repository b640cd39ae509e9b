/*
 * Keeps the game's saved state: player coins and XP, the car list, a result per race and career
 * progress. Each is stored in PlayerPrefs, the three lists as JSON and coins and XP as plain ints.
 * Race and career definitions are rebuilt in code on every Awake. The car, result and career lists
 * use a load-or-create pattern: their Get methods overwrite the shared object from saved JSON when
 * the key exists, and otherwise save the current contents first. Changing methods reload, change
 * the matching entries and write back through the matching Save method. While the Updateversion
 * key is missing, SetTruckData builds the fixed car catalogue, seeds results and default setups,
 * and merges in previously saved cars by truck id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// This class controlls important game stats. It stores player coins, Level Details, PlayerXP etc and also inventory databse
/// </summary>
public class DataController : MonoSingleton<DataController> 
{
    /// <summary>
    /// Built by SetRaceDetails; a race's list position is its ID minus one, which GetRaceDetails
    /// and VictoryComplete both rely on.
    /// </summary>
    private List<RaceDescription> _raceDesc;   // game level details
    private CarInventory _Inventory; // truck inventory data base 
    public int PlayerCoins; // player coins
    public int PlayerXP; // player XP
    /// <summary>
    /// Serialized whole to JSON under TruckPlayerPrefs; Get_Data overwrites it in place from that
    /// JSON.
    /// </summary>
    public GameData Car_data; // Game Data
    /// <summary>
    /// Serialized whole under RaceDataPlayerpref; GetResult overwrites it in place from that JSON.
    /// </summary>
    public ResultData Result_Data; // result data
    /// <summary>
    /// Filled in code by SetCareerDetails at Awake, then replaced by the saved list the first time
    /// GetCareerResult finds the CareerData key.
    /// </summary>
    public CareerList CareerData;
    public const string SavedCoins = "SavedCoins";//playerpref for saving coins
    public const string SavedPlayerXp = "PlayerXP";//player xp prefs
    public const string TruckPlayerPrefs = "TruckData"; //player prefs for saving car data 
    public const string updateplayerpref = "UpdatePlayerPref"; 
    /// <summary>
    /// SetTruckData runs its catalogue setup only while no PlayerPrefs key with this name exists,
    /// then writes it with updateplayerpref as the value, so the setup runs once per device.
    /// </summary>
    public const string Updateversion = "Update1";
    public const string RaceComplete = "RaceComp";
    public const string RaceDataPlayerpref = "RaceData"; //result data
    public const string CareerResultPlayerPref = "CareerData"; //Career Result

    /// <summary>
    /// Being a serialized public field, values stored for it in the scene replace this initializer.
    /// </summary>
    public string[] RandomPlayerNames = new string[]{
	    "FrancisThe3rd",
	    "Karl547",
	    "Ross321",
	    "Antwan847",
	    "Fernando754",
	    "DonnTheMan",
	    "PedroPony147",
	    "Andrew",
	    "Adrian",
	    "JefferyKilla",
	    "NorrisTheRace",
	    "CesarKing",
	    "DanteAdams",
	    "Anton777",
	    "Edwin123",
	    "Colton946548",
	    "Lon55161",
	    "VictorCruzing",
	    "Sherman",
	    "SlyonSean",
	    "SlyonYemina",
	    "PackerFan1",
	    "Efrain",
	    "Cyril865",
	    "BrentonT",
	    "781Blake",
	    "BeefSteak",
	    "Ricardo",
	    "519Ronald",
	    "MonsterMan558",
	    "TonyClay",
	    "ClayClark2",
	    "97465Ronny",
	    "Charlie",
	    "BarneyRR_13",
	    "Malcom5448",
	    "Lenard",
	    "Wayne",
	    "Keisha5498Run",
	    "Angelyn",
	    "Zella",
	    "Hollyas3543",
	    "Candice424",
	    "Joselyn",
	    "Nikita1365",
	    "Britney",
	    "Eugene",
	    "James",
	    "Lee",
	    "Emma",
	    "Stark",
	    "VR751Man",
	    "Rob",
	    "Link",
	    "David",
	    "BobMarket99",
	    "P2R_Power",
	    "Power2r",
	    "RevRacer357",
	    "15GrandRacer "
    };

   /// <summary>
   /// NonSerialized keeps Unity from storing this array with the scene, so the names always come
   /// from this initializer; index i names the car given truck id i + 1 in SetTruckData.
   /// </summary>
   [System.NonSerialized]
    public string[] CarName = new string[]{"YR Coupe", "BM Coupe", "RC Coupe", "RD Truck",
	    		    "WS  Sport", "YC Coupe", "RP Sport", "BB Sport",
	    		    "SB Coupe", "YL Sport", "BD Coupe", "BH Truck", "RH Sport", "PB Sport"};

    // Use this for initialization
    public void Awake () {
        // The instance is assigned before loading because other components reach this object
        // through MonoSingleton<DataController>.Instance.
        MonoSingleton<DataController>.Instance = this;
        // Must run before SetTruckData, whose SetResultData walks the race list to seed results.
        SetRaceDetails();
        SetPlayerXp();
        SetTruckData();
        // This in-code career list is only a default until GetCareerResult overwrites it from
        // saved JSON.
        SetCareerDetails();
	}
    /// <summary>
    /// sets player xp
    /// </summary>
    private void SetPlayerXp()
    {
        // GetInt returns 0 when the key is missing, so a new player starts at 0 XP.
        PlayerXP = PlayerPrefs.GetInt(SavedPlayerXp);
    }
    /// <summary>
    /// this method sets truck data. updates only when new truck adds
    /// </summary>
    private void SetTruckData()
    {
        // Loading here also sets PlayerCoins from the saved value; with no save yet, Get_Data
        // writes the current state as the first save.
        Car_data._data = Get_Data();
        Result_Data._resultdata = GetResult();
        // Everything inside runs only while the version key is absent; the key is written at the
        // end of the block.
        if (!PlayerPrefs.HasKey(Updateversion))
        {
            List<CarInventory> savedCars = Car_data._data; // a save from before the update keeps its cars
            // The catalogue is rebuilt from scratch; truck ids 1 to 14 follow CarName order and
            // are the keys for the merge further down.
            Car_data._data = new List<CarInventory>();

            Car_data._data.Add(new CarInventory(CarName[0], 1, WheelTypeChoice.FWD,
		    			1500, 250, 0.4f, 950, 7000, 6, 2500, CarCategory.FWD));
	    Car_data._data.Add(new CarInventory(CarName[1], 2, WheelTypeChoice.RWD,
		    			1600, 250, 0.4f, 950, 7000, 6, 2750, CarCategory.RWD));

	    Car_data._data.Add(new CarInventory(CarName[2], 3, WheelTypeChoice.FWD,
		    			1650, 250, 0.4f, 950, 7100, 6, 2500, CarCategory.FWD));

	    Car_data._data.Add(new CarInventory(CarName[3], 4, WheelTypeChoice.FWD,
		    			1750, 250, 0.4f, 950, 7050, 6, 2500, CarCategory.FWD));

	    Car_data._data.Add(new CarInventory(CarName[4], 5, WheelTypeChoice.FWD,
		    			1800, 250, 0.4f, 950, 7000, 6, 2500, CarCategory.FWD));

	    Car_data._data.Add(new CarInventory(CarName[5], 6, WheelTypeChoice.FWD,
		    			1500, 250, 0.3f, 1000, 7500, 6, 2500, CarCategory.FWD));

	    Car_data._data.Add(new CarInventory(CarName[6], 7, WheelTypeChoice.FWD,
		    			1600, 250, 0.3f, 1000, 7550, 6, 2500, CarCategory.FWD));

	    Car_data._data.Add(new CarInventory(CarName[7], 8, WheelTypeChoice.AWD,
		    			1650, 250, 0.3f, 1050, 8000, 6,13750, CarCategory.AWD));

	    Car_data._data.Add(new CarInventory(CarName[8], 9, WheelTypeChoice.RWD,
		    			1750, 250, 0.3f, 1050, 8100, 6, 13500, CarCategory.RWD));

	    Car_data._data.Add(new CarInventory(CarName[9], 10, WheelTypeChoice.RWD,
		    			3250, 250, 0.3f, 1100, 9050, 6, 13500, CarCategory.RWD));

	    Car_data._data.Add(new CarInventory(CarName[10], 11, WheelTypeChoice.AWD,
		    			1500, 250, 0.3f, 1100, 9000, 6, 23500, CarCategory.AWD));

	    Car_data._data.Add(new CarInventory(CarName[11], 12, WheelTypeChoice.AWD,
		    			1600, 250, 0.3f, 1100, 9050, 6, 23750, CarCategory.AWD));

	    Car_data._data.Add(new CarInventory(CarName[12], 13, WheelTypeChoice.AWD,
		    			1650, 250, 0.3f, 1100, 9000, 6, 23750, CarCategory.AWD));

	    Car_data._data.Add(new CarInventory(CarName[13], 14, WheelTypeChoice.AWD,
		    			1750, 250, 0.3f, 1100, 9150, 6, 23500, CarCategory.AWD));

            // A player whose loaded list is empty gets a starting balance of 7100 coins; otherwise
            // the coins Get_Data loaded are kept.
            if (savedCars.Count == 0)
                this.PlayerCoins = 7100;
            // Adds an incomplete result for each race that has none yet and saves the results.
            SetResultData();
            // Default service and tuning values go onto the fresh catalogue only, and this state
            // is saved once before the merge.
            SetDataOfEachTruck();
            // For each catalogue car, the saved car with the same _TruckId replaces it when one
            // exists, so owned parts and tuning survive; saved cars whose id isn't in the
            // catalogue are dropped. Example: a save holding only id 3 gives the 14-car catalogue
            // with entry 3 swapped for the saved car.
            Car_data._data = Car_data._data.Select(c => savedCars.Find(s => s._TruckId == c._TruckId) ?? c).ToList();
            // Written before Save_Data so the next Awake skips this block.
            PlayerPrefs.SetString(Updateversion, updateplayerpref);
            Save_Data();
        }

    }
    /// <summary>
    /// this method sets initial result data for evry race
    /// </summary>
    private void SetResultData()
    {
        // A result is added only when none with that race id exists, so saved completion flags are
        // kept and a second run adds nothing.
        foreach(RaceDescription rd in _raceDesc)
        {
            if (!Result_Data._resultdata.Exists(r => r._raceid == rd.ID))
                Result_Data._resultdata.Add(new RaceResult(rd.Name, rd.ID, false , 0));
        }
        SaveResult();
    }
    /// <summary>
    /// this method sets initial career details.
    /// </summary>
    private void SetCareerDetails()
    {
        // Replaced on each Awake; the 16 entries have career ids 1 to 16 in list order (five
        // ROOKIE, six CLUB, five PRO), so an entry's position is its id minus one.
        CareerData._careerdata = new List<CareerDesciption>();
        CareerData._careerdata.Add(new CareerDesciption(1, CareerMode.ROOKIE, 1, 50, 500,95));
        CareerData._careerdata.Add(new CareerDesciption(2, CareerMode.ROOKIE, 2, 50, 500,100));
        CareerData._careerdata.Add(new CareerDesciption(3, CareerMode.ROOKIE,3, 50, 500,105));
        CareerData._careerdata.Add(new CareerDesciption(4, CareerMode.ROOKIE,4, 50, 500,110));
        CareerData._careerdata.Add(new CareerDesciption(5, CareerMode.ROOKIE,5, 50, 500,115));

        CareerData._careerdata.Add(new CareerDesciption(6, CareerMode.CLUB, 1, 100, 550,120));
        CareerData._careerdata.Add(new CareerDesciption(7, CareerMode.CLUB, 2, 100, 550,125));
        CareerData._careerdata.Add(new CareerDesciption(8, CareerMode.CLUB, 3, 100, 550,130));
        CareerData._careerdata.Add(new CareerDesciption(9, CareerMode.CLUB, 4, 100, 550,135));
        CareerData._careerdata.Add(new CareerDesciption(10, CareerMode.CLUB, 5, 100, 550,140));
        CareerData._careerdata.Add(new CareerDesciption(11, CareerMode.CLUB, 6, 100, 550,145));

        CareerData._careerdata.Add(new CareerDesciption(12, CareerMode.PRO, 1, 100, 575, 150));
        CareerData._careerdata.Add(new CareerDesciption(13, CareerMode.PRO, 2, 100, 575, 155));
        CareerData._careerdata.Add(new CareerDesciption(14, CareerMode.PRO, 3, 100, 575, 160));
        CareerData._careerdata.Add(new CareerDesciption(15, CareerMode.PRO, 4, 100, 575, 165));
        CareerData._careerdata.Add(new CareerDesciption(16, CareerMode.PRO, 5, 100, 575, 170));
    }
    /// <summary>
    /// Sets the level Details.
    /// </summary>
    private void SetRaceDetails()
    {
        // IDs run 1 to 26 in list order, so index n holds race n + 1; index 0 is the quick race,
        // open to any car category.
        _raceDesc = new List<RaceDescription>();
        _raceDesc.Add(new RaceDescription(1,RaceName.QuickRace, CarCategory.any , "QUICK RACE", string.Empty, 0, 500, InventoryType.None,100));

        _raceDesc.Add(new RaceDescription(2,RaceName.ROOKIE_RACE, CarCategory.FWD , "ROOKIE RACE", "MUST USE FWD CLASS CAR TO ENTER.", 250, 550, InventoryType.None, 100));

        _raceDesc.Add(new RaceDescription(3,RaceName.ROOKIE_RACE, CarCategory.FWD , "WARMING UP", "MUST USE FWD CLASS CAR TO ENTER.", 250, 550, InventoryType.None, 115));

        _raceDesc.Add(new RaceDescription(4,RaceName.ROOKIE_RACE, CarCategory.FWD , "FWD SCENE", "MUST USE FWD CLASS CAR TO ENTER.", 275, 580, InventoryType.None, 125));

        _raceDesc.Add(new RaceDescription(5,RaceName.ROOKIE_RACE, CarCategory.FWD , "SPEEDING UP","MUST USE FWD CLASS CAR TO ENTER.", 275, 580, InventoryType.None, 130));

        _raceDesc.Add(new RaceDescription(6,RaceName.ROOKIE_RACE, CarCategory.FWD , "GETTING HOT","MUST USE FWD CLASS CAR TO ENTER.", 280, 590, InventoryType.None, 135));

        _raceDesc.Add(new RaceDescription(7,RaceName.ROOKIE_RACE, CarCategory.FWD , "COOL AIR", "INTERCOOLER MUST BE INSTALLED. MUST USE FWD CLASS CAR TO ENTER.", 285, 595, InventoryType.Turbo_InterCooler, 135));

        _raceDesc.Add(new RaceDescription(8,RaceName.ROOKIE_RACE, CarCategory.FWD , "GULP GULP", "FUEL PUMP MUST BE INSTALLED.  MUST USE FWD CLASS CAR TO ENTER.", 290, 600, InventoryType.Fuel_Pump, 140));

        _raceDesc.Add(new RaceDescription(9,RaceName.ROOKIE_RACE, CarCategory.FWD , "TURBO RACE", "TURBO MUST BE INSTALLED.  MUST USE FWD CLASS CAR TO ENTER.", 300, 605, InventoryType.None, 150));

        _raceDesc.Add(new RaceDescription(10, RaceName.T26_AMERICAN_FORCE, CarCategory.RWD, "TURBO RED", "MUST USE TURBO RED CAR TO ENTER.", 350, 700, InventoryType.None, 110));

        _raceDesc.Add(new RaceDescription(11, RaceName.T26_200_FEET, CarCategory.RWD, "RWD RACER", "MUST USE RWD CLASS CAR TO ENTER.", 350, 700, InventoryType.None, 115));

        _raceDesc.Add(new RaceDescription(12, RaceName.T26_250_FEET, CarCategory.RWD, "RWD FUN", "MUST USE RWD CLASS CAR TO ENTER.", 350, 700, InventoryType.None, 125));

        _raceDesc.Add(new RaceDescription(13, RaceName.T26_300_FEET, CarCategory.RWD, "RWD ACTION", "MUST USE RWD CLASS CAR TO ENTER.", 360, 715, InventoryType.None, 130));

        _raceDesc.Add(new RaceDescription(14, RaceName.T26_DRAG_RUN, CarCategory.RWD, "DRAG RUN", "MUST USE RWD CLASS CAR TO ENTER.", 365, 720, InventoryType.None, 140));

        _raceDesc.Add(new RaceDescription(15, RaceName.T26_INTERNALLY_STRONG, CarCategory.RWD, "INTERNALLY STRONG", "ENGINE RODS MUST BE INSTALLED. MUST USE RWD CLASS CAR TO ENTER.", 370, 730, InventoryType.Engine_Rod, 145));

        _raceDesc.Add(new RaceDescription(16, RaceName.T26_POWER_PULL, CarCategory.RWD, "POWER RACE", "MUST USE RWD CLASS CAR TO ENTER.", 380, 740, InventoryType.None, 150));

        _raceDesc.Add(new RaceDescription(17, RaceName.T26_TUNED_UP, CarCategory.RWD, "TUNED UP", "BULLY DOG TUNER MUST BE INSTALLED. MUST USE RWD CLASS CAR TO ENTER.", 400, 765, InventoryType.None, 160));

        _raceDesc.Add(new RaceDescription(18, RaceName.T30_STAINLESS_DIESEL, CarCategory.AWD, "WELCOME AWD", "MUST USE AWD CLASS CAR TO ENTER.", 450, 1000, InventoryType.None, 115));

        _raceDesc.Add(new RaceDescription(19, RaceName.T30_200_FEET, CarCategory.AWD, "BIG BOYS", "MUST USE AWD CLASS CAR TO ENTER.", 450, 1000, InventoryType.None, 120));

        _raceDesc.Add(new RaceDescription(20, RaceName.T30_300_FEET, CarCategory.AWD, "SPEED", "MUST USE AWD CLASS CAR TO ENTER.", 450, 1000, InventoryType.None, 130));

        _raceDesc.Add(new RaceDescription(21, RaceName.T30_DRAG_RUN, CarCategory.AWD, "DRAG RUN", "MUST USE AWD CLASS CAR TO ENTER.", 460, 1020, InventoryType.None, 135));

        _raceDesc.Add(new RaceDescription(22, RaceName.T30_COOL_MIST, CarCategory.AWD, "COOL MIST", "MUST INSTALL WATER INJECTION.  MUST USE AWD CLASS CAR TO ENTER.", 470, 1040, InventoryType.Fuel_Injectors, 140));

        _raceDesc.Add(new RaceDescription(23, RaceName.T30_P2R_TRUCK, CarCategory.AWD, "SPEED RUN", "MUST USE AWD CLASS CAR TO ENTER.", 480, 1060, InventoryType.None, 145));

        _raceDesc.Add(new RaceDescription(24, RaceName.T30_POWER_PULL, CarCategory.AWD, "POWER RUN", "MUST USE AWD CLASS CAR TO ENTER.", 480, 1070, InventoryType.None, 150));

        _raceDesc.Add(new RaceDescription(25, RaceName.T30_TORQUE_RUN, CarCategory.AWD, "TORQUE RUN", "MUST INSTALL KT PERFORMANCE TORQUE CONVERTOR.  MUST USE AWD CLASS CAR TO ENTER.", 485, 1075, InventoryType.None, 160));

        _raceDesc.Add(new RaceDescription(26, RaceName.T30_350_FEET, CarCategory.AWD, "BIG POWER", "MUST USE AWD CLASS CAR TO ENTER.", 490, 1090, InventoryType.None, 165));
    }


    /// <summary>
    /// Returns information about the level based on the Level Id
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public RaceDescription GetRaceDetails(int num)
    {
        // num is a list index, not a race ID: GetRaceDetails(9) returns race ID 10. Indexes
        // outside 0 to 25 throw.
        return _raceDesc[num];
    }
    /// <summary>
    /// gets Career Details for the respective id
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public CareerDesciption getCareerDetails(int num)
    {
        // num is the 1-based career id, so getCareerDetails(1) returns index 0; with the 16-entry
        // default list, 0 or anything above 16 throws.
        return CareerData._careerdata[num-1];
    }
    /// <summary>
    /// sets the car inventory 
    /// </summary>
    public void SetDataOfEachTruck()
    {
        // Overwrites service levels and suspension setup on every car, not only the selected one,
        // and then saves.
        foreach(CarInventory ci in Car_data._data)
        {
            // With DeductAndSaveServices taking one from each per normal race, fuel (16) runs out
            // before engine oil (23) and gear oil (35), after 16 races.
            ci.Fuel = 16;
            ci.EngineOil = 23;
            ci.GearOil = 35;
            ci.FinalGear = 3.5f;
            ci.CamberFront = 00f;
            ci.CamberRear = 00f;
            ci.SuspensionFront = 0.2f;
            ci.SuspensionRear = 0.2f;
            ci.SpringFront =4000;
            ci.SpringRear = 4000;
            ci.DamperFront = 1500;
            ci.DamperRear = 1500;
        }

        Save_Data();
        Debug.Log("works");
    }
    /// <summary>
    /// Saves the players Garage settings
    /// </summary>
    public void SaveGarage(float Dampfront, float DampRear, float susFront, float susRear,
        float cmberFront, float cmberRear, float springfront, float springRear)
    {
        // Reloading first discards unsaved in-memory changes to the car list and resets
        // PlayerCoins to its saved value.
        Car_data._data = Get_Data();
        foreach(CarInventory ci in Car_data._data)
        {
            // Every car flagged as selected gets the values; if none is flagged, only the reload
            // and save happen.
            if(ci._isselected)
            {
                ci.DamperFront = Dampfront;
                ci.DamperRear = DampRear;
                ci.SuspensionFront = susFront;
                ci.SuspensionRear = susRear;
                ci.CamberFront = cmberFront;
                ci.CamberRear = cmberRear;
                ci.SpringFront = springfront;
                ci.SpringRear = springRear;
            }
        }
        Save_Data();
    }
    /// <summary>
    /// Deducts the service from each race and saves the data
    /// </summary>
    public  void DeductAndSaveServices()
    {
        // Same reload as SaveGarage; any coin change not yet saved is lost here.
        Car_data._data = Get_Data();
        foreach(CarInventory ci in Car_data._data)
        {
            if(ci._isselected)
            {
                // No lower bound is applied here; GameManager.CheckRaceStatus refuses a race once
                // any of the three is 0 or below.
                ci.Fuel = ci.Fuel-1;
                ci.EngineOil = ci.EngineOil-1;
                ci.GearOil =ci.GearOil - 1;
            }
        }
        Save_Data();
    }
    /// <summary>
    /// Data assignment for performance racing packages
    /// </summary>
    /// <param name="TruckId"></param>
    /// <param name="_Manifold"></param>
    /// <param name="_PipingKit"></param>
    /// <param name="_Pistons"></param>
    /// <param name="_Rods"></param>
    /// <param name="_Head"></param>
    /// <param name="_Cam"></param>
    /// <param name="_Turbo"></param>
    /// <param name="_interCooler"></param>
    /// <param name="_EGR"></param>
    /// <param name="_injectors"></param>
    /// <param name="_pump"></param>
    /// <param name="_water"></param>
    /// <param name="_GTTuner"></param>
    /// <param name="_BDXTuner"></param>
    /// <param name="_Axles"></param>
    /// <param name="_RearEnd"></param>
    /// <param name="_Converter"></param>
    /// <param name="_BilletShafts"></param>
    /// <param name="_ValveBody"></param>
    /// <param name="_Transmissions"></param>
    /// <param name="_TractionBars"></param>
    /// <param name="_SolidSuspensions"></param>
    public void Data_Set(int TruckId, int _Manifold,int _PipingKit, int _Pistons, int _Rods, int _Head, 
        int _Cam, int _Turbo, int _interCooler, int _EGR, int _injectors, int _pump, int _water, int _GTTuner,
        int _BDXTuner, int _Axles, int _RearEnd, int _Converter, int _BilletShafts, int _ValveBody, 
        int _Transmissions, int _TractionBars, int _SolidSuspensions)
    {
        // Unlike SaveGarage, this works on the list already in memory and does not reload from
        // PlayerPrefs first.
        foreach(CarInventory ci in Car_data._data)
        {
            

            // If no car has this id nothing changes, but the save still runs.
            if(ci._TruckId == TruckId)
            {
                ci._Manifold = _Manifold;
                ci._PipingKit = _PipingKit;
                ci._Pistons = _Pistons;
                ci._Rods = _Rods;
                ci._Head = _Head;
                ci._Cam = _Cam;
                ci._Turbo = _Turbo;
                ci._interCooler = _interCooler;
                ci._EGR= _EGR;
                ci._injectors = _injectors;
                ci._pump = _pump;
                ci._water = _water;
                ci._GTTuner = _GTTuner;
                ci._BDXTuner = _BDXTuner;
                    ci._Axles = _Axles;
                ci._RearEnd = _RearEnd;
                ci._Converter = _Converter;
                ci._BilletShafts = _BilletShafts;
                ci._ValveBody = _ValveBody;
                ci._Transmissions = _Transmissions;
                ci._TractionBars = _TractionBars;
                ci._SolidSuspensions = _SolidSuspensions;
            }
        }
        Save_Data();
    }

    /// <summary>
    /// This method assigns xp when the player buys something from shop
    /// </summary>
    public void UpgradeXP()
    {
        // Save_Data also writes the whole car list and the current coins.
        PlayerXP = PlayerXP + 10;
        Save_Data();
    }

    public void SaveMileStones(int  points)
    {
        // Keeps a running total in PlayerPrefs, starting from 0 when absent. The leaderboard gets
        // the new total, not just the points added.
        PlayerPrefs.SetInt(RaceComplete, PlayerPrefs.GetInt(RaceComplete)+points);
        PlayServices.Instance.ScorePost(PlayerPrefs.GetInt(RaceComplete), "YOUR_LEADERBOARD_ID");
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Unlocks Career
    /// </summary>
    /// <param name="LevelId"></param>
    public void UnlockCareer(int LevelId)
    {
        // Reloads so the flag is set on the saved list, then saves it back; CareerComplete takes
        // the same steps.
        CareerData._careerdata = GetCareerResult();

        foreach(CareerDesciption cd in CareerData._careerdata)
        {
            // Every entry with this id is marked; an unknown id only causes a save.
            if(cd.CarrerID == LevelId)
            {
                cd.Completed = true;
            }
        }

        SaveCareer();
    }
    /// <summary>
    /// Unlocks race
    /// </summary>
    /// <param name="LevelId"></param>
    public void VictoryComplete(int LevelId)
    {
        Result_Data._resultdata = GetResult();

        Debug.Log(LevelId + "RaceResult");
        foreach (RaceResult r in Result_Data._resultdata)
        {

            // LevelId is a race list index, so VictoryComplete(9) marks the result whose _raceid
            // is 10.
            if (r._raceid == LevelId + 1)  //because for garage and truck construction race is ignored
            {
                r._iscomplete = true;
            }
        }
        SaveResult();
	}
    /// <summary>
    /// Marks the Career as complete if the user completes the Career.
    /// </summary>
    /// <param name="CareerId"></param>
    public void CareerComplete(int CareerId)
    {
        CareerData._careerdata = GetCareerResult();
        Debug.Log(CareerData._careerdata);
        foreach(CareerDesciption cd in CareerData._careerdata)
        {
            if(cd.CarrerID == CareerId)
            {
                cd.Completed = true;
            }
        }
        SaveCareer();
    }
    /// <summary>
    /// Saves the Career Details as Json to the player prefs
    /// </summary>
    public void  SaveCareer()
    {
        // GetCareerResult reads this string back with FromJsonOverwrite.
        string jsonString = JsonUtility.ToJson(CareerData);
        PlayerPrefs.SetString(CareerResultPlayerPref, jsonString);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Results are saved here
    /// </summary>
    public void SaveResult()
    {
        string jsonString = JsonUtility.ToJson(Result_Data);
        PlayerPrefs.SetString(RaceDataPlayerpref, jsonString);
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Saves Data related to the car once a player end a race or buys something.
    /// </summary>
    public void Save_Data()
    {
        // Coins and XP are stored as separate ints beside the car JSON, so every car save also
        // persists the current PlayerCoins and PlayerXP fields.
        string jsonString = JsonUtility.ToJson(Car_data);
        PlayerPrefs.SetString(TruckPlayerPrefs, jsonString); //saves car data
        PlayerPrefs.SetInt(SavedCoins, this.PlayerCoins); // coins
        PlayerPrefs.SetInt(SavedPlayerXp, this.PlayerXP); // xp
        PlayerPrefs.Save(); // also saves all data to local file for easy accesibility
    }
    /// <summary>
    /// Returns total player XP
    /// </summary>
    /// <returns></returns>
    public int ReturnXP()
    {
        // Reads the saved value, not the PlayerXP field, so an XP change not yet saved isn't
        // counted.
        return PlayerPrefs.GetInt(SavedPlayerXp);
    }
    /// <summary>
    /// Returns Career Details
    /// </summary>
    /// <returns></returns>
    public List<CareerDesciption> GetCareerResult()
    {
        if (PlayerPrefs.HasKey(CareerResultPlayerPref))
        {
            string resultsString = PlayerPrefs.GetString(CareerResultPlayerPref);
            // Overwrites CareerData in place, so the saved list and its flags replace the defaults
            // from SetCareerDetails.
            JsonUtility.FromJsonOverwrite(resultsString, CareerData);
            // ToList returns a new List holding the same entry objects; callers assign it back to
            // CareerData._careerdata.
            return CareerData._careerdata.ToList<CareerDesciption>();
        }
        else
        {
            // With no save yet, the current in-memory list becomes the first save.
            SaveCareer();
            return CareerData._careerdata.ToList<CareerDesciption>();
        }
    }
    /// <summary>
    /// Returns Race result as list
    /// </summary>
    /// <returns></returns>
    public List<RaceResult> GetResult()
    {
        if(PlayerPrefs.HasKey(RaceDataPlayerpref))
        {

            string resultsString = PlayerPrefs.GetString(RaceDataPlayerpref);
            // Overwrites Result_Data in place; the returned List is new but holds the same result
            // objects.
            JsonUtility.FromJsonOverwrite(resultsString, Result_Data);

            return Result_Data._resultdata.ToList<RaceResult>();

        }
        else
        {
            SaveResult();
            return Result_Data._resultdata.ToList<RaceResult>();
        }
    }
    /// <summary>
    /// Gets the players data as list
    /// </summary>
    /// <returns></returns>
    public List<CarInventory> Get_Data()
    {
        if(PlayerPrefs.HasKey(TruckPlayerPrefs))
        {
            // Coins are reloaded only when car data exists; otherwise PlayerCoins keeps its
            // current value, and Save_Data below stores it.
            this.PlayerCoins = PlayerPrefs.GetInt(SavedCoins);
            string truckString = PlayerPrefs.GetString(TruckPlayerPrefs);
            JsonUtility.FromJsonOverwrite(truckString, Car_data);

            return Car_data._data.ToList<CarInventory>();
        }
        else
        {
            // With no saved car data, the current Car_data is written as the first save before
            // being returned.
            Save_Data();
            return Car_data._data.ToList<CarInventory>();
        }
    }
   

}
