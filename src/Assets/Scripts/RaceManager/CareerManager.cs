using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The career map: which career is open, its details, and saving a won career as completed.
/// </summary>
public class CareerManager : MonoSingleton<CareerManager>
{
    public int CareerID;
    public Text CareerNametxt, CareerFeetxt, CareerAwardtxt, CareerGoaltxt;

    void Awake()
    {
        Instance = this;
    }

    public void OpenCareerMap(int _careerID)
    {
        CareerID = _careerID;
        CareerDesciption crd = DataController.Instance.getCareerDetails(CareerID);
        CareerNametxt.text = crd.CareerName;
        CareerFeetxt.text = "ENTRY FEE: " + crd.Entryfee;
        CareerAwardtxt.text = "AWARD: " + crd.Award;
        CareerGoaltxt.text = "GOAL: " + crd.Goal;
    }

    public void checkMap()
    {
        DataController.Instance.CareerComplete(CareerID);
    }
}
