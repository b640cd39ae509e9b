/*
 * Fills the race details panel for a chosen race and starts that race. GetRaceType stores the ID
 * that StartRace later passes to GameManager, so GetRaceType must be called first; otherwise
 * RaceId is still 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class RaceInventory : MonoSingleton<RaceInventory>
{
    private GameData _truckData;
    int RaceId;
    public Text RaceNametxt, RaceInfotxt, entryFee, Payout, RaceTypetxt;
    public CarCategory _RaceCategory;
    private CarCategory _tc;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Looks up the race details again for each field instead of caching them. The race's vehicle
    /// category is kept in _RaceCategory.
    /// </summary>
    public void GetRaceType(int _race_ID)
    {
        RaceId = _race_ID;
        RaceNametxt.text = DataController.Instance.GetRaceDetails(RaceId).Name;
        RaceInfotxt.text = DataController.Instance.GetRaceDetails(RaceId).Info;
        Payout.text = "PAYOUT: " + DataController.Instance.GetRaceDetails(RaceId).Payout.ToString();
        entryFee.text = "ENTRY FEE: " + DataController.Instance.GetRaceDetails(RaceId).EntryFee.ToString();
        _RaceCategory = DataController.Instance.GetRaceDetails(RaceId).TruckCategories;
      
    }

    public  void StartRace()
    {
        Debug.Log("starts");
        GameManager.Instance.StartTheRace(RaceId);
    }
}
