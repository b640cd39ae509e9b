/*
 * Runs the car upgrade shop screen: it shows the coin balance and the selected car, shows the
 * level and next price of whichever part is picked, and sells one level at a time. A sale spends
 * coins, raises one part level and adds fixed amounts to the car's rpm, shift, torque and speed
 * values. GetInformation copies every part level of the selected car into cached fields and
 * redraws the labels. UpgradeItemLevel reloads those fields, charges through DeductAmount, bumps
 * one field and calls PowerUpgrade, which passes all cached levels to Data_Set, then calls
 * GetInformation again. Because PowerUpgrade sends every cached level at once, the cache must hold
 * the selected car's levels before any field is incremented. Water and rear end at level 0 open a
 * purchase confirmation instead of charging coins, and UpgradeWaterLevel and TireLevelUpgrade
 * raise those levels without any coin check.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop controller reached through ShopInventory.Instance. Every method works on whichever car
/// entry has _isselected set, so the car selected at the moment of each reload decides whose levels
/// are cached and whose stats are changed.
/// </summary>
public class ShopInventory : MonoSingleton<ShopInventory>
{
    private string JsonString;
    /// <summary>
    /// Holder whose _data list is replaced with DataController.Instance.Get_Data() at the start of
    /// most methods here. The holder itself is only assigned in RefreshUI, which Start calls, so
    /// GetInformation, PowerUpgrade, UpgradeItemLevel and the purchase prompt methods rely on Start
    /// having run before they write Truck_data._data.
    /// </summary>
    private GameData Truck_data;
    /// <summary>
    /// Price of the next level of the part shown, read from that part's UpgradeCost table in
    /// GetInformation. The value 0 makes the price label read Upgraded, and one special value makes
    /// it read $0.99.
    /// </summary>
    private int _getPrice;
    /// <summary>
    /// Raw level of the part last shown by GetInformation, unclamped, kept so the price label is
    /// only rewritten while it is 5 or lower.
    /// </summary>
    private int  itemLevel;
    /// <summary>
    /// Label for the next-level price; GetInformation writes either the number, the text $0.99 or
    /// the text Upgraded into it.
    /// </summary>
    public Text _PricaValue;
    /// <summary>
    /// Label set by RefreshUI to the _name of the selected car entry.
    /// </summary>
    public Text TruckName;
    /// <summary>
    /// Coin balance label, rewritten by RefreshUI, AddAmount and DeductAmount every time they read
    /// or change the balance, so it shows the value held in DataController.
    /// </summary>
    public Text Points;

    /// <summary>
    /// Purchase id chosen from NitrousIAP for the selected truck by CheckWaterIAPTruck.
    /// NonSerialized keeps Unity from saving it with the scene or showing it in the Inspector, so
    /// it only ever holds what the code last assigned.
    /// </summary>
    [NonSerialized]
    public string WaterIAp;
    /// <summary>
    /// Purchase id chosen from TiresIAP by CheckTiresIAPTruck, assigned just before the IAPTires
    /// confirmation message is shown. Like WaterIAp it is not saved by Unity.
    /// </summary>
    [NonSerialized]
    public string Tire_IAp;
    /// <summary>
    /// One entry per truck, read at _TruckId minus 1, so truck id 1 reads the first entry and truck
    /// id 3 the third. NonSerialized makes Unity use this initializer on every load rather than a
    /// list stored in the scene, so edits to the array take effect without touching the Inspector.
    /// </summary>
    [NonSerialized]
    public string[] NitrousIAP = { "com.telnotra.streettuner.yrcoupen20",
                                    "com.telnotra.streettuner.bmcoupen20",
                                    "com.telnotra.streettuner.rccoupen20",
                                    "com.telnotra.streettuner.rdtruckn20",
                                    "com.telnotra.streettuner.wssportn20",
                                    "com.telnotra.streettuner.yccoupen20",
                                    "com.telnotra.streettuner.rpsportn20",
                                    "com.telnotra.streettuner.bbsportn20",
                                    "com.telnotra.streettuner.sbcoupen20",
                                    "com.telnotra.streettuner.ylsportn20",
                                    "com.telnotra.streettuner.bdcoupen20",
                                    "com.telnotra.streettuner.bhtruckn20",
                                    "com.telnotra.streettuner.rfsportn20",
                                    "com.telnotra.streettuner.pbsportn20",
                                    "abc"
                                    };

    /// <summary>
    /// Tire purchase ids in the same per-truck order as NitrousIAP, read by CheckTiresIAPTruck at
    /// _TruckId minus 1. Both arrays are indexed by the same truck id, so they must keep the same
    /// truck order and at least as many entries as there are truck ids.
    /// </summary>
    [NonSerialized]
    public string[] TiresIAP = {"com.telnotra.streettuner.yrcoupetires",
                                    "com.telnotra.streettuner.bmcoupetires",
                                    "com.telnotra.streettuner.rccoupetires",
                                    "com.telnotra.streettuner.rdtrucktires",
                                    "com.telnotra.streettuner.wssporttires",
                                    "com.telnotra.streettuner.yccoupetires",
                                    "com.telnotra.streettuner.rpsporttires",
                                    "com.telnotra.streettuner.bbsporttires",
                                    "com.telnotra.streettuner.sbcoupetires",
                                    "com.telnotra.streettuner.ylsporttires",
                                    "com.telnotra.streettuner.bdcoupetires",
                                    "com.telnotra.streettuner.bhtrucktires",
                                    "com.telnotra.streettuner.rfsporttires",
                                    "com.telnotra.streettuner.pbsporttires",
                                    "abc"
                                    };

    /// <summary>
    /// Part chosen in the shop. GetInformation stores it, UpgradeItemLevel switches on it, and
    /// every upgrade method passes it back to GetInformation so the same part is redrawn after a
    /// purchase.
    /// </summary>
    public InventoryType SelectedInventory;
   
    /// <summary>
    /// Cached upgrade levels of the selected car, one per part, expected in the range 0 to 5.
    /// GetInformation and UpgradeItemLevel load all of them from the car data, and PowerUpgrade
    /// passes all of them to Data_Set in one call, so a stale value in any of these fields is sent
    /// back in place of that part's stored level.
    /// </summary>
    private int maniLevel = 0;
    private int pipingkit = 0;
    private int Pistons = 0;
    private int Rods = 0;
    private int Head = 0;
    private int Cam = 0;
    private int Turbo = 0;
    private int interCooler = 0;
    private int EGR = 0;
    private int injectors = 0;
    private int pump = 0;
    private int water = 0;
    private int GTTuner = 0;
    private int BDXTuner = 0;
    private int Axles = 0;
    private int RearEnd = 0;
    private int Converter = 0;
    private int BilletShafts = 0;
    private int ValveBody = 0;
    private int Transmissions = 0;
    private int TractionBars = 0;
    private int SolidSuspensions = 0;
    /// <summary>
    /// Shows the current level of the shown part as a fraction of 5, written only by Upgrade.
    /// </summary>
    public Text UpgradeLevelTxt;


    /// <summary>
    /// Points the shared Instance at this component. Unity calls every Awake in a loaded scene
    /// before any Start, so other scripts can reach ShopInventory.Instance by the time RefreshUI
    /// first runs.
    /// </summary>
    public void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Fills the coin and truck name labels when the scene starts, and with that assigns the
    /// Truck_data holder the other methods depend on.
    /// </summary>
    public void Start()
    {
        RefreshUI();
    }

    /// <summary>
    /// Refreshes the header labels from DataController. It walks every car entry and writes the
    /// name of each selected one, so with several selected the last one in the list wins, and with
    /// none selected the name label keeps its previous text.
    /// </summary>
    public void RefreshUI()
    {
        // The only place the holder itself is taken from Car_data; later methods only swap its
        // _data list for the result of Get_Data.
        Truck_data = DataController.Instance.Car_data;
        Points.text = DataController.Instance.PlayerCoins.ToString();
        // Uses the list already inside Car_data as it stands, without calling Get_Data first.
        foreach (CarInventory _arr in Truck_data._data)
        {
            if (_arr._isselected)
            {
                TruckName.text = _arr._name;

            }
        }
             
    }


    /// <summary>
    /// Loads the selected car's part levels into the cached fields, then for part _inv shows its
    /// level through Upgrade and reads the next price at index level in that part's UpgradeCost
    /// table. For example a manifold at level 2 shows 2/5 and prices the step to 3 at
    /// ManifoldLevel[2]. A part at level 5 reads index 5, and the checks at the end turn a 0 entry
    /// into Upgraded.
    /// </summary>
    public void GetInformation(InventoryType _inv)
    {
        // Stored first so that UpgradeItemLevel, called later, acts on the same part whose price
        // is being shown.
        SelectedInventory = _inv;
        // Reloads the car list so levels changed by a purchase that just finished are picked up
        // before the labels are drawn.
        Truck_data._data = DataController.Instance.Get_Data();
        // Copies all 22 levels, not just the shown part, because PowerUpgrade later sends every
        // cached level to Data_Set. If no entry is selected the fields keep whatever values they
        // held before.
        foreach (CarInventory _arr in Truck_data._data)
        {
            if (_arr._isselected)
            {
                maniLevel = _arr._Manifold;
                pipingkit= _arr._PipingKit;
                Pistons= _arr._Pistons;
                Rods= _arr._Rods;
                Head= _arr._Head;
                Cam= _arr._Cam;
                Turbo = _arr._Turbo;
                interCooler = _arr._interCooler;
                EGR = _arr._EGR;
                injectors = _arr._injectors;
                pump = _arr._pump;
                water = _arr._water;
                GTTuner = _arr._GTTuner;
                BDXTuner = _arr._BDXTuner;
                Axles = _arr._Axles;
                RearEnd = _arr._RearEnd;
                Converter = _arr._Converter;
                BilletShafts = _arr._BilletShafts;
                ValveBody = _arr._ValveBody;
                Transmissions = _arr._Transmissions;
                TractionBars = _arr._TractionBars;
                SolidSuspensions = _arr._SolidSuspensions;

            }
        }
        // Each case shows its part's level, records it in itemLevel and reads the next price from
        // that part's own UpgradeCost array. A value of _inv with no case here leaves itemLevel
        // and _getPrice at their previous values, so the labels below are written from the last
        // part shown.
        switch (_inv)
        {
            // Example: maniLevel 0 shows 0/5, sets itemLevel to 0 and reads ManifoldLevel[0], the
            // price UpgradeItemLevel will charge for the step to 1.
            case InventoryType.Engine_Manifold:
                Upgrade(maniLevel);
                itemLevel = maniLevel;
                // The price index is the current level, matching the index UpgradeItemLevel
                // charges, so the shown price and the charged price come from the same entry.
                _getPrice = UpgradeCost.ManifoldLevel[maniLevel];
                
                break;

            case InventoryType.Engine_PipingKit:
                Upgrade(pipingkit);
                itemLevel = pipingkit;
                _getPrice = UpgradeCost.PipingLevel[pipingkit];
                
                break;
            case InventoryType.Engine_Pistons:
                Upgrade(Pistons);
                itemLevel = Pistons;
                _getPrice = UpgradeCost.PistonsLevel[Pistons];
                
                break;

            case InventoryType.Engine_Rod:
                Upgrade(Rods);
                itemLevel = Rods;
                _getPrice = UpgradeCost.RodLevel[Rods];
                break;

            case InventoryType.Engine_Hads:
                Upgrade(Head);
                itemLevel = Head;
                _getPrice = UpgradeCost.HeadLevel[Head];
                break;

            case InventoryType.Engine_Cam:
                Upgrade(Cam);
                itemLevel = Cam;
                _getPrice = UpgradeCost.CamLevel[Cam];
                break;

            case InventoryType.Turbo_Turbo:
                Upgrade(Turbo);
                itemLevel = Turbo;
                _getPrice = UpgradeCost.TurboLevel[Turbo];
                break;

            case InventoryType.Turbo_InterCooler:
                Upgrade(interCooler);
                itemLevel = interCooler;
                _getPrice = UpgradeCost.InterCoolerLevel[interCooler];
                break;

            case InventoryType.Turbo_EGR:
                Upgrade(EGR);
                itemLevel = EGR;
                _getPrice = UpgradeCost.EGR[EGR];
                break;

            // Water reads WaterLevel at its current level like the others, but at level 0
            // UpgradeItemLevel does not charge this entry and opens a purchase prompt instead.
            case InventoryType.Fuel_Water:
                Upgrade(water);
                itemLevel = water;
                _getPrice = UpgradeCost.WaterLevel[water];
                
                break;

            case InventoryType.Fuel_Injectors:
                Upgrade(injectors);
                itemLevel = injectors;
                _getPrice = UpgradeCost.InjectorsLevel[injectors];
                break;

            case InventoryType.Fuel_Pump:
                Upgrade(pump);
                itemLevel = pump;
                _getPrice = UpgradeCost.PumpLevel[pump];
                break;

            case InventoryType.Fuel_GTTuner :
                Upgrade(GTTuner);
                itemLevel = GTTuner;
                _getPrice = UpgradeCost.GtLevel[GTTuner];
               
                break;

            case InventoryType.Fuel_BDXTuner:
                Upgrade(BDXTuner);
                itemLevel = BDXTuner;
                _getPrice = UpgradeCost.BDXTunerLevel[BDXTuner];
                break;

            case InventoryType.DriveTrain_Axles:
                Upgrade(Axles);
                itemLevel = Axles;
                _getPrice = UpgradeCost.AxlesLevel[Axles];
                break;

            // Rear end prices work the same way; at level 0 UpgradeItemLevel opens the tire
            // purchase prompt rather than charging RearLevel[0].
            case InventoryType.DriveTrain_RearEnd:
                Upgrade(RearEnd);
                itemLevel = RearEnd;
                _getPrice = UpgradeCost.RearLevel[RearEnd];
                break;


            case InventoryType.Transmissions_Converter:
                Upgrade(Converter);
                itemLevel = Converter;
                _getPrice = UpgradeCost.ConverterLevel[Converter];
                break;

            case InventoryType.Transmissions_BilletShafts:
                Upgrade(BilletShafts);
                itemLevel = BilletShafts;
                _getPrice = UpgradeCost.BilletLevel[BilletShafts];
                break;

            case InventoryType.Transmissions_ValveBody:
                Upgrade(ValveBody);
                itemLevel = ValveBody;
                _getPrice = UpgradeCost.ValveBodyLevel[ValveBody];
                break;

            case InventoryType.Transmissions_Transmission:
                Upgrade(Transmissions);
                itemLevel = Transmissions;
                _getPrice = UpgradeCost.TransmissionLevel[Transmissions];
                break;

            case InventoryType.Suspensions_TractionBars:
                Upgrade(TractionBars);
                itemLevel = TractionBars;
                _getPrice = UpgradeCost.TranctionBarLevel[TractionBars];
                break;

            case InventoryType.Suspensions_SolidSuspension:
                Upgrade(SolidSuspensions);
                itemLevel = SolidSuspensions;
                _getPrice = UpgradeCost.SolidLevel[SolidSuspensions];
                break;
        }
        // itemLevel is the raw level, not the clamped one shown by Upgrade, and only levels 0 to 5
        // rewrite the price text here.
        if (itemLevel <= 5)
        {
            _PricaValue.text = _getPrice.ToString();
            // A table entry equal to 11000100 is shown as the fixed text $0.99 in place of a coin
            // count.
            if (_getPrice == 11000100)
            {
                _PricaValue.text = "$0.99";
            }
        }
        // Checked after the price branch so that a 0 entry always ends up as Upgraded, whatever
        // the level.
        if(_getPrice == 0)
        {
            _PricaValue.text = "Upgraded";
        }
    }


    /// <summary>
    /// Writes the level label. Mathf.Clamp keeps the shown number between 0 and 5, so 3 gives 3/5,
    /// 7 gives 5/5 and -1 gives 0/5; the cached level field passed in is not changed.
    /// </summary>
    void Upgrade(int level)
    {
        
     var max = Mathf.Clamp(level, 0, 5);
     UpgradeLevelTxt.text = max + "" + "/5";
    }

    /// <summary>
    /// Adds coins to the balance, refreshes the coin label and calls Save_Data. The amount is not
    /// checked, so a negative value lowers the balance with no floor at zero.
    /// </summary>
    public void AddAmount(int _amount)
    {
        Debug.Log(_amount);
        // Read, add and write back on the DataController property; with 100 coins and _amount 50
        // the balance becomes 150.
        DataController.Instance.PlayerCoins = DataController.Instance.PlayerCoins + _amount;

        //for update on in menu scene
        Points.text = DataController.Instance.PlayerCoins.ToString();

        // Save_Data runs on every call here rather than being left to the caller.
        DataController.Instance.Save_Data();
       
    }

    /// <summary>
    /// Spends _amount coins if the balance covers it and returns whether it did. With 500 coins and
    /// a price of 300 the balance becomes 200 and the result is true; with 200 coins the balance
    /// stays 200, a message is shown and the result is false. A price equal to the balance passes
    /// and leaves 0.
    /// </summary>
    public bool DeductAmount(int _amount)
    {
        if(DataController.Instance.PlayerCoins >= _amount)
        {
            // The balance changes first; the label update, coin sound and Save_Data below happen
            // only on this success path.
            DataController.Instance.PlayerCoins = DataController.Instance.PlayerCoins - _amount;

            //for update on in menu scene
            Points.text = DataController.Instance.PlayerCoins.ToString();

            //sound for upgrade
            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._CoinCollect);

            // Save_Data runs before returning true, so by the time a caller raises the level and
            // calls PowerUpgrade the coins are already taken.
            DataController.Instance.Save_Data();
            return true;
        }
        else 
        {
            // On failure nothing is changed or saved; every caller checks the false result and
            // then skips the level increase, sound and PowerUpgrade.
            Message.instance.AppearMessage("You dont have sufficient Points");
            return false;
        }
        
    }

    /// <summary>
    /// Adds the given deltas to the selected car's min and max rpm, torque, speed and shift, then
    /// passes the truck id and all 22 cached part levels to Data_Set. Callers increment their level
    /// field before calling, so the new level is the one Data_Set receives. Example: a manifold at
    /// 0 calls PowerUpgrade(5, 5, 0, 5, 1), adding 5 to _MinRMP, 5 to _MaxRMP, 5 to
    /// _MaxEngineTorque and 1 to _MaxSpeed.
    /// </summary>
    public void PowerUpgrade(int minrpm, int maxrpm,float shift,int MET, int MaxSpeed)
    {
        // Fresh list from Get_Data so the deltas stack on the latest values rather than on an
        // older copy of the list.
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (CarInventory _arr in Truck_data._data)
        {
           
            // Only selected entries change; if several were selected, each would get the deltas
            // and its own Data_Set call carrying the same cached levels.
            if (_arr._isselected)
            {
                // All five stats are plain additions with no upper or lower bound, so repeated
                // calls keep adding and a negative delta lowers a value.
                _arr._MinRMP = _arr._MinRMP + minrpm;
                _arr._MaxRMP = _arr._MaxRMP + maxrpm;
                _arr._MaxEngineTorque = _arr._MaxEngineTorque + MET;
                _arr._MaxSpeed = _arr._MaxSpeed + MaxSpeed;
                // shift is the only float delta; the transmission parts pass -0.01 on some steps
                // to lower it, while every other part passes 0.
                _arr._shift = _arr._shift + shift;

                
                // Sends the cached level fields, not the level values on _arr, so every field must
                // already hold this car's levels, as GetInformation and UpgradeItemLevel arrange
                // by loading them before any increment.
                DataController.Instance.Data_Set(    _arr._TruckId,
                                                     maniLevel,
                                                     pipingkit,
                                                     Pistons,
                                                     Rods,
                                                     Head,
                                                     Cam,
                                                     Turbo,
                                                     interCooler,
                                                     EGR,
                                                     injectors,
                                                     pump,
                                                     water,
                                                     GTTuner,
                                                     BDXTuner,
                                                     Axles,
                                                     RearEnd,
                                                     Converter,
                                                     BilletShafts,
                                                     ValveBody,
                                                     Transmissions,
                                                     TractionBars,
                                                     SolidSuspensions);
                
            }
        }
    }

    //--------------------------------Upgrade-Item-Level
    public void UpgradeItemLevel()
    {
        // Buys the next level of SelectedInventory. It reloads all cached levels, then for a part
        // at level 0 to 4 charges the price at that level, and only if DeductAmount succeeds plays
        // an install sound, raises the level by one and applies that step's fixed deltas through
        // PowerUpgrade. At level 5 it only shows a fully upgraded message, and water and rear end
        // at level 0 go to a purchase prompt. GetInformation runs at the end on every path.
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (CarInventory _arr in Truck_data._data)
        {
            if (_arr._isselected)
            {
                maniLevel = _arr._Manifold;
                pipingkit= _arr._PipingKit;
                Pistons= _arr._Pistons;
                Rods= _arr._Rods;
                Head= _arr._Head;
                Cam= _arr._Cam;
                Turbo = _arr._Turbo;
                interCooler = _arr._interCooler;
                EGR = _arr._EGR;
                injectors = _arr._injectors;
                pump = _arr._pump;
                water = _arr._water;
                GTTuner = _arr._GTTuner;
                BDXTuner = _arr._BDXTuner;
                Axles = _arr._Axles;
                RearEnd = _arr._RearEnd;
                Converter = _arr._Converter;
                BilletShafts = _arr._BilletShafts;
                ValveBody = _arr._ValveBody;
                Transmissions = _arr._Transmissions;
                TractionBars = _arr._TractionBars;
                SolidSuspensions = _arr._SolidSuspensions;

            }
        }
        // Outer switch picks the part, inner switch its current level; each step has its own delta
        // set, so the stats gained differ from step to step and the totals below are the sum over
        // all five steps.
        switch (SelectedInventory)
        {
            // Manifold steps 0 to 4 add min rpm 5, 5, 10, 5, 5, max rpm 5, 10, 5, 10, 10, torque
            // 5, 8, 13, 15, 13 and speed 1, 0, 0, 1, 0, so a full climb adds 30 min rpm, 40 max
            // rpm, 54 torque and 2 speed.
            case InventoryType.Engine_Manifold:
                switch (maniLevel)
                {
                    case 0:
                        // The price index is the level before the bump, so going from 0 to 1 costs
                        // ManifoldLevel[0], the same entry GetInformation showed.
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            // Incremented before PowerUpgrade so that Data_Set receives the new
                            // level, 1 here, together with the stat change.
                            maniLevel++;
                            // Step 0 to 1 deltas: 5 min rpm, 5 max rpm, no shift change, 5 torque
                            // and 1 speed.
                            PowerUpgrade(5, 5, 0, 5, 1);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            maniLevel++;
                            PowerUpgrade(5, 10, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            maniLevel++;
                            PowerUpgrade(10, 5, 0, 13, 0);
                        }
                        break;



                    case 3:
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            maniLevel++;
                            PowerUpgrade(5, 10, 0, 15, 1);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            maniLevel++;
                            PowerUpgrade(5, 10, 0, 13, 0);
                        }
                        break;

                    // Level 5 charges nothing, plays no sound and calls no PowerUpgrade.
                    case 5:
                        // Sets the cached field to 4, but GetInformation at the end reloads every
                        // level from Get_Data, so nothing from this assignment reaches Data_Set
                        // and the label still shows the stored level.
                        maniLevel = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Piping kit steps add min rpm 5 each, max rpm 10, 5, 5, 5, 5, torque 5, 8, 13, 15, 13
            // and speed 0, 1, 0, 1, 0, for totals of 25 min rpm, 30 max rpm, 54 torque and 2
            // speed.
            case InventoryType.Engine_PipingKit:
                switch (pipingkit)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pipingkit++;
                            PowerUpgrade(5, 10, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pipingkit++;
                            PowerUpgrade(5, 5, 0, 8, 1);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pipingkit++;
                            PowerUpgrade(5, 5, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pipingkit++;
                            PowerUpgrade(5, 5, 0, 15, 1);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pipingkit++;
                            PowerUpgrade(5, 5, 0, 13, 0);
                        }
                        break;

                    case 5:
                        pipingkit = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Piston steps leave min rpm alone and add max rpm 10, 5, 5, 5, 10, torque 5, 9, 13,
            // 15, 13 and speed 0, 1, 0, 0, 1, for totals of 35 max rpm, 55 torque and 2 speed.
            case InventoryType.Engine_Pistons:
                switch (Pistons)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Pistons++;
                            PowerUpgrade(0, 10, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Pistons++;
                            PowerUpgrade(0, 5, 0, 9, 1);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Pistons++;
                            PowerUpgrade(0, 5, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Pistons++;
                            PowerUpgrade(0, 5, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Pistons++;
                            PowerUpgrade(0, 10, 0, 13, 1);
                        }
                        break;

                    case 5:
                        Pistons = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Rod steps add max rpm 10, 5, 5, 5, 5, torque 5, 7, 13, 15, 13 and speed 0, 1, 0, 0,
            // 1, for totals of 30 max rpm, 53 torque and 2 speed, with no min rpm change.
            case InventoryType.Engine_Rod:
                switch (Rods)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Rods++;
                            PowerUpgrade(0, 10, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Rods++;
                            PowerUpgrade(0, 5, 0, 7, 1);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Rods++;
                            PowerUpgrade(0, 5, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Rods++;
                            PowerUpgrade(0, 5, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Rods++;
                            PowerUpgrade(0, 5, 0, 13, 1);
                        }
                        break;

                    case 5:
                        Rods = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Engine_Hads steps read and raise the Head field and add min rpm 5 each, max rpm 10
            // each, torque 5, 8, 13, 15, 13 and speed 1, 0, 0, 0, 1, for totals of 25 min rpm, 50
            // max rpm, 54 torque and 2 speed.
            case InventoryType.Engine_Hads:
                switch (Head)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Head++;
                            PowerUpgrade(5, 10, 0, 5, 1);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Head++;
                            PowerUpgrade(5, 10, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Head++;
                            PowerUpgrade(5, 10, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Head++;
                            PowerUpgrade(5, 10, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Head++;
                            PowerUpgrade(5, 10, 0, 13, 1);
                        }
                        break;

                    case 5:
                        Head = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Cam steps add min rpm 10, 5, 5, 5, 5, max rpm 10, 5, 5, 5, 5, torque 5, 8, 13, 15,
            // 13 and speed only on the step from 2 to 3, for totals of 30, 30, 54 and 1.
            case InventoryType.Engine_Cam:
                switch (Cam)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Cam++;
                            PowerUpgrade(10, 10, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Cam++;
                            PowerUpgrade(5, 5, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Cam++;
                            PowerUpgrade(5, 5, 0, 13, 1);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Cam++;
                            PowerUpgrade(5, 5, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Cam++;
                            PowerUpgrade(5, 5, 0, 13, 0);
                        }
                        break;

                    case 5:
                        Cam = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Turbo steps add 20 max rpm each, torque 10, 15, 15, 15, 15 and speed 2, 1, 1, 1, 2,
            // for totals of 100 max rpm, 70 torque and 7 speed, the largest speed gain of any part
            // here.
            case InventoryType.Turbo_Turbo:
                switch (Turbo)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Turbo++;
                            PowerUpgrade(0, 20, 0, 10, 2);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Turbo++;
                            PowerUpgrade(0, 20, 0, 15, 1);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Turbo++;
                            PowerUpgrade(0, 20, 0, 15, 1);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Turbo++;
                            PowerUpgrade(0, 20, 0, 15, 1);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            Turbo++;
                            PowerUpgrade(0, 20, 0, 15, 2);
                        }
                        break;

                    case 5:
                        Turbo = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Intercooler steps add min rpm 10, 5, 5, 5, 5, max rpm 5 each, torque 5, 7, 13, 15,
            // 13 and no speed, for totals of 30 min rpm, 25 max rpm and 53 torque.
            case InventoryType.Turbo_InterCooler:
                switch (interCooler)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            interCooler++;
                            PowerUpgrade(10, 5, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            interCooler++;
                            PowerUpgrade(5, 5, 0, 7, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            interCooler++;
                            PowerUpgrade(5, 5, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            interCooler++;
                            PowerUpgrade(5, 5, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            interCooler++;
                            PowerUpgrade(5, 5, 0, 13, 0);
                        }
                        break;

                    case 5:
                        interCooler = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // EGR steps add 5 max rpm each, torque 5, 9, 13, 15, 13 and 1 speed on the first step
            // only, for totals of 25 max rpm, 55 torque and 1 speed.
            case InventoryType.Turbo_EGR:
                switch (EGR)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            EGR++;
                            PowerUpgrade(0, 5, 0, 5, 1);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            EGR++;
                            PowerUpgrade(0, 5, 0, 9, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            EGR++;
                            PowerUpgrade(0, 5, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            EGR++;
                            PowerUpgrade(0, 5, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            EGR++;
                            PowerUpgrade(0, 5, 0, 13, 0);
                        }
                        break;

                    case 5:
                        EGR = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Injector steps add min rpm only on the step from 1 to 2 (10), max rpm 10, 10, 5, 5,
            // 5, torque 5, 8, 13, 15, 13 and speed 1, 0, 0, 1, 0, for totals of 10, 35, 54 and 2.
            case InventoryType.Fuel_Injectors:
                switch (injectors)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            injectors++;
                            PowerUpgrade(0, 10, 0, 5, 1);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            injectors++;
                            PowerUpgrade(10, 10, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            injectors++;
                            PowerUpgrade(0, 5, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            injectors++;
                            PowerUpgrade(0, 5, 0, 15, 1);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            injectors++;
                            PowerUpgrade(0, 5, 0, 13, 0);
                        }
                        break;

                    case 5:
                        injectors = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Pump steps add max rpm 10, 5, 5, 5, 5 and torque 5, 8, 13, 15, 13, for totals of 30
            // max rpm and 54 torque, with no min rpm or speed change.
            case InventoryType.Fuel_Pump:
                switch (pump)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pump++;
                            PowerUpgrade(0, 10, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pump++;
                            PowerUpgrade(0, 5, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pump++;
                            PowerUpgrade(0, 5, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pump++;
                            PowerUpgrade(0, 5, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            pump++;
                            PowerUpgrade(0, 5, 0, 13, 0);
                        }
                        break;

                    case 5:
                        pump = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Water steps 1 to 4 add 10 max rpm each, torque 8, 13, 15, 13 and speed 1, 0, 1, 0.
            // Together with the 20 max rpm and 5 torque of UpgradeWaterLevel for the first level,
            // a full climb adds 60 max rpm, 54 torque and 2 speed.
            case InventoryType.Fuel_Water:
                switch (water)
                {
                    case 0:
                        // No coins are charged and the level stays 0 in this switch; the call only
                        // picks the truck's purchase id and opens the confirmation.
                        // UpgradeWaterLevel is the method here that raises water from 0 without a
                        // coin charge.
                        CheckWaterIAPTruck();
                         break;

                    // From level 1 on, water is bought with coins like the other parts, charging
                    // WaterLevel[1] for the step to 2.
                    case 1:
                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            water++;
                            PowerUpgrade(0, 10, 0, 8, 1);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            water++;
                            PowerUpgrade(0, 10, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            water++;
                            PowerUpgrade(0, 10, 0, 15, 1);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            water++;
                            PowerUpgrade(0, 10, 0, 13, 0);
                        }
                        break;

                    case 5:
                        water = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // GT tuner steps add min rpm 10, 10, 1, 1, 1, max rpm 10 each, torque 5, 8, 13, 15, 13
            // and speed 0, 0, 1, 0, 1, for totals of 23 min rpm, 50 max rpm, 54 torque and 2
            // speed.
            case InventoryType.Fuel_GTTuner:
                switch (GTTuner)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            GTTuner++;
                            PowerUpgrade(10, 10, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            GTTuner++;
                            PowerUpgrade(10, 10, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            GTTuner++;
                            PowerUpgrade(1, 10, 0, 13, 1);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            GTTuner++;
                            PowerUpgrade(1, 10, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            GTTuner++;
                            PowerUpgrade(1, 10, 0, 13, 1);
                        }
                        break;

                    case 5:
                        GTTuner = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // BDXTuner steps add min rpm 10, 1, 1, 1, 1, max rpm 20, 20, 20, 15, 15, torque 10,
            // 10, 15, 20, 20 and speed 1, 1, 0, 0, 0, for totals of 14, 90, 75 and 2, the largest
            // torque gain of any part here.
            case InventoryType.Fuel_BDXTuner:
                switch (BDXTuner)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            BDXTuner++;
                            PowerUpgrade(10, 20, 0, 10, 1);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            BDXTuner++;
                            PowerUpgrade(1, 20, 0, 10, 1);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            BDXTuner++;
                            PowerUpgrade(1, 20, 0, 15, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            BDXTuner++;
                            PowerUpgrade(1, 15, 0, 20, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            BDXTuner++;
                            PowerUpgrade(1, 15, 0, 20, 0);
                        }
                        break;

                    case 5:
                        BDXTuner = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Axle steps change torque only, adding 5, 8, 10, 10, 10 for a total of 43.
            case InventoryType.DriveTrain_Axles:
                switch (Axles)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Axles++;
                            PowerUpgrade(0, 0, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Axles++;
                            PowerUpgrade(0, 0, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Axles++;
                            PowerUpgrade(0, 0, 0, 10, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Axles++;
                            PowerUpgrade(0, 0, 0, 10, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            Axles++;
                            PowerUpgrade(0, 0, 0, 10, 0);
                        }
                        break;

                    case 5:
                        Axles = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Rear end level 0 goes to the tire purchase prompt, and TireLevelUpgrade adds 1 min
            // rpm, 5 torque and 1 speed for that first level. Steps 1 to 4 add torque 8, 10, 10,
            // 10 and 1 speed on the step from 2 to 3, for totals with the first level of 1 min
            // rpm, 43 torque and 2 speed.
            case InventoryType.DriveTrain_RearEnd:
                switch (RearEnd)
                {
                    case 0:
                        // Like the water case, no coins are charged and the level stays 0 here;
                        // TireLevelUpgrade is the method here that raises it without a coin
                        // charge.
                        CheckTiresIAPTruck();
                        break;
                    // Rear end levels 1 to 4 charge RearLevel at the current level, so the step
                    // from 1 to 2 costs RearLevel[1].
                    case 1:
                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            RearEnd++;
                            PowerUpgrade(0, 0, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            RearEnd++;
                            PowerUpgrade(0, 0, 0, 10, 1);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            RearEnd++;
                            PowerUpgrade(0, 0, 0, 10, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            RearEnd++;
                            PowerUpgrade(0, 0, 0, 10, 0);
                        }
                        break;

                    case 5:
                        RearEnd = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Converter steps add min rpm 10, 1, 1, 1, 1, max rpm 10 each, shift -0.01 on the
            // first three steps only, torque 5, 8, 13, 15, 13 and 1 speed on the second step, for
            // totals of 14 min rpm, 50 max rpm, -0.03 shift, 54 torque and 1 speed.
            case InventoryType.Transmissions_Converter:
                switch (Converter)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Converter++;
                            // First converter step: min rpm +10, max rpm +10, shift -0.01, torque
                            // +5, no speed.
                            PowerUpgrade(10, 10, -0.01f, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Converter++;
                            PowerUpgrade(1, 10, -0.01f, 8, 1);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Converter++;
                            PowerUpgrade(1, 10, -0.01f, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Converter++;
                            PowerUpgrade(1, 10, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Converter++;
                            PowerUpgrade(1, 10, 0, 13, 0);
                        }
                        break;

                    case 5:
                        Converter = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Billet shaft steps add 10 min rpm each, shift -0.01 on the first two steps only and
            // torque 5, 8, 13, 15, 13, for totals of 50 min rpm, -0.02 shift and 54 torque, with
            // no max rpm or speed change.
            case InventoryType.Transmissions_BilletShafts:
                switch (BilletShafts)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            BilletShafts++;
                            PowerUpgrade(10, 0, -0.01f, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            BilletShafts++;
                            PowerUpgrade(10, 0, -0.01f, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            BilletShafts++;
                            PowerUpgrade(10, 0, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            BilletShafts++;
                            PowerUpgrade(10, 0, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            BilletShafts++;
                            PowerUpgrade(10, 0, 0, 13, 0);
                        }
                        break;

                    case 5:
                        BilletShafts = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Valve body steps add min rpm 10, 10, 10, 1, 1, shift -0.01 on the first three steps,
            // torque 5, 8, 13, 15, 13 and 1 speed on the step from 3 to 4, for totals of 32 min
            // rpm, -0.03 shift, 54 torque and 1 speed.
            case InventoryType.Transmissions_ValveBody:
                switch (ValveBody)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            ValveBody++;
                            PowerUpgrade(10, 0, -0.01f, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            ValveBody++;
                            PowerUpgrade(10, 0, -0.01f, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            ValveBody++;
                            PowerUpgrade(10, 0, -0.01f, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            ValveBody++;
                            PowerUpgrade(1, 0, 0, 15, 1);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            ValveBody++;
                            PowerUpgrade(1, 0, 0, 13, 0);
                        }
                        break;

                    case 5:
                        ValveBody = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Transmission steps add 1 min rpm each, shift -0.01 on the first three steps, torque
            // 5, 8, 13, 15, 13 and speed 0, 1, 0, 1, 0, for totals of 5 min rpm, -0.03 shift, 54
            // torque and 2 speed.
            case InventoryType.Transmissions_Transmission:
                switch (Transmissions)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Transmissions++;
                            PowerUpgrade(1, 0, -0.01f, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Transmissions++;
                            PowerUpgrade(1, 0, -0.01f, 8, 1);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Transmissions++;
                            PowerUpgrade(1, 0, -0.01f, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Transmissions++;
                            PowerUpgrade(1, 0, 0, 15, 1);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_2);
                            Transmissions++;
                            PowerUpgrade(1, 0, 0, 13, 0);
                        }
                        break;

                    case 5:
                        Transmissions = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Traction bar steps add 1 min rpm each and torque 5, 8, 13, 15, 13, for totals of 5
            // and 54; the price comes from the TranctionBarLevel table.
            case InventoryType.Suspensions_TractionBars:
                switch (TractionBars)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            TractionBars++;
                            PowerUpgrade(1, 0, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            TractionBars++;
                            PowerUpgrade(1, 0, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            TractionBars++;
                            PowerUpgrade(1, 0, 0, 13, 0);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            TractionBars++;
                            PowerUpgrade(1, 0, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
                            TractionBars++;
                            PowerUpgrade(1, 0, 0, 13, 0);
                        }
                        break;

                    case 5:
                        TractionBars = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Solid suspension steps add 1 min rpm each, torque 5, 8, 13, 15, 13 and 1 speed on
            // the step from 2 to 3, for totals of 5 min rpm, 54 torque and 1 speed.
            case InventoryType.Suspensions_SolidSuspension:
                switch (SolidSuspensions)
                {
                    case 0:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            SolidSuspensions++;
                            PowerUpgrade(1, 0, 0, 5, 0);
                        }

                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            SolidSuspensions++;
                            PowerUpgrade(1, 0, 0, 8, 0);
                        }
                        break;

                    case 2:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            SolidSuspensions++;
                            PowerUpgrade(1, 0, 0, 13, 1);
                        }
                        break;

                    case 3:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            SolidSuspensions++;
                            PowerUpgrade(1, 0, 0, 15, 0);
                        }
                        break;

                    case 4:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
                            SolidSuspensions++;
                            PowerUpgrade(1, 0, 0, 13, 0);
                        }
                        break;

                    case 5:
                        SolidSuspensions = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

        }
        Debug.Log(maniLevel);
        // Redraws the part after every outcome, including a failed charge, a purchase prompt or a
        // fully upgraded message, and reloads all cached levels from Get_Data in the process.
        GetInformation(SelectedInventory);
    }


    /// <summary>
    /// Prepares the water purchase for the selected truck: copies that truck's entry from
    /// NitrousIAP into WaterIAp and shows a confirmation message with case IAPWater. Truck id 3
    /// reads index 2.
    /// </summary>
    private void CheckWaterIAPTruck()
    {
        // Reloads the list so the id of the truck selected right now picks the entry.
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (CarInventory _arr in Truck_data._data)
        {

            if (_arr._isselected)
            {
                Debug.Log(_arr._TruckId);
                Debug.Log (NitrousIAP[_arr._TruckId]);
                // _TruckId is treated as counting from 1, so ids are expected to run from 1 up to
                // the length of NitrousIAP.
                WaterIAp = NitrousIAP[_arr._TruckId-1];
               
                // The message only asks; no level, coin or stat value changes in this method.
                Message.instance.ShowResultMessage("Are you sure you want to buy Nitrous for $0.99", MessageboxCase.IAPWater);
            }
        }
    }

    /// <summary>
    /// Same flow for tires: the entry of TiresIAP at _TruckId minus 1 goes into Tire_IAp, then a
    /// confirmation with case IAPTires is shown. Nothing else is changed.
    /// </summary>
    private void CheckTiresIAPTruck()
    {
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (CarInventory _arr in Truck_data._data)
        {

            if (_arr._isselected)
            {
                Debug.Log(_arr._TruckId);
                // Truck id 1 reads the first tire entry, truck id 5 the fifth.
                Tire_IAp = TiresIAP[_arr._TruckId - 1];
                Message.instance.ShowResultMessage("Are you sure you want to buy Tires for $0.99", MessageboxCase.IAPTires);
            }
        }
    }

    /// <summary>
    /// Raises the water level by one with no coin check and adds 20 max rpm and 5 torque. It uses
    /// the cached water field, so the cache must already hold the selected car's levels, as it does
    /// after UpgradeItemLevel reached CheckWaterIAPTruck; otherwise PowerUpgrade sends stale levels
    /// to Data_Set.
    /// </summary>
    public void UpgradeWaterLevel()
    {
        
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_3);
        // From 0 this becomes 1, and PowerUpgrade passes 1 as the water level to Data_Set.
        water++;
        // Level and stats go to Data_Set in one call, so the increment must come first, as it does
        // here.
        PowerUpgrade(0, 20, 0, 5, 0);
        // Redraws SelectedInventory; when that is Fuel_Water the label moves to 1/5 and the price
        // to WaterLevel[1].
        GetInformation(SelectedInventory);
    }

    /// <summary>
    /// Rear end counterpart of UpgradeWaterLevel: raises RearEnd by one without charging, plays an
    /// install sound and redraws, relying on the cached levels in the same way.
    /// </summary>
    public void TireLevelUpgrade()
    {

        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._install_1);
        // From 0 this becomes 1, which Data_Set receives through PowerUpgrade.
        RearEnd++;
        // Deltas: 1 min rpm, no max rpm or shift change, 5 torque and 1 speed.
        PowerUpgrade(1, 0, 0, 5, 1);
        GetInformation(SelectedInventory);
    }

    /// <summary>
    /// Manifold-only upgrade path with its own delta table and no install sound. Its steps add min
    /// rpm 5 each, max rpm 5, 10, 10, 10, 10, torque 5, 8, 8, 15, 13 and speed 1, 0, 0, 1, 0, for
    /// totals of 25, 45, 49 and 2. This table is separate from the manifold case in
    /// UpgradeItemLevel, so editing one leaves the other unchanged.
    /// </summary>
    public void UpgradeManifoldLevel()
    {
        GetInformation(SelectedInventory); // reloads every cached level of the selected car, which PowerUpgrade saves
        // Reads the manifold level once more; only maniLevel is taken here, and the other fields
        // keep the values GetInformation has just loaded.
        Truck_data._data = DataController.Instance.Get_Data();
        foreach (CarInventory _arr in Truck_data._data)
        {
            if (_arr._isselected)
            {
                maniLevel = _arr._Manifold;
           
            }
        }
        // Same 0 to 5 level flow as UpgradeItemLevel, but always on the manifold, whatever
        // SelectedInventory holds.
        switch (maniLevel)
        {
            case 0:
                // A failed charge leaves maniLevel unchanged and skips PowerUpgrade; a successful
                // one charges ManifoldLevel at the level before the bump.
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {
                    maniLevel = maniLevel + 1;
                    PowerUpgrade(5, 5, 0, 5, 1);
                }

                break;
            case 1:
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {
                    maniLevel = maniLevel + 1;
                    PowerUpgrade(5, 10, 0, 8, 0);
                }
                break;

            case 2:
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {
                    maniLevel = maniLevel + 1;
                    PowerUpgrade(5, 10, 0, 8, 0);
                }
                break;



            case 3:
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {
                    maniLevel = maniLevel + 1;
                    PowerUpgrade(5, 10, 0, 15, 1);
                }
                break;

            case 4:
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {
                    // Assigned 5 directly, which is the same result as adding 1 to level 4.
                    maniLevel = 5;
                    PowerUpgrade(5, 10, 0, 13, 0);
                }
                break;

            case 5:
                // As in the other level 5 branches, the cached 4 is replaced when GetInformation
                // reloads every level at the end, and nothing from it reaches Data_Set.
                maniLevel = 4;
                Message.instance.AppearMessage("This Item is fully Upgraded");
                break;
        }
        Debug.Log(maniLevel);
        // Redraws the part in SelectedInventory, which need not be the manifold, and reloads all
        // cached levels.
        GetInformation(SelectedInventory);
    }
}
