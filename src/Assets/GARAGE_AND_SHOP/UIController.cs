/*
 * Runs a garage and shop menu whose public methods are wired to UI buttons and sliders: each
 * method hides other panels, activates the chosen one, points a ScrollRect at it and either sets a
 * slide flag or opens the shared info panel. FixedUpdate moves the main, second and third menus
 * sideways while a flag is set and clears the flag once a menu's anchored x crosses a threshold.
 * The info panel opens through RefreshInfoPanel and closes through CloseInformationPanel, which
 * starts the animator's close and schedules CloseInfo. The Android back handlers are switched on
 * and off to match how deep the menus are.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIController : MonoBehaviour
{
    public Text MenuName;
    public RectTransform MainMenu;
    public RectTransform SecondMenu;
    public RectTransform ThirdMenu;
    public GameObject bottomRect;
    /// <summary>
    /// Target of the two backward slides, set by BackTransform or SecondBackTransform before their
    /// flag is raised; FixedUpdate reads it while either backward flag is true.
    /// </summary>
    RectTransform newtransform;
    RectTransform thirdtransform;
    /// <summary>
    /// Each of these flags drives one slide in FixedUpdate and is cleared there when its threshold
    /// is reached; several can be true in the same step.
    /// </summary>
    bool startMoveanim;
    bool thirdMoveanim;
    bool startbackAnim;
    bool thirdbackAnim;
    bool bottomAnim;
    /// <summary>
    /// Hidden when the slide back to the main menu finishes.
    /// </summary>
    public GameObject[] AllContainers;
    /// <summary>
    /// Hidden when the slide back from the third level finishes.
    /// </summary>
    public GameObject[] AllThirdContainers;
    public GameObject[] AllBottomBars;
    public GameObject[] AllServicesItems;
    public GameObject[] AllGarageItems;
    public GameObject[] AllUpgradeButtons;
    public GameObject[] AllTruckPanels;
    public GameObject InfoPanel;
    public GameObject ShopItem;
    public GameObject ServicesPanel;
    public GameObject GaragePanel;
    public GameObject PointsPanel;
    public GameObject TruckPanel;
    public GameObject TruckInfoPanel;
    public GameObject RaceInfoPanel;
    public GameObject DailyBonusInfoPanel;
    public GameObject MileStonePanel;
    public GameObject CareerInfoPanel;
    public GameObject CareerPanel;
    GameObject selectedButton;
    public GameObject MainMenuCanvas;
    /// <summary>
    /// Element 0 is treated as the handler for the first menu level and the last element as the
    /// handler for the third level.
    /// </summary>
    public GameObject[] AndroidBackButtons;
    public Text AISliderSpeedtext;
    public Text TorqueSpeedtext;
    public Text PriceTxt;
    public GameObject[] GarageColorPanels;
    GameObject TJ_Btn;

    // Use this for initialization


    public void Start()
    {
     
    }

    public void SliderSpeedTexrChange(Slider _speedAI)
    {
        // The "000" custom format rounds and pads to at least three digits: 7.4 shows "007", 125.6
        // shows "126", and 1200 still shows "1200".
        AISliderSpeedtext.text = _speedAI.value.ToString("000");
    }

    public void TorqueSpeedTexrChange(Slider _speedAI)
    {
        TorqueSpeedtext.text = _speedAI.value.ToString("000");
    }

    public void DisableGameOBject(GameObject _obj)
    {
        _obj.SetActive(false);
    }

    public void EnableGameOBject(GameObject _obj)
    {
        _obj.SetActive(true);
    }

    public void EnableTapjoyButton(GameObject _obj)
    {
      _obj.SetActive(true);
    }

    public void EnableTJOBject(GameObject _obj)
    {
        _obj.SetActive(true);
    }

    public void TabjoyButtonDisable(GameObject obj)
    {
        TJ_Btn = obj;
        // Keeps the button and shows a waiting message; DisableTJ_Btn closes that message.
        Message.instance.AppearMessage("Initializing Tapjoy...");

    }

    void DisableTJ_Btn()
    {
        Message.instance.CloseMessageBox();

    }

    public void SpendCurrency()
    {
    }

    public void FirstShopMenuTransform(GameObject _secondMenu)
    {
        // The first-level back handler is switched off while the second menu is in use.
        AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = false;
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        // Without a first truck purchase the menu stays closed and a prompt is shown instead.
        if (!TruckShop.Instance.FirstTruckBuy())
        {
            ShutDownBottomPanels();
            Message.instance.ShowResultMessage("PLEASE GO TO SHOP AND BUY A CAR", MessageboxCase.FirstBuyTruck);
        }
        else
        {
            ShutDownBottomPanels();
            Message.instance.CloseMessageBox();
            _secondMenu.SetActive(true);
            // Makes the ScrollRect scroll the chosen submenu rather than whatever it held before.
            SecondMenu.GetComponent<ScrollRect>().content = _secondMenu.GetComponent<RectTransform>();
            // FixedUpdate slides all three menus left until SecondMenu reaches anchored x <= 0.
            startMoveanim = true;
        }
    }

    /// <summary>
    /// Same as the open branch of FirstShopMenuTransform but with no purchase check, and it sets
    /// the title.
    /// </summary>
    public void ShopButton( GameObject _secondMenu)
    {
        AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = false;
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);

        ShutDownBottomPanels();
        Message.instance.CloseMessageBox();
        _secondMenu.SetActive(true);
        SecondMenu.GetComponent<ScrollRect>().content = _secondMenu.GetComponent<RectTransform>();
        startMoveanim = true;
        MenuName.text = "SHOP";
    }

    public void ThirdShopMenuTransform(GameObject _thirdMenu)
    {
        // All handlers are disabled and then only the last one is enabled, so only the third-level
        // handler responds to back.
        foreach (GameObject backButton in AndroidBackButtons)
        {
            backButton.GetComponent<AndroidBackButton>().enabled = false;
        }

        AndroidBackButtons[AndroidBackButtons.Length - 1].GetComponent<AndroidBackButton>().enabled = true;

        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        Message.instance.CloseMessageBox();

        ShutDownPanels();
        TruckPanel.SetActive(true);
        _thirdMenu.SetActive(true);
        ShutDownBottomPanels();
        // Waits 1.5 s before CloseInfo deactivates the panel, which gives the close animation time
        // to play.
        CloseInformationPanel(1.5f);
        ThirdMenu.GetComponent<ScrollRect>().content = _thirdMenu.GetComponent<RectTransform>();
        thirdMoveanim = true;
    }

    /// <summary>
    /// Goes back from the second menu to the main menu and resets the camera to position 0.
    /// </summary>
    public void BackTransform(RectTransform _thistransform)
    {
        AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = true;
        if (_thistransform.gameObject.name == "SecondScrollRect")
            AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = true;
        
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        newtransform = _thistransform;
        // FixedUpdate slides this rect, MainMenu and ThirdMenu right until the rect's anchored x
        // >= 150, then hides AllContainers and the bottom bars.
        startbackAnim = true;
        ShutDownPanels();
        Message.instance.CloseMessageBox();
        MenuCameraPositions.Instance.ChangePosition(0);
        CloseInformationPanel(1.5f);
    }

    /// <summary>
    /// Clears the price, sets the animator's IsClose and schedules CloseInfo after _time seconds; a
    /// later RefreshInfoPanel cancels that schedule so a reopened panel is not hidden.
    /// </summary>
    public void CloseInformationPanel(float _time)
    {

        PriceTxt.text = string.Empty;

        InfoPanel.GetComponent<Animator>().SetBool("IsClose", true);
        Invoke("CloseInfo", _time);
    }

    /// <summary>
    /// Deactivates every content panel in the info area; the openers below call it first so that
    /// only one panel shows at a time.
    /// </summary>
    void ShutDownPanels()
    {
        ShopItem.SetActive(false);
        ServicesPanel.SetActive(false);
        GaragePanel.SetActive(false);
        PointsPanel.SetActive(false);
        TruckInfoPanel.SetActive(false);
        RaceInfoPanel.SetActive(false);
        DailyBonusInfoPanel.SetActive(false);
        MileStonePanel.SetActive(false);
        CareerInfoPanel.SetActive(false);
        CareerPanel.SetActive(false);
    }

    /// <summary>
    /// Goes back from the third level to the second: every back handler is enabled except element
    /// 0.
    /// </summary>
    public void SecondBackTransform(RectTransform _thistransform)
    {
        foreach (GameObject backButton in AndroidBackButtons)
        {
            backButton.GetComponent<AndroidBackButton>().enabled = true;
        }

        AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = false;
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        ShutDownPanels();
        Message.instance.CloseMessageBox();
        newtransform = _thistransform;
        // FixedUpdate slides this rect and SecondMenu right until the rect's anchored x >= 120,
        // then hides AllThirdContainers.
        thirdbackAnim = true;
        foreach (GameObject _panels in AllTruckPanels)
        {
            _panels.SetActive(false);
        }
        // All trucks are hidden first, and CheckTruckBought runs only once the FirstTruckBuy key
        // exists in PlayerPrefs.
        TruckShop.Instance.DisableAllTrucks();
        if (PlayerPrefs.HasKey("FirstTruckBuy"))
        {
            TruckShop.Instance.CheckTruckBought();
        }
        ShutDownBottomPanels();
        CloseInformationPanel(1.5f);

    }

    public void CloseInfo()
    {
        InfoPanel.SetActive(false);

    }

    /// <summary>
    /// Swaps the visible bottom bar, gated on the first truck purchase like FirstShopMenuTransform,
    /// and starts closing the info panel with a short 0.1 s delay.
    /// </summary>
    public void MoveBotombAR(GameObject thisBar)
    {
        if (!TruckShop.Instance.FirstTruckBuy())
        {
            ShutDownBottomPanels();
            Message.instance.ShowResultMessage("PLEASE GO TO SHOP AND BUY A CAR", MessageboxCase.FirstBuyTruck);
        }
        else
        {
            Message.instance.CloseMessageBox();
            ShutDownBottomPanels();
            ShutDownPanels();
            thisBar.gameObject.SetActive(true);
            bottomRect.GetComponent<ScrollRect>().content = thisBar.GetComponent<RectTransform>();
            // Marks the bar as the EventSystem's selected object.
            EventSystem.current.SetSelectedGameObject(thisBar);
            CloseInformationPanel(0.1f);
        }
    }

    /// <summary>
    /// Same bar swap as MoveBotombAR but with no purchase check, and content panels are left as
    /// they are.
    /// </summary>
    public void TruckBottomBar(GameObject thisBar)
    {
        Message.instance.CloseMessageBox();
        ShutDownBottomPanels();
        thisBar.gameObject.SetActive(true);
        bottomRect.GetComponent<ScrollRect>().content = thisBar.GetComponent<RectTransform>();
        EventSystem.current.SetSelectedGameObject(thisBar);
        CloseInformationPanel(0.1f);

    }

    public void OpenDailyBonusPanel()
    {        
        ShutDownPanels();
        DailyBonusInfoPanel.SetActive(true);
        RefreshInfoPanel();
    }

    public void OpenMileStones()
    {
        ShutDownPanels();
        MileStonePanel.SetActive(true);
        RefreshInfoPanel();
    }

    public void OpenPointsInfo(int _id)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        Message.instance.CloseMessageBox();
        // Ids 0 to 5 each show a confirmation with their own MessageboxCase. Any other id only
        // closes the current message box.
        switch (_id)
        {
            case 0:
                Message.instance.ShowResultMessage("Are you sure you want to buy 2,500 Points for $0.99", MessageboxCase.IAP3100);
                break;
            case 1:
                Message.instance.ShowResultMessage("Are you sure you want to buy 5,200 Points for $1.99", MessageboxCase.IAP6800);
                break;
            case 2:
                Message.instance.ShowResultMessage("Are you sure you want to buy 7,750 Points for $2.99", MessageboxCase.IAP16300);
                break;
            case 3:
                Message.instance.ShowResultMessage("Are you sure you want to buy 14,000 Pts points for $4.99", MessageboxCase.IAP34500);
                break;
            case 4:
                Message.instance.ShowResultMessage("Are you sure you want to buy 30,000 Points for $9.99", MessageboxCase.IAP85000);
                break;
            case 5:
                Message.instance.ShowResultMessage("Are you sure you want to buy 65,000 Points for $19.99", MessageboxCase.IAP6500);
                break;
        }
    }

    /// <summary>
    /// Turning the panel off and on around RefreshInfoPanel re-enables it from scratch. _id is
    /// 1-based, so button 1 asks for race index 0.
    /// </summary>
    public void RaceInfoPanelOpen(int _id)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        RaceInfoPanel.SetActive(false);
        RefreshInfoPanel();
        RaceInfoPanel.SetActive(true);
        RaceInventory.Instance.GetRaceType(_id - 1);
        GameManager.Instance.OpenVictory(_id - 1);
        Debug.Log(_id);
    }

    /// <summary>
    /// Opens the career map without closing the other panels first.
    /// </summary>
    public void CareerInfoPanelOpen(int CareerId)
    {
        CareerPanel.SetActive(true);
        CareerManager.Instance.OpenCareerMap(CareerId);
    }

    /// <summary>
    /// The off/on toggle re-enables the career info panel, as in RaceInfoPanelOpen.
    /// </summary>
    public void OpenCreerRacePanel()
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        CareerInfoPanel.SetActive(false);
        RefreshInfoPanel();
        CareerInfoPanel.SetActive(true);
    }

    public void OpenServiceItem(GameObject _services)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        foreach (GameObject item in AllServicesItems)
        {
            item.SetActive(false);
        }
        ServicesPanel.SetActive(true);
        RefreshInfoPanel();
        _services.SetActive(true);
    }

    /// <summary>
    /// When suspension is available, one garage item is shown, the camera moves to position 1, and
    /// the part label takes the slider object's name; otherwise a message is shown.
    /// </summary>
    public void OpenSuspensionItems(GameObject _Slider)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        if (TruckShop.Instance.IsSuspensionAvailabke())
        {
            foreach (GameObject item in AllGarageItems)
            {
                item.SetActive(false);
            }

            MenuCameraPositions.Instance.ChangePosition(1);
            GaragePanel.SetActive(true);
            RefreshInfoPanel();
            _Slider.SetActive(true);
            TruckShop.Instance.PartName.text = _Slider.name;
        }
        else
        {
            Message.instance.AppearMessage("BUY SHOCKS");
        }
    }

    /// <summary>
    /// Chooses the part by the slider object's exact name. Each of the four names needs its own
    /// unlock, and a name that is locked or matches none does nothing after the click sound.
    /// </summary>
    public void OpenGearItems(GameObject _Slider)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        if (_Slider.name == "ENGINE RPM" && TruckShop.Instance.UnlockGarageItems(TruckShop.UnlockItems.RPM))
        {
            SetupGearEngine();
            _Slider.SetActive(true);
            TruckShop.Instance.PartName.text = _Slider.name;
        }
        if (_Slider.name == "FINAL DRIVE" && TruckShop.Instance.UnlockGarageItems(TruckShop.UnlockItems.FinalGearRatio))
        {
            SetupGearEngine();
            _Slider.SetActive(true);
            TruckShop.Instance.PartName.text = _Slider.name;
        }
        if (_Slider.name == "SHIFT" && TruckShop.Instance.UnlockGarageItems(TruckShop.UnlockItems.ShiftDuration))
        {
            SetupGearEngine();
           _Slider.SetActive(true);
            TruckShop.Instance.PartName.text = _Slider.name;
        }
        if (_Slider.name == "SHIFT UP RPM" && TruckShop.Instance.UnlockGarageItems(TruckShop.UnlockItems.ShiftUpRPM))
        {
            SetupGearEngine();
            _Slider.SetActive(true);
            TruckShop.Instance.PartName.text = _Slider.name;
        }
    }

    /// <summary>
    /// Shared setup for the gear and engine parts: hides all garage items, shows the garage panel,
    /// moves the camera to position 1 and opens the info panel.
    /// </summary>
    void SetupGearEngine()
    {
        foreach (GameObject item in AllGarageItems)
        {
            item.SetActive(false);
        }

        GaragePanel.SetActive(true);
        MenuCameraPositions.Instance.ChangePosition(1);
        RefreshInfoPanel();
    }

    /// <summary>
    /// Hides every upgrade button and the points panel, then shows the shop item panel and
    /// reactivates only the chosen category button.
    /// </summary>
    public void OpenShopItem(GameObject _Categorybtn)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        foreach (GameObject _panels in AllUpgradeButtons)
        {
            _panels.SetActive(false);
        }
        PointsPanel.SetActive(false);
        ShopItem.SetActive(true);
        RefreshInfoPanel();
        _Categorybtn.SetActive(true);
    }

    /// <summary>
    /// Loads the truck's data into TruckShop before its info panels are shown.
    /// </summary>
    public void ShowTruckInfo(int _id)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
        foreach (GameObject _panels in AllUpgradeButtons)
        {
            _panels.SetActive(false);
        }

        TruckShop.Instance.GetTruckInformation(_id);
        TruckPanel.SetActive(true);
        TruckInfoPanel.SetActive(true);
        RefreshInfoPanel();
    }

    public void ShutDownBottomPanels()
    {
        for (int i = 0; i <= AllBottomBars.Length - 1; i++)
        {
            AllBottomBars[i].SetActive(false);
        }
    }

    /// <summary>
    /// Each step moves a menu by 125 * 5 * Time.deltaTime; here deltaTime is the fixed step, so
    /// with 0.02 s a menu moves 12.5 units per step. The stop checks read anchoredPosition.x even
    /// though localPosition is what gets moved.
    /// </summary>
    void FixedUpdate()
    {

        if (startMoveanim)
        {

            SecondMenu.transform.localPosition -= (new Vector3(125, 0) * Time.deltaTime * 5f);
            MainMenu.transform.localPosition -= (new Vector3(125, 0) * Time.deltaTime * 5f);
            ThirdMenu.transform.localPosition -= (new Vector3(125, 0) * Time.deltaTime * 5f);
            if (SecondMenu.GetComponent<RectTransform>().anchoredPosition.x <= 0)
            {
                startMoveanim = false;
            }
        }

        if (thirdMoveanim)
        {

            ThirdMenu.transform.localPosition -= (new Vector3(125, 0) * Time.deltaTime * 5f);
            SecondMenu.transform.localPosition -= (new Vector3(125, 0) * Time.deltaTime * 5f);
            if (ThirdMenu.GetComponent<RectTransform>().anchoredPosition.x <= 0)
            {
                thirdMoveanim = false;
            }
        }

        if (thirdbackAnim)
        {
            newtransform.transform.localPosition += (new Vector3(125, 0) * Time.deltaTime * 5f);
            SecondMenu.transform.localPosition += (new Vector3(125, 0) * Time.deltaTime * 5f);

            if (newtransform.GetComponent<RectTransform>().anchoredPosition.x >= 120)
            {
                thirdbackAnim = false;
                for (int i = 0; i <= AllThirdContainers.Length - 1; i++)
                {
                    AllThirdContainers[i].SetActive(false);
                }
            }
        }

        if (startbackAnim)
        {
            newtransform.transform.localPosition += (new Vector3(125, 0) * Time.deltaTime * 5f);
            MainMenu.transform.localPosition += (new Vector3(125, 0) * Time.deltaTime * 5f);
            ThirdMenu.transform.localPosition += (new Vector3(125, 0) * Time.deltaTime * 5f);
            if (newtransform.GetComponent<RectTransform>().anchoredPosition.x >= 150)
            {
                startbackAnim = false;
                for (int i = 0; i <= AllContainers.Length - 1; i++)
                {
                    AllContainers[i].SetActive(false);
                }
                ShutDownBottomPanels();
            }
        }

    }

    /// <summary>
    /// Cancels any pending CloseInfo, closes an open message box and reactivates InfoPanel so that
    /// it starts fresh, then clears IsClose so the animator shows it open.
    /// </summary>
    public void RefreshInfoPanel()
    {
        CancelInvoke("CloseInfo");
        if (Message.instance.MessageBox.activeSelf)
            Message.instance.CloseMessageBox();
        InfoPanel.SetActive(false);
        InfoPanel.SetActive(true);
        InfoPanel.GetComponent<Animator>().SetBool("IsClose", false);
    }
    

    public void SoundMessage()
    {
        Message.instance.CloseMessageBox();
        // Whether the SoundPP key exists only picks the wording; both messages use
        // MessageboxCase.Sound, so the message handler decides what to toggle.
        if (PlayerPrefs.HasKey("SoundPP"))
        {
            Message.instance.ShowResultMessage("Do you want to UnMute Sound?", MessageboxCase.Sound);
        }
        else
        {
            Message.instance.ShowResultMessage("Do you want to Mute Sound?", MessageboxCase.Sound);
        }
    }

    public void MusicMessage()
    {
        Message.instance.CloseMessageBox();
        // Same pattern as SoundMessage, with MusicPP choosing the wording.
        if (PlayerPrefs.HasKey("MusicPP"))
        {
            Message.instance.ShowResultMessage("Do you want to UnMute Music?", MessageboxCase.Music);
        }
        else
        {
            Message.instance.ShowResultMessage("Do you want to Mute Music?", MessageboxCase.Music);
        }
    }

    public void ShiftMessage()
    {
        Message.instance.CloseMessageBox();
        // The CarShift key picks which shift mode is offered; both messages share
        // MessageboxCase.ShiftMsg.
        if (PlayerPrefs.HasKey("CarShift"))
        {
            Message.instance.ShowResultMessage("Do you  want Auto Car?", MessageboxCase.ShiftMsg);
        }
        else
        {
            Message.instance.ShowResultMessage("Do you want  Manual  Shift Car", MessageboxCase.ShiftMsg);
        }
    }
    public void ControllerMessage()
    {
        Message.instance.ShowResultMessage("Is Joystick?", MessageboxCase.Tilt);
    }

    public void ChangeMenuText(string Text)
    {
        MenuName.text = Text;
    }
}
