/*
 * Shows one shared popup as an OK-only notice, a yes or no question tied to a MessageboxCase, or
 * the race entry question. Show fills in the text, picks which buttons are visible and plays the
 * popup sound. Whoever opens the popup stores the case or the race flag, and that stored value
 * decides what Yes does later. Yes closes the box, then either starts the race or carries out the
 * stored case: a purchase, a settings change, quitting or a rewarded ad. No only closes the box.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The question a yes or no answer carries out.
/// </summary>
public enum MessageboxCase
{
    FirstBuyTruck, Sound, Music, ShiftMsg, Tilt, ExitGame, WatchAds, IAPWater, IAPTires,
    IAP3100, IAP6800, IAP16300, IAP34500, IAP85000, IAP6500
}

/// <summary>
/// The message box: notices, yes or no questions and the race entry question.
/// </summary>
public class Message : MonoBehaviour
{
    public static Message instance;
    public GameObject MessageBox;
    public Text MessageText;
    public GameObject YesButton, NoButton, OkButton;
    public IAPManager IAP;
    [HideInInspector]
    public string PointsId;
    [HideInInspector]
    public int amount;
    /// <summary>
    /// This value carries over between openings, because AppearMessage and ShowRaceMessage leave it
    /// as it was. Only ShowResultMessage changes what a non-race Yes does.
    /// </summary>
    private MessageboxCase _case;
    private bool isRaceMessage;

    void Awake()
    {
        instance = this;
    }

    public void AppearMessage(string text)
    {
        isRaceMessage = false;
        Show(text, false);
    }

    public void ShowResultMessage(string text, MessageboxCase msgCase)
    {
        _case = msgCase;
        isRaceMessage = false;
        Show(text, true);
    }

    public void ShowRaceMessage(int entryFee, int goal, string type)
    {
        // Yes checks this flag before its switch, so a race question wins over whatever _case an
        // earlier question left.
        isRaceMessage = true;
        Show("ENTRY FEE: " + entryFee + " POINTS\nGOAL: " + goal + " " + type + "\nDO YOU WANT TO RACE?", true);
    }

    void Show(string text, bool question)
    {
        SoundManager.Instance.PlaySoundFx(SoundManager.Instance._popUpAppear);
        MessageText.text = text;
        // A question shows Yes and No and hides OK, and a notice does the opposite, so exactly one
        // set of buttons is visible.
        YesButton.SetActive(question);
        NoButton.SetActive(question);
        OkButton.SetActive(!question);
        MessageBox.SetActive(true);
    }

    public void CloseMessageBox()
    {
        MessageBox.SetActive(false);
    }

    public void Yes()
    {
        CloseMessageBox();
        if (isRaceMessage)
        {
            // The flag is cleared before Play, so a later non-race question reaches the switch.
            isRaceMessage = false;
            GameManager.Instance.Play();
            return;
        }
        switch (_case)
        {
            case MessageboxCase.IAP3100:
                BuyPoints("com.telnotra.streettuner.250points", 2500);
                break;
            case MessageboxCase.IAP6800:
                BuyPoints("com.telnotra.streettuner.520points", 5200);
                break;
            case MessageboxCase.IAP16300:
                BuyPoints("com.telnotra.streettuner.775points", 7750);
                break;
            case MessageboxCase.IAP34500:
                BuyPoints("com.telnotra.streettuner.1400points", 14000);
                break;
            case MessageboxCase.IAP85000:
                BuyPoints("com.telnotra.streettuner.3000points", 30000);
                break;
            case MessageboxCase.IAP6500:
                BuyPoints("com.telnotra.streettuner.6500points", 65000);
                break;
            case MessageboxCase.IAPWater:
                IAP.BuyNonConsumable();
                break;
            case MessageboxCase.IAPTires:
                IAP.BuyNonConsumableTires();
                break;
            case MessageboxCase.Sound:
                SoundManager.Instance.MuteSound();
                break;
            case MessageboxCase.Music:
                SoundManager.Instance.MuteMusic();
                break;
            case MessageboxCase.ShiftMsg:
                // The key's presence, not its value, is the setting, so answering Yes to a second
                // ShiftMsg question removes it again.
                if (PlayerPrefs.HasKey("CarShift"))
                    PlayerPrefs.DeleteKey("CarShift");
                else
                    PlayerPrefs.SetInt("CarShift", 1);
                break;
            case MessageboxCase.Tilt:
                // This only ever sets the key to 1; answering No leaves it unchanged.
                PlayerPrefs.SetInt("Joystick", 1);
                break;
            case MessageboxCase.ExitGame:
                Application.Quit();
                break;
            case MessageboxCase.WatchAds:
                AdManager.Instance.ShowRewardedAd();
                break;
        }
    }

    public void No()
    {
        CloseMessageBox();
    }

    void BuyPoints(string id, int points)
    {
        // The id and amount are left in the public fields PointsId and amount before BuyConsumable
        // is called; a later BuyPoints overwrites both.
        PointsId = id;
        amount = points;
        IAP.BuyConsumable();
    }
}
