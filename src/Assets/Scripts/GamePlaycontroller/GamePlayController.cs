/*
 * Runs one race scene. On Start it reads the current mode's race or career details, spawns the
 * selected truck body onto the shared RCC car, and applies its suspension, torque, speed, turbo,
 * NOS and drivetrain settings. StartRaceNow then runs a one-second countdown that hands control to
 * the player and starts the race timer. Each frame, Update advances the timer, slows the car
 * through drag once stopcar is set, and shows both cars' distance to the finish line on map
 * sliders. GameOver decides success from IsAICarWin and shows the result panel; Unload then pays
 * out by mode and unloads scene 2, while PauseGame and ForceQuit switch time scale and the audio
 * listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoSingleton<GamePlayController> {
    public Text gamesstartsintxt;

    [HideInInspector]
    public RaceDescription rsc;
    [HideInInspector]
    public CareerDesciption crd;

    GameData Truck_data;

    public GameObject TruckBodyContainer;
    GameObject TruckPlayerBody;

    public GameObject NOS;

    public WheelTypeChoice wheelType { get; private set; }

    public int MinEngineRMP { get; private set; }

    public int MaxEngineRMP { get; private set; }

    public float GearShiftDelay { get; private set; }

    public int MaxEngineTorque { get; private set; }

    public int TotalGearsCount { get; private set; }

    public int MaxSpeed { get; private set; }

    public bool CanDrive;

    int time = 3;
    bool checkfinishLine;
    float Hieght;
    public bool stopcar = false;
    public bool BrakeApply;

    public bool DragWeight = false;

    public bool FinishLineCol;
    public bool IsAICarWin;

    public float OpponentTimer;
    public float PlayerTimer;

    public GameObject ResultPanel;
    public Text RaceTimertxt;

    public Text OpponentText;

    [Space(5)]
    public int feet;

    public Text Speed;
    public Text TorqueText;
    public Transform[] WheelColliders;
    public Transform[] WheelParent;
    public GameObject PauseMenu;

    public GameObject FinishRaceTransform;

    public bool ReachMaxSpeed;
    public bool DisableSlider;

    bool increasespeed = true;

    public bool HaveTruckInjectors;
    public RCC_AICarController AiCar;

    CareerList _CareerData;

    bool SetPlayerTime;

    public bool IsTimerCounter;

    public CarCategory CarCat;

    public GameObject FinishLine;

    public bool AIFinish;

    public GameObject[] DailyPlayUI;

    [SerializeField]
    Text RandomnameTxt;

    public Text[] DailyScoretxt;

    public bool AICollide;

    public AudioSource gearshiftingsound;

    [Header("Current Car")]
    public RCC_CarControllerV3 car;

    public RCC_UIController GasButton;

    public GameObject[] GearButton;

    // Use this for initialization

    void Awake()
    {
        // Registers this component as the shared instance in Awake, so other scripts reach it
        // through MonoSingleton.
        MonoSingleton<GamePlayController>.Instance = this;
    }

    void Start ()
    {
        gameStarted = false;
        PauseMenu.SetActive(false);
        MonoSingleton<SoundManager>.Instance.BackgroundMusic.Stop();        
        NOS.SetActive(false);
        CanDrive = false;
        AIFinish = false;
        RandomnameTxt.text = "Opponent";

        // Normal races load rsc and Career races load crd; Daily play loads neither, and Unload
        // reads each one only in the branch for its own mode.
        if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Normal)
        {
            rsc = MonoSingleton<DataController>.Instance.GetRaceDetails(MonoSingleton<GameManager>.Instance.LevelID); 
        }
        else if(MonoSingleton<GameManager>.Instance.gameType == GameCategory.Career)
        {
            crd = MonoSingleton<DataController>.Instance.getCareerDetails(MonoSingleton<CareerManager>.Instance.CareerID);
        }

        // NOS was hidden just above, so it only reappears if InstantiateTruck finds that the
        // selected truck has NOS.
        InstantiateTruck();

        transform.position = new Vector3(0, 0, 0);
        // Resetting time to 3 arms the countdown that StartRaceNow later steps through in
        // GameStartIn.
        time = 3;
        SetPlayerTime = false;
        SetVehicleSpeed();

        if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Daily)
        {
            SetupDailyPlay(true);
        }
        else
        {
            SetupDailyPlay(false);
        }

        car.enabled = true;
        car.NGear = false;
        // Gas stays held through the countdown and is released in GameStartIn when the race
        // begins.
        GasButton.pressing = true;
        // The gear buttons show whenever the CarShift key exists in PlayerPrefs, whatever value it
        // holds.
        GearButton[0].SetActive(PlayerPrefs.HasKey("CarShift"));
        GearButton[1].SetActive(PlayerPrefs.HasKey("CarShift"));
        RCC_Settings.Instance.useAutomaticGear = true;
    }

    // Update is called once per frame
    void Update ()
    {
        if (IsTimerCounter)
        {
            // Time.deltaTime is zero while PauseGame holds timeScale at 0, so the race clock stops
            // during pause.
            RaceTimeCounter += Time.deltaTime;
            RaceTimertxt.text = RaceTimeCounter.ToString("00.00");
        }

        if (stopcar)
        {                  
            // Drag grows by 1 per second of game time for as long as stopcar stays set, so the car
            // slows harder and harder after GameOver.
            car.GetComponent<Rigidbody>().drag += 1 * Time.deltaTime;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseGame();
        }

        // Slider values are straight-line distances to FinishLine, so they fall as each car
        // approaches it.
        PlayerMapSlider.value = Vector3.Distance(car.gameObject.transform.position, this.FinishLine.gameObject.transform.position);
        
        // Once AIFinish is set, the AI slider stops updating and keeps its last distance.
        if (!AIFinish)
        {
            AIMapSlider.value = Vector3.Distance(AiCar.gameObject.transform.position, this.FinishLine.gameObject.transform.position);
        }

        // The increasespeed flag makes this a one-time change: on the first frame the AI slider
        // reads 725 or more, the AI's maximum speed (set by SetVehicleSpeed) rises by 50.
        if (AIMapSlider.value >= 725f && increasespeed)
        {            
            AiCar.GetComponent<RCC_AICarController>().maximumSpeed += 50f;
            increasespeed = false;
        }
    }

    /// <summary>
    /// Each timer takes RaceTimeCounter at the moment of the call. Only the opponent's time is
    /// written to text here; for example, 9.5 shows as "09.50 sec".
    /// </summary>
    public void SetTimer(bool _isPlayer)
    {
        if (_isPlayer)
        {
            
            PlayerTimer = RaceTimeCounter;
        }
        else
        {
            
            OpponentTimer = RaceTimeCounter;            
            OpponentText.text = RaceTimeCounter.ToString("00.00") + " sec";
        }
        Debug.Log(PlayerTimer + "vs" + OpponentTimer);
    }
    void InstantiateTruck()
    {
        Truck_data = MonoSingleton<DataController>.Instance.Car_data;
        
        // Every inventory entry flagged _isselected spawns a body and reconfigures car, so if
        // several are flagged, the last one's settings stand.
        foreach(CarInventory tk in Truck_data._data)
        {
            if (tk._isselected)
            {
                // _TruckId is 1-based, so id 1 picks TruckDummy[0]. The body spawns at
                // TruckBodyContainer's position and rotation and is parented to it below.
                TruckPlayerBody = Instantiate(MonoSingleton<TruckShop>.Instance.TruckDummy[tk._TruckId - 1], TruckBodyContainer.transform.position, TruckBodyContainer.transform.rotation);
                CarCat = tk._tc;

                // Only truck id 18 turns on HaveTruckInjectors.
                if (tk._TruckId == 18)
                {
                    HaveTruckInjectors = true;
                }
                else
                {
                    HaveTruckInjectors = false;
                }

                TruckPlayerBody.transform.parent = TruckBodyContainer.transform;                

                // SetupWheels needs TruckPlayerBody assigned and parented first, and it runs
                // before the body is activated.
                SetupWheels();

                TruckPlayerBody.SetActive(true);

                // Any positive _Turbo or _water value turns turbo or NOS on; the values themselves
                // are not passed on.
                if (tk._Turbo > 0)
                {
                    isTurbo = true;
                }
                else
                {
                    isTurbo = false;
                }

                if (tk._water > 0)
                {
                    isNOS = true;
                }
                else
                {
                    isNOS = false;
                }

                if (isNOS == true)
                {
                    NOS.SetActive(true);
                }

                // Suspension comes from the inventory entry, while torque, speed and drivetrain in
                // SetUPCarDetails come from GameManager.
                RCC_Customization.SetFrontSuspensionsSpringDamper(car, tk.DamperFront);
                RCC_Customization.SetRearSuspensionsSpringDamper(car, tk.DamperRear);
                RCC_Customization.SetFrontSuspensionsSpringForce(car, tk.SpringFront);
                RCC_Customization.SetRearSuspensionsSpringForce(car, tk.SpringRear);

                SetUPCarDetails();
            }
        }
    }

    /// <summary>
    /// Expects the body's first child's first child to hold the four wheel meshes in collider
    /// order. Each collider is first moved onto its mesh, and then the meshes are moved under
    /// WheelParent.
    /// </summary>
    void SetupWheels()
    {
        WheelColliders[0].transform.position = TruckPlayerBody.transform.GetChild(0).GetChild(0).GetChild(0).transform.position;
        WheelColliders[1].transform.position = TruckPlayerBody.transform.GetChild(0).GetChild(0).GetChild(1).transform.position;
        WheelColliders[2].transform.position = TruckPlayerBody.transform.GetChild(0).GetChild(0).GetChild(2).transform.position;
        WheelColliders[3].transform.position = TruckPlayerBody.transform.GetChild(0).GetChild(0).GetChild(3).transform.position;



        // Index 0 is read each time because reparenting removes a mesh from the body and shifts
        // the next wheel to index 0; for example, the second line moves what was child 1.
        TruckPlayerBody.transform.GetChild(0).GetChild(0).GetChild(0).transform.parent = WheelParent[0].transform;
        TruckPlayerBody.transform.GetChild(0).GetChild(0).GetChild(0).transform.parent = WheelParent[1].transform;
        TruckPlayerBody.transform.GetChild(0).GetChild(0).GetChild(0).transform.parent = WheelParent[2].transform;
        TruckPlayerBody.transform.GetChild(0).GetChild(0).GetChild(0).transform.parent = WheelParent[3].transform;



        // Zeroing local positions centres each mesh on its WheelParent, which now sits where the
        // colliders were placed.
        WheelParent[0].transform.GetChild(0).transform.localPosition = Vector3.zero;
        WheelParent[1].transform.GetChild(0).transform.localPosition = Vector3.zero;
        WheelParent[2].transform.GetChild(0).transform.localPosition = Vector3.zero;
        WheelParent[3].transform.GetChild(0).transform.localPosition = Vector3.zero;
    }

    bool isTurbo;

    bool isNOS;
    void SetUPCarDetails()
    {       
        RCC_Customization.SetMaximumTorque(car, MonoSingleton<GameManager>.Instance.MaxEngineTorque);
        RCC_Customization.SetMaximumSpeed(car, MonoSingleton<GameManager>.Instance.MaxSpeed);
        // The gear shift threshold is fixed at 0.9 for every truck.
        RCC_Customization.SetGearShiftingThreshold(car, 0.9f);

        RCC_Customization.SetTurbo(car, isTurbo);
        RCC_Customization.SetNOS(car, isNOS);

        // Enum values other than these three leave the drivetrain as it was.
        switch (MonoSingleton<GameManager>.Instance.wheelType)
        {
            case WheelTypeChoice.FWD:
                RCC_Customization.SetDrivetrainMode(car, RCC_CarControllerV3.WheelType.FWD);
                break;
            case WheelTypeChoice.RWD:
                RCC_Customization.SetDrivetrainMode(car, RCC_CarControllerV3.WheelType.RWD);
                break;
            case WheelTypeChoice.AWD:
                RCC_Customization.SetDrivetrainMode(car, RCC_CarControllerV3.WheelType.AWD);
                break;
        }
    }

    public bool gameStarted;

    public GameObject TrafficManager;

    public void SetupDailyPlay(bool _isActive)
    {
        
        foreach (GameObject go in DailyPlayUI)
        {
            go.SetActive(_isActive);
        }

        if (_isActive)
        {
            // Random.Range with ints excludes the upper bound, so every index of RandomPlayerNames
            // can be picked; the list needs at least one name.
            int _randomname = Random.Range(0, MonoSingleton<DataController>.Instance.RandomPlayerNames.Length);
            RandomnameTxt.text = MonoSingleton<DataController>.Instance.RandomPlayerNames[_randomname];

            DailyScoretxt[0].text = MonoSingleton<PlayServices>.Instance.Rank1;
            DailyScoretxt[1].text = MonoSingleton<PlayServices>.Instance.Rank2;
            DailyScoretxt[2].text = MonoSingleton<PlayServices>.Instance.Rank3;
        }

    }
    public void StartRaceNow()
    {
        gamesstartsintxt.gameObject.SetActive(true);
        // GameStartIn first runs after one second and then repeats every second until it cancels
        // itself.
        InvokeRepeating("GameStartIn", 1, 1);
    }

    void GameStartIn()
    {
        // Ticks go 3 "Ready", 2 "Set", 1 "Go". At 0 no text changes and time drops to -1, so
        // control is handed over on the fourth tick, about four seconds after StartRaceNow.
        if(time == 3)
        {
            gamesstartsintxt.text = "Ready";
            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance.RaceStart);
        }
        if (time == 2)
        {
            gamesstartsintxt.text = "Set";
        }
        if (time == 1)
        {
            gamesstartsintxt.text = "Go";
        }
        time--;
        if (time < 0)
        {
            CanDrive = true;
            IsTimerCounter = true;
            gameStarted = true;
            gamesstartsintxt.gameObject.SetActive(false);
            car.canControl = true;
            car.useNOS = true;

            GasButton.pressing = false;
            GameUIFadeIn.Play();
            TrafficManager.SetActive(true);

            
            // CancelInvoke with no arguments stops every Invoke on this component, which ends the
            // repeating countdown.
            CancelInvoke();
        }
    }

    void SetVehicleSpeed()
    {        
        AiCar.maximumSpeed = MonoSingleton<GameManager>.Instance.AISpeed;
    }

    public void GameOver()
    {
        stopcar = true;
        CanDrive = false;
        // succes is what Unload checks to decide whether to pay out.
        succes = !IsAICarWin;

        
        ResultPanel.SetActive(true);        
    }

    public void Unload()
    {
        // Only Normal and Career wins pay out; Daily play and losses go straight to saving
        // milestones and unloading.
        if (succes)
        {
            if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Normal)
            {
                MonoSingleton<ShopInventory>.Instance.AddAmount(rsc.Payout);
                MonoSingleton<DataController>.Instance.VictoryComplete(MonoSingleton<GameManager>.Instance.LevelID);
                MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._CoinCollect);

                
                MonoSingleton<DataController>.Instance.UpgradeXP();
                MonoSingleton<TruckShop>.Instance.CheckPlayerXP();                

            }
            else if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Career)
            {
                MonoSingleton<ShopInventory>.Instance.AddAmount(crd.Award);
                MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._CoinCollect);
                MonoSingleton<CareerManager>.Instance.checkMap();
            }
        }
        MonoSingleton<DataController>.Instance.SaveMileStones(1);
        // Scene 2 is the scene LoadingBar loads additively, so this unloads the race and leaves
        // the menu scene running.
        SceneManager.UnloadSceneAsync(2);
        MonoSingleton<GameManager>.Instance.GameEnd();
        MonoSingleton<SoundManager>.Instance.Start();
    }

    

    public void PauseGame()
    {
        PauseMenu.SetActive(true);
        // Disabling the listener mutes the race while timeScale 0 freezes physics and the race
        // clock; ForceQuit(false) undoes both.
        listener.enabled = false;
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Passing true leaves the race by unloading scene 2 and restoring timeScale; passing false
    /// resumes play and also resets the car's engine sound volume to 1.
    /// </summary>
    public void ForceQuit(bool _Isquit)
    {
        if (_Isquit)
        {
            SceneManager.UnloadSceneAsync(2);
            Time.timeScale = 1;
            MonoSingleton<GameManager>.Instance.MainMenuCanvas.SetActive(true);
            MonoSingleton<SoundManager>.Instance.Start();
        }
        else
        {
            car.GetComponent<RCC_CarControllerV3>().maxEngineSoundVolume = 1f;
            PauseMenu.SetActive(false);
            listener.enabled = true;
            Time.timeScale = 1;
        }
    }

    public bool succes;

    public AudioListener listener;

    public CanvasGroup GameplayCanvas;

    public Slider PlayerMapSlider;

    public Slider AIMapSlider;

    public Animation GameUIFadeIn;

    /// <summary>
    /// Advanced in Update while IsTimerCounter is set, and copied by SetTimer.
    /// </summary>
    public float RaceTimeCounter;
}
