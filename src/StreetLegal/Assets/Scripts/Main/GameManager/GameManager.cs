/*
 * Runs race entry and launch, reading race, car and career data from DataController.
 * StartQuickRace or StartTheRace picks a race, copies its category, fee and AI speed, and calls
 * CheckRaceStatus. That method checks the selected car's category, service levels and required
 * part, then shows the entry message. Play, PlayCareer or DayPlay charges any entry fee through
 * ShopInventory and calls Setup, which copies the selected car's stats into the public properties,
 * deducts services for normal races and loads the race level. GameEnd returns to the main menu and
 * offers a reward video every fifth end.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GameManager : MonoSingleton<GameManager>
{

    #region public Variables
    /// <summary>
    /// Race list index of the current race; 0 is the quick race.
    /// </summary>
    public int LevelID { get; private set; }
    public string RaceName { get; private set; }
    public string Description { get; private set; }
    public CarCategory RaceCategory;
    public int EntryFee { get; private set; }
    public int GoalScore { get; private set; }
    public WheelTypeChoice wheelType { get; private set; }
    public int MaxEngineRMP { get; private set; }
    public int MinEngineRMP { get; private set; }
    public float GearShiftDelay { get; private set; }
    public int MaxEngineTorque { get; private set; }
    public int TotalGearsCount { get; private set; }
    public int MaxSpeed { get; private set; }
    // truck data
    private CarCategory _truckCategory; // truck's category (FWD,RWD,AWD)
    private GameData TruckData; // Truck data here
    private ResultData Result_Data; // results of the player
    private RaceDescription RDesc; // Level details
    [HideInInspector]
    public CareerDesciption crd;
    #endregion
    #region Private Variables
    /// <summary>
    /// Set to true by CheckRaceStatus and DayPlay; Play charges the entry fee only when it is true.
    /// </summary>
    private bool canplay;
    public float AIGearShift;
    public float DragWeight;
    #endregion
    public GameObject MainMenuCanvas;
    public GameObject VictoryImage;
    /// <summary>
    /// Comes from player XP, the race description or the career entry, depending on how the race
    /// was entered.
    /// </summary>
    public int AISpeed;
    public bool IsGameEnd = false;
    private string type;
     public Text Torquetext;
    public int TorqueValue;
    public GameCategory gameType;
    public InputField MaxspeedInput;
    public bool VisualWeightMove = false;
    #region Private Functions
    void Awake()
    {
        MonoSingleton<GameManager>.Instance = this;
    }
    void Start()
    {
        TruckData = MonoSingleton<DataController>.Instance.Car_data;
        TruckData._data = MonoSingleton<DataController>.Instance.Get_Data();

    }
    /// <summary>
    /// OPen Victory button if the level is successfully comlplete otherwise close button
    /// </summary>
    /// <param name="_id"></param>
    public void OpenVictory(int _id)
    {
        // _id is a race list index and matches the result whose _raceid is _id + 1. The image is
        // hidden first, so it stays hidden when no result matches.
        Result_Data = MonoSingleton<DataController>.Instance.Result_Data;
        Result_Data._resultdata = MonoSingleton<DataController>.Instance.GetResult();
        VictoryImage.SetActive(false);

        foreach(RaceResult r in Result_Data._resultdata)
        {
            if(_id == r._raceid-1)
            {
                Debug.Log(r._iscomplete);
                VictoryImage.SetActive(r._iscomplete);
            }
        }
    }
    /// <summary>
    /// start Quick Race
    /// </summary>
    public void StartQuickRace()
    {
        // Index 0 is the quick race; LevelID 0 makes Play skip the entry fee.
        RDesc = MonoSingleton<DataController>.Instance.GetRaceDetails(0);
        this.LevelID = 0;
        RaceCategory = RDesc.TruckCategories;
        EntryFee = RDesc.EntryFee;
		TruckData._data = MonoSingleton<DataController>.Instance.Get_Data();
        type = "Seconds";
        // Quick-race AI speed comes from player XP, not from the race description.
        AllocateSpeed();

        CheckRaceStatus();
    }
    /// <summary>
    /// Allocates the AI speed based on the player XP
    /// </summary>
    private void AllocateSpeed()
    {
        // Integer division groups XP by hundreds: 0 to 199 XP gives 90, 250 XP gives 2 and so an
        // AI speed of 100, and 500 or more gives 130.
        int xpDev = MonoSingleton<DataController>.Instance.ReturnXP() / 100;
        if (xpDev <= 1)
        {
            AISpeed = 90;
        }
        else if (xpDev== 2)
        {
            AISpeed = 100;
        }
        else if (xpDev == 3)
        {
            AISpeed = 110;
        }
        else if (xpDev == 4)
        {
            AISpeed = 120;
        }
        else if (xpDev >= 5)
        {
            AISpeed = 130;
        }
        Debug.Log("XP Race: " + xpDev + "AI SPEED: " + AISpeed);
    }

    /// <summary>
    /// Starts the race with the level ID being passed
    /// </summary>
    /// <param name="_id"></param>
    public void StartTheRace(int _id)
    {
        RDesc = MonoSingleton<DataController>.Instance.GetRaceDetails(_id);
        this.LevelID = _id;
        RaceCategory = RDesc.TruckCategories;
        EntryFee = RDesc.EntryFee;
        // Numbered races take AI speed straight from the race description.
        AISpeed = RDesc.AIScore;
        Debug.Log(AISpeed);
        TruckData._data = MonoSingleton<DataController>.Instance.Get_Data();
        type = "Seconds";

        CheckRaceStatus();
    }
    /// <summary>
    /// Check current Inventory before entering a race
    /// </summary>
    /// <returns></returns>
    private bool CheckInventory()
    {
        // The required part comes from the current race. The result is true when the selected car
        // has at least one of it or when no part is required. With no selected car it stays false,
        // and with several selected cars the last one decides.
        RDesc = MonoSingleton<DataController>.Instance.GetRaceDetails(this.LevelID);
        inv = RDesc.IType;
        bool Canplay = false;
        TruckData ._data= MonoSingleton<DataController>.Instance.Get_Data();
        foreach(CarInventory ci in TruckData._data)
        {
            if(ci._isselected)
            {
                if(inv==InventoryType.None)
                {
                    Canplay = true;
                }
                else if(inv==InventoryType.Turbo_InterCooler)
                {
                    Canplay = ci._interCooler>0?true:false;
                }
                else if(inv == InventoryType.Fuel_Pump)
                {
                    Canplay = ci._pump > 0 ? true : false;
                }
                else if(inv == InventoryType.Engine_Rod)
                {
                    Canplay = ci._Rods > 0 ? true : false;
                }
                else if(inv == InventoryType.Fuel_Injectors)
                {
                    Canplay = ci._injectors > 0 ? true : false;
                }
                else if (inv == InventoryType.Turbo_Turbo)
                {
                    Canplay = ci._Turbo > 0 ? true : false;
                }
            }
        }
        Debug.Log(Canplay);
        return Canplay;
    }

    private bool CheckDayInventory()
    {
        // Uses the device's local day: Monday, Wednesday, Friday and Sunday accept any car,
        // Tuesday only FWD, Thursday only RWD, Saturday only AWD.
        DayOfWeek day = DateTime.Now.DayOfWeek;
        bool check = false;
        TruckData._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach(CarInventory ci in TruckData._data)
        {
            if(ci._isselected)
            {
                if(day==DayOfWeek.Monday||day==DayOfWeek.Wednesday||
                    day==DayOfWeek.Friday||day==DayOfWeek.Sunday)
                {
                    check = true;
                }
                else if(day==DayOfWeek.Tuesday)
                {
                    check = ci._tc == CarCategory.FWD ? true : false;
                }
                else if(day==DayOfWeek.Thursday)
                {
                    check = ci._tc == CarCategory.RWD ? true : false;
                }
                else if(day==DayOfWeek.Saturday)
                {
                    check = ci._tc == CarCategory.AWD ? true : false;
                }
            }
        }
        return check;
    }
    public void Play()
    {
        Debug.Log(AISpeed);
        gameType = GameCategory.Normal;
        // The fee is charged only for list index 1 and above when canplay is set; if DeductAmount
        // returns false the race doesn't start. All other cases start without a charge.
        if (this.LevelID >= 1 && canplay)
        {
            bool r=MonoSingleton<ShopInventory>.Instance.DeductAmount(this.EntryFee);
            if(r)
                Setup();
        }
        else
        {
            Setup();
        }
       
    }

    public void PlayCareer()
    {
        // CareerID is 1-based; getCareerDetails maps it to list index CareerID - 1. Setup runs
        // only after the fee is deducted.
        crd = MonoSingleton<DataController>.Instance.getCareerDetails(CareerManager.Instance.CareerID);
        gameType = GameCategory.Career;
        this.EntryFee = crd.Entryfee;
        this.AISpeed = crd.Goal;
        bool r=MonoSingleton<ShopInventory>.Instance.DeductAmount(this.EntryFee);
        if(r)
            Setup();
    }

    public void DayPlay()
    {
        // Daily races charge no entry fee, skip the service deduction and use XP-based AI speed.
        if (CheckDayInventory())
        {
            gameType = GameCategory.Daily;
            canplay = true;
            AllocateSpeed();
            Setup();
        }
        else
        {
            Message.instance.AppearMessage("YOU MUST HAVE RIGHT CLASS CAR TO ENTER THIS RACE");
        }
    }
  
    public void Setup()
    {
        TruckData._data = MonoSingleton<DataController>.Instance.Get_Data();
        // With several cars selected, the last one's stats win; with none, the previous values
        // stay.
        foreach (CarInventory ci in TruckData._data)
        {
            if (ci._isselected)
            {
                this.wheelType = ci._WheelType;
                this.MaxEngineTorque = ci._MaxEngineTorque;
                this.MaxSpeed = ci._MaxSpeed;
                this.GearShiftDelay = ci._shift;
                MinEngineRMP =ci._MinRMP;
                MaxEngineRMP = ci._MaxRMP;
                this.TotalGearsCount = ci._GearsCount;
            }

        }
        Debug.Log("MaxRpm "+MaxEngineRMP);
        Message.instance.CloseMessageBox();
        // Only normal races use up fuel and oils; career and daily races don't.
        if (gameType == GameCategory.Normal)
        {
            MonoSingleton<DataController>.Instance.DeductAndSaveServices();
        }
            MonoSingleton<LoadingBar>.Instance.LoadLevel01();

    }
    /// <summary>
    /// Cheks race status
    /// </summary>
    public void CheckRaceStatus()
    {
        TruckData = MonoSingleton<DataController>.Instance.Car_data;
        TruckData._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (CarInventory ci in TruckData._data)
        {
            if (ci._isselected)
            {
                _truckCategory = ci._tc;
                // Checks run in order: category, then service levels, then required parts. Each
                // failure shows its own message and stops there.
                if (CheckCategory())
                {
                    Debug.Log(ci.Fuel+" Fuel" +ci.EngineOil+" "+ci.GearOil);
                    if(ci.Fuel<=0||ci.EngineOil<=0||ci.GearOil<=0)
                    {
                        Message.instance.AppearMessage("CAR NEED SERVICE. GO TO SERVICE MENU.");
                    }
                    else
                    {
                        canplay = true;
                        if (CheckInventory())
                        {
                            canplay = true;
                            Message.instance.ShowRaceMessage(this.EntryFee, GoalScore, type);
                        }
                        else
                        {
                            Message.instance.AppearMessage("YOU MUST UPGRADE YOUR INVENTORY.");
                        }
                     }
                }
                else
                {
                    Message.instance.AppearMessage("YOU MUST HAVE " + this.RaceCategory + "CAR");
                }
            }
        }
    }

    private bool CheckCategory()
    {
        // CarCategory.any accepts every car.
        if (RaceCategory == CarCategory.any)
        {
            return true;
        }
        else if (RaceCategory == _truckCategory)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void GetRaceDetails(int _race_ID)
    {
        // Also an index lookup, filling the display name and info text.
        RDesc = MonoSingleton<DataController>.Instance.GetRaceDetails(_race_ID);
        this.RaceName = RDesc.Name;
        this.Description = RDesc.Info;
        Debug.Log("AI:"+AISpeed+" "+TorqueValue);

    }
    public void GameEnd()
    {

        // Counts race ends in this session; on the 5th, 10th and so on, the reward message opens 5
        // seconds later. Invoke finds the method by its name string, so renaming ShowRewardMessage
        // breaks it without a compile error.
        GameEnds++;
        if(GameEnds%5==0)
        Invoke("ShowRewardMessage", 5f);
        IsGameEnd = false;
        MainMenuCanvas.SetActive(true);

    }
    private int GameEnds;
    void ShowRewardMessage()
    {
        Message.instance.ShowResultMessage("Watch a Video for 500 Pts", MessageboxCase.WatchAds);
    }
    #endregion
    private InventoryType inv;
    int CareerID;

}
