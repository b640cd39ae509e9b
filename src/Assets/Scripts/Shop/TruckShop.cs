/*
 * Runs the truck garage and shop screen. It reads the shared truck list from the DataController
 * singleton, shows one model from TruckDummy, and fills in the name, torque, speed, gear count and
 * price. It also switches among three selection buttons depending on whether the truck is
 * selected, owned or neither. The buy, reward and in-app purchase paths mark list entries as
 * bought or selected and then call Save_Data. Start only builds the menu display once the
 * "FirstTruckBuy" PlayerPrefs key exists, and the coin and IAP purchases set that key. The class
 * also animates the level bar from player XP, grants level-up rewards, and gates garage tuning on
 * the selected truck's upgrade counts; truck IDs are 1-based, so the TruckDummy index is always id
 * - 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TruckShop : MonoSingleton<TruckShop>
{  
    #region variables

    /// <summary>
    /// Set in GetTruckInformation and only used for the price text; BuyTruck reads item._cost
    /// directly.
    /// </summary>
    private int cost;       //Price of the car. 
    /// <summary>
    /// The 1-based ID last shown by GetTruckInformation; BuyTruck acts on this ID, so a truck must
    /// be shown before it can be bought.
    /// </summary>
    private int BuyTruckID;   
    private GameData Truck_data;    //Information of all the cars.
    /// <summary>
    /// Index 0 is shown for a truck that is not owned, 1 for owned but not selected, 2 for the
    /// selected truck; the code expects at least three entries.
    /// </summary>
    public GameObject[] SelectionButtons;       //The buttons.
    public Text TruckName;                      //The name of the truck.
    /// <summary>
    /// Indexed by truck ID minus one; the code reaches the chassis through GetChild(0).GetChild(1)
    /// and the four wheels through GetChild(0).GetChild(0).GetChild(0..3), so every model needs
    /// that hierarchy.
    /// </summary>
    public GameObject[] TruckDummy;              //All the truck gameobject.
    public GameObject Truck;                        //The truck.

    public Text PartName;                       //information of all the stuffs. 

    /// <summary>
    /// Written as a side effect of IsSuspensionAvailabke and UnlockGarageItems.
    /// </summary>
    public int SelectedTruckID;                 //Selcted truck. 

    public int Damp;                            //obsolete.

    public Image XPBar;                         //UI image for the player level.

    /// <summary>
    /// After CheckPlayerXP this holds only the progress inside the current level, from 0 to below
    /// 1, and FillBar uses it as its target.
    /// </summary>
    private float PlayerXp;                     //Givesthe value of the player level.


    public Text Level;                          //The level text UI.

    public string TruckTagPlacement;            //obsolete.

    /// <summary>
    /// Whole level count, that is the XP divided by 100 and truncated.
    /// </summary>
    private int Dividevalue;                    //Gets value of the betweem 1-99 so the can be updated. 

    public Text HeaderTruckName;                //The name of the truck at the heading.

    public Text TruckCategorytxt;               //The name of the category  FWD RWD AWD.

    /// <summary>
    /// Index 0 is FWD, 1 is RWD and 2 is AWD, matching ChangeCategoryName.
    /// </summary>
    public Button[] TruckBtnsCategory;          //All buttons for the car category.

    public Slider HPSlider;                     //The horsepower slider.

    public Slider TQSlider;                     //The Torque Slider.

    public Text TotalGear;                      //numbers of gears.

    public GameObject IAPTruckYLBtn;           //The yellow truck that needs to be bought for 1.99$.

    public int MinimumRPM;                      // minimum rpm for each truck.
    public int MaxRPM;                          //maximum rpm for each truck.

    public float FinalGear;                     //Final gear ratio for each truck. 
    public float Shift;                         //Shift timing for each truck. 
    public float ShiftUpRpm;                    //Shift up timing for each truck.

    /// <summary>
    /// Only when this is true does CheckPlayerXP call CheckLevelForReward.
    /// </summary>
    public bool isRewardTime;                   //Use it at main menu to increase the levels.

    public enum UnlockItems
    {
        RPM, ShiftDuration, ShiftUpRPM, FinalGearRatio
    }


    #endregion
    /// <summary>
    /// Current fill value of the bar animation; FillBar raises it by 0.01 per step.
    /// </summary>
    private float xp;                           // Hold the player xp value.

    /// <summary>
    /// Result flag shared by IsSuspensionAvailabke and UnlockGarageItems.
    /// </summary>
    private bool check;

    private void Awake()
    {
        // Set in Awake so other scripts that reach MonoSingleton<TruckShop>.Instance in their
        // Start find this object.
        MonoSingleton<TruckShop>.Instance = this;   
    }

    void Start()
    {
        // Later methods replace Truck_data._data with a fresh Get_Data result before reading it.
        Truck_data = MonoSingleton<DataController>.Instance.Car_data;
        // Before any truck has been bought, no truck is shown and the XP bar does not animate.
        if (PlayerPrefs.HasKey("FirstTruckBuy"))
        {
            DisableAllTrucks();
            CheckTruckBought();

            CheckPlayerXP();
        }
    }

    public void CheckPlayerXP()
    {
       
        PlayerXp = MonoSingleton<DataController>.Instance.PlayerXP;

        Debug.Log(PlayerXp);

        // Example: 345 XP gives level 3, shown as "03".
        Dividevalue = (int)(PlayerXp / 100);

        Level.text = Dividevalue.ToString("00");

        // Continuing the example: (345 - 300) / 100 = 0.45, which becomes the bar's target fill.
        PlayerXp = (PlayerXp - Dividevalue * 100) / 100;


        // PlayerXp is now a fraction, so for non-negative XP this only holds when it is exactly 0,
        // i.e. the XP is a whole multiple of 100 such as 300.
        if (PlayerXp % 100 == 0)
        {
            if (isRewardTime)
            {
                CheckLevelForReward();
            }
            xp = 0;
        }
        // FillBar runs every 0.03 s after a 0.03 s delay; for a 0.45 target it takes about 46
        // steps, roughly 1.4 seconds.
        InvokeRepeating("FillBar", 0.03f, 0.03f);

    }

    /// <summary>
    ///Rewards certain level ups with points or a truck.
    /// </summary>
    void CheckLevelForReward()
    {
        
        // Rewards are only checked at an exact level boundary, because of the condition in
        // CheckPlayerXP.
        int level = Dividevalue;
        // Levels 1, 3, 7, 8, 9, 16, 17, 18 and 20 and above give 100 points. Levels 4–6 and 11–15
        // give 125 points. Levels 2, 10 and 19 give trucks 7, 15 and 10. Level 0 gives nothing.
        if((level == 1)|| (level == 3) || (level == 7) || (level == 8) || (level == 9)||(level == 16) || (level == 17) || (level == 18) || (level >= 20))
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing here is 100 Points");
            MonoSingleton<ShopInventory>.Instance.AddAmount(100);
        }else if(level == 4 || level == 5 || level == 6 || level == 11 || level == 12 || level == 13 || level == 14 || level == 15)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing  here is 125 Points");
            MonoSingleton<ShopInventory>.Instance.AddAmount(125);
        }

        else if (level == 2)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing here is  Rally Blue as a reward ");
            

            RewardTruck(7);
        }
        else if (level == 10)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing here is  Exotic  as a reward ");
            
            RewardTruck(15);
        }
        else if (level == 19)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + Dividevalue.ToString("00") + "Thanks for playing here is  Stylin as a reward ");
            
            RewardTruck(10);
        }
    }
    /// <summary>
    ///FAKE ANIMATION to sho the player xp before entering the game. 
    /// </summary>
    void FillBar()
    {
        // Grows until xp passes the target; with a 0 target it still takes one step, to 0.01,
        // before stopping.
        if (xp <= PlayerXp)
        {
                xp += 0.01f;
                XPBar.GetComponent<Image>().fillAmount = xp;
               
        }
        else
        {
            // Without arguments this cancels every pending Invoke on this component, not only
            // FillBar.
            CancelInvoke(); 
        }
    }

    /// <summary>
    /// Returns true when the selected truck has at least one solid suspension or traction bar
    /// upgrade.
    /// </summary>
    public bool IsSuspensionAvailabke()
    {
        
        foreach (var item in Truck_data._data)
        {
            if (item._isselected)
            {
                SelectedTruckID = item._TruckId;

                if (item._SolidSuspensions > 0 || item._TractionBars > 0)
                {
                    check = true;
                }
                else
                {
                    check = false;
                }

            }
        }
        // check is not reset at the start, so if no entry is selected, the value from the previous
        // call is returned.
        return check;
    }

    /// <summary>
    /// Unlocks the shift rpm ,shift time and rpm.
    /// </summary>
    /// <param name="_items">The item to unlock.</param>
    public bool UnlockGarageItems(UnlockItems _items)
    {
        // Cleared first, so a missing requirement or no selected truck returns false.
        check = false;
        foreach (var item in Truck_data._data)
        {
            if (item._isselected)
            {
                SelectedTruckID = item._TruckId;
                // FinalGear is copied from the selected truck whatever item is asked for.
                FinalGear = item.FinalGear;
                switch (_items)
                {
                    case UnlockItems.FinalGearRatio:
                        if (item._Transmissions > 0)
                        {
                            check = true;
                        }
                        else
                        {

                            // On a missing part the player is told which upgrade to buy, and false
                            // is returned.
                            Message.instance.AppearMessage("Upgrade  Transmission");
                        }

                        break;
                    case UnlockItems.RPM:

                        // RPM is the one item that needs two parts, both tuners; each other item
                        // needs a single part.
                        if (item._BDXTuner > 0 && item._GTTuner > 0)
                        {
                            check = true;
                        }
                        else
                        {
                            Message.instance.AppearMessage("Upgrade BDX Tuner and GT Tuner");
                        }
                        break;


                    case UnlockItems.ShiftDuration:

                        if (item._Converter > 0)
                        {
                            check = true;
                        }
                        else
                        {
                            Message.instance.AppearMessage("Upgrade Converter" );
                        }

                        break;
                    case UnlockItems.ShiftUpRPM:

                        if (item._ValveBody > 0)
                        {
                            check = true;
                        }
                        else
                        {
                            Message.instance.AppearMessage("Upgrade Valve Body");
                        }

                        break;
                }



            }
        }
        return check;
    }

    /// <summary>
    ///  Changes the track hight front and the back wheel.
    /// </summary>
    public void ChangeHieght(float hieghtVal, int CarId)
    {

        // Subtracting 0.1 and clamping to 0..0.1 maps inputs 0.1–0.2 linearly: 0.15 becomes 0.05,
        // anything below 0.1 becomes 0, anything above 0.2 becomes 0.1.
        hieghtVal -= 0.1f;
        hieghtVal = Mathf.Clamp(hieghtVal, 0f, .1f);

        // x and z are set to zero, and y is this shop object's world y plus the offset.
        TruckDummy[CarId].transform.GetChild(0).GetChild(1).transform.localPosition = new Vector3(0, transform.position.y + hieghtVal, 0);

    }
    /// <summary>
    /// Changes the  chasis front and the back. Lowers or adds height.
    /// </summary>
    public void ChngeAngle(float hightval, bool front, int CarId)
    {
        // Rear example: -0.05 + 0.1 = 0.05, giving 0.5 degrees of pitch; any input of 0 or more
        // clamps to 0.1, i.e. 1 degree. Front example: 0.15 - 0.1 = 0.05, giving -0.5 degrees.
        // Both branches overwrite the whole rotation, so a later call replaces an earlier one's
        // pitch.
        if (!front)
        {
            hightval += 0.1f;
            hightval = Mathf.Clamp(hightval, 0f, .1f);
            TruckDummy[CarId].transform.GetChild(0).GetChild(1).transform.localEulerAngles = new Vector3(hightval * 10, 0, 0);

        }
        else
        {
            hightval -= 0.1f;
            hightval = Mathf.Clamp(hightval, 0f, .1f);
            TruckDummy[CarId].transform.GetChild(0).GetChild(1).transform.localEulerAngles = new Vector3(hightval * -10, 0, 0);
        }
    }
    /// <summary>
    ///  Changes the truck wheel camber angle lowers and decreases the camber angle.
    /// </summary>
    public void ChngeCamberAngle(float hightval, bool front, int CarId)
    {
        // The value is used unclamped as the z angle in degrees; front affects wheels 0 and 1,
        // rear affects wheels 2 and 3.
        if (front)
        {
            TruckDummy[CarId].transform.GetChild(0).GetChild(0).GetChild(0).transform.localEulerAngles = new Vector3(0, 0, hightval);
            TruckDummy[CarId].transform.GetChild(0).GetChild(0).GetChild(1).transform.localEulerAngles = new Vector3(0, 0, hightval);
        }
        else
        {
            TruckDummy[CarId].transform.GetChild(0).GetChild(0).GetChild(2).transform.localEulerAngles = new Vector3(0, 0, hightval);
            TruckDummy[CarId].transform.GetChild(0).GetChild(0).GetChild(3).transform.localEulerAngles = new Vector3(0, 0, hightval);
        }
    }
    /// <summary>
    ///GetS the truck information like truck name, torque, speed and gears, and shows the matching buttons and price. 
    /// </summary>
    public void GetTruckInformation(int _id)
    {
        // Reloads the list so the display reflects purchases saved elsewhere.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();

        // Hides every model and then shows only the one for _id; an _id of 0 or above the array
        // length throws IndexOutOfRangeException.
        foreach (var item in TruckDummy)
        {
            item.SetActive(false);
        }
        // Hidden by default and re-shown below only for truck 10 while "YLTruckBuy" is missing.
        IAPTruckYLBtn.SetActive(false);

        Truck.SetActive(true);

        TruckDummy[_id - 1].SetActive(true);

        BuyTruckID = _id;

        foreach (var item in Truck_data._data)
        {
            if (item._TruckId == _id)
            {
                // val is only logged.
                string val = TruckDummy[item._TruckId - 1].tag;
                Debug.Log(val);
                cost = item._cost;
                TruckName.text = item._name;

                // Unity's Slider clamps the assigned value to its own min and max.
                TQSlider.value = item._MaxEngineTorque;


                HPSlider.value = item._MaxSpeed;


                TotalGear.text = "TOTAL GEARS: " + item._GearsCount;

                // Selected takes priority over bought, which takes priority over neither.
                if (item._isselected)
                {
                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(true);
                }
                else if (item._isbuy)
                {
                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(true);
                    SelectionButtons[2].SetActive(false);
                }
                else
                {
                    SelectionButtons[0].SetActive(true);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(false);
                }
                // Shows the coin cost, then for truck 10 without "YLTruckBuy" replaces it with the
                // real-money price.
                MonoSingleton<ShopInventory>.Instance._PricaValue.text = cost.ToString();
                if(item._TruckId == 10 && !PlayerPrefs.HasKey("YLTruckBuy"))
                {
                    IAPTruckYLBtn.SetActive(true);
                    MonoSingleton<ShopInventory>.Instance._PricaValue.text = "$1.99";
                }
             
            }
        }
    }
    /// <summary>
    /// Diables all the trucks at the main menu.
    /// </summary>
    public void DisableAllTrucks()
    {
        // Only hides models; the button and price UI are left as they are.
        foreach (var item in TruckDummy)
        {
            item.SetActive(false);
        }

        Truck.SetActive(false);
    }

    /// <summary>
    ///Shows the selected truck with its suspension and camber settings. 
    /// </summary>
    public void CheckTruckBought()
    {
       
        // Shows each entry marked selected and applies its stored suspension and camber.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();

        foreach (var item in Truck_data._data)
        {
            if (item._isselected)
            {
                // The tag is stored here but not read again in this class.
                TruckTagPlacement = TruckDummy[item._TruckId - 1].tag;
                HeaderTruckName.text = item._name;
                ChangeCategoryName(item._tc);
                Truck.SetActive(true);
                

                TruckDummy[item._TruckId - 1].SetActive(true);

                // SuspensionFront drives both the height and the front angle; the rear angle call
                // then overwrites the front pitch.
                ChangeHieght(item.SuspensionFront, item._TruckId - 1);
                ChngeAngle(item.SuspensionFront, true, item._TruckId - 1);
                ChngeAngle(item.SuspensionRear, false, item._TruckId - 1);
                ChngeCamberAngle(item.CamberFront, true, item._TruckId - 1);
                ChngeCamberAngle(item.CamberRear, false, item._TruckId - 1);

            }
        }


    }
    /// <summary>
    /// Changes the category name.
    /// </summary>
    private void ChangeCategoryName(CarCategory _tc)
    {
        // All category buttons are disabled first; for a category outside the three cases, all
        // stay disabled and the text keeps its old value.
        foreach(var item in TruckBtnsCategory)
        {
            item.interactable = false;
        }

        switch (_tc)
        {
            case CarCategory.FWD:
                TruckCategorytxt.text = "FWD";
                TruckBtnsCategory[0].interactable = true;
                break;
            case CarCategory.RWD:
                TruckCategorytxt.text = "RWD";
                TruckBtnsCategory[1].interactable = true;
                break;
            case CarCategory.AWD:
                TruckCategorytxt.text = "AWD";
                TruckBtnsCategory[2].interactable = true;
                break;
        }
    }
    #region buy truck 

    /// <summary>
    /// Rewards the player with truck.
    /// </summary>
    public void RewardTruck(int id)
    {
        // Marks the truck as owned without selecting it; an owned or unknown ID changes nothing,
        // but Save_Data is still called.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (var item in Truck_data._data)
        {
           
            if(item._TruckId==id && !(item._isbuy))
            {
                item._isbuy = true;
                Debug.Log(item._name + "is bought");
            }
            
        }
        MonoSingleton<DataController>.Instance.Save_Data();
    }
    /// <summary>
    ///Buys  IAP 1.99 Truck.
    /// </summary>
    public void BuyIAPTruck(int id)
    {
        // Clears the selection on every entry and then selects the given ID; no coins are deducted
        // on this path.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (var item in Truck_data._data)
        {
            item._isselected = false;

            if (item._TruckId == id)
            {

                item._isbuy = true;
                item._isselected = true;

                
                SelectionButtons[0].SetActive(false);
                SelectionButtons[1].SetActive(false);
                SelectionButtons[2].SetActive(true);
               
                IAPTruckYLBtn.SetActive(false);
                // Setting both keys makes Start show the garage from now on and keeps the IAP
                // button for truck 10 hidden.
                PlayerPrefs.SetInt("FirstTruckBuy", 1);
                PlayerPrefs.SetInt("YLTruckBuy", 1);
                MonoSingleton<ShopInventory>.Instance.TruckName.text = item._name;

            }
        }
        MonoSingleton<ShopInventory>.Instance.RefreshUI();
        MonoSingleton<DataController>.Instance.Save_Data();


    }
    /// <summary>
    /// Buys  and updates the car.
    /// </summary>
    public void BuyTruck()
    {
        // Acts on BuyTruckID, so GetTruckInformation must have run for the intended truck.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();

        foreach (var item in Truck_data._data)
        {
            // Each entry is deselected as the loop passes it, and only the matching entry is
            // selected again.
            item._isselected = false;

            if (item._TruckId == BuyTruckID)
            {
                // An owned truck is just selected with a sound. Otherwise a cost up to and
                // including PlayerCoins is allowed, so 500 coins can buy a 500-coin truck.
                if (item._isbuy)
                {
                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(true);
                    item._isselected = true;
                    //We need the car selction sound.
                    MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance.SelectTruck);

                }
                else if (item._cost <= MonoSingleton<DataController>.Instance.PlayerCoins)
                {

                    item._isbuy = true;
                    item._isselected = true;
                    MonoSingleton<ShopInventory>.Instance.DeductAmount(item._cost);
                    

                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(true);

                    // Marks that a first purchase happened, which enables the display path in
                    // Start.
                    PlayerPrefs.SetInt("FirstTruckBuy", 1);
                }
                else
                {
                    // The early return skips RefreshUI and Save_Data.
                    Message.instance.AppearMessage("YOU DONT HAVE ENOUGH COINS TO  BUY THIS CAR");
                    return;
                }
                // Runs for both the select and buy branches, but not the rejected one.
                MonoSingleton<ShopInventory>.Instance.TruckName.text = item._name;
            }
        }

        // The refresh and save happen once, after the loop has updated every entry.
        MonoSingleton<ShopInventory>.Instance.RefreshUI();
        MonoSingleton<DataController>.Instance.Save_Data();


    } 
    #endregion

    /// <summary>
    /// True once a coin or IAP purchase has set the key; RewardTruck does not set it.
    /// </summary>
    public bool FirstTruckBuy()
    {
       if(PlayerPrefs.HasKey("FirstTruckBuy"))
            return true;

        return false;
    }
}
