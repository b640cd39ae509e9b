/*
 * Fills the milestone text from the RaceComp count in PlayerPrefs, shown either as races or as
 * miles.
 */
using UnityEngine.UI;
using UnityEngine;

public class MileStonesManager : MonoSingleton<MileStonesManager>
{
    public Text TitleText;
    public Text TotalMileStone;
    public void MilesClick()
    {
        TitleText.text = "MILES DRIVEN";

        float races = PlayerPrefs.GetInt("RaceComp");
        // Float division counts four races per mile; for example, 10 races shows 2.50.
        float miles = (races / 4);
        Debug.Log(miles + " " + PlayerPrefs.GetInt("RaceComp"));
        TotalMileStone.text = "TOTAL MILES DRIVEN\n\n" + miles.ToString("0.00");
    }

    public void RaceClick()
    {
        TitleText.text = "RACES COMPLETED";
        TotalMileStone.text = "TOTAL RACES  COMPLETED\n\n" + PlayerPrefs.GetInt("RaceComp");
    }
}
