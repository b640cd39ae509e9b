/*
 * Decides the race result when the player car or the AI car enters this trigger, writing the
 * outcome into the shared GamePlayController singleton. NowaitForOpponent starts false and is set
 * by whichever car arrives first, and that first arrival only tints the finish line (green for the
 * player, red for the AI). A later arrival sees the flag set, records IsAICarWin and clears
 * IsTimerCounter. Only the player's arrival stops the car, fades out, hides the race timer and
 * calls GameOver.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour {
    /// <summary>
    /// Stays false until either car crosses, so it separates the first arrival from the second.
    /// </summary>
    bool NowaitForOpponent;
    public GameObject[] GameUI;
    // Use this for initialization
    void Start () {
        NowaitForOpponent = false;
        // Clears the result at scene start, so a player who finishes first leaves IsAICarWin
        // false.
        MonoSingleton<GamePlayController>.Instance.IsAICarWin = false;
	}

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            MonoSingleton<GamePlayController>.Instance.stopcar = true;
            MonoSingleton<FadeOutScript>.Instance.FadeOut();
            MonoSingleton<GamePlayController>.Instance.RaceTimertxt.gameObject.SetActive(false);            
            // If the flag is already set, the AI car crossed first, so the AI is recorded as the
            // winner.
            if (NowaitForOpponent)
            {
                MonoSingleton<GamePlayController>.Instance.IsAICarWin = true;
                MonoSingleton<GamePlayController>.Instance.IsTimerCounter = false;
            }
            else
            {
                MonoSingleton<GamePlayController>.Instance.FinishLine.GetComponent<Renderer>().material.color = Color.green;
            }            
            MonoSingleton<GamePlayController>.Instance.FinishLineCol = true;
            MonoSingleton<GamePlayController>.Instance.SetTimer(true);
            // This is set after the branch, so the check above still sees the value from before
            // this crossing.
            NowaitForOpponent = true;
            MonoSingleton<GamePlayController>.Instance.GameOver();
        }

        if (other.gameObject.tag == "AICar")
        {
            MonoSingleton<GamePlayController>.Instance.AIFinish = true;
            other.GetComponent<Rigidbody>().mass = 10000f;
            
            // If the flag is already set, the player crossed first, so IsAICarWin is explicitly
            // kept false.
            if (NowaitForOpponent)
            {
                MonoSingleton<GamePlayController>.Instance.IsAICarWin = false;
                MonoSingleton<GamePlayController>.Instance.IsTimerCounter = false;
            }
            else
            {
                MonoSingleton<GamePlayController>.Instance.FinishLine.GetComponent<Renderer>().material.color = Color.red;
            }
            MonoSingleton<GamePlayController>.Instance.SetTimer(false);
            NowaitForOpponent = true;
        }
    }
}
