/*
 * Wraps Google Play Games through Unity's Social API for sign-in, leaderboards, achievements,
 * events and reading top scores. Start activates the platform and then tries to log in twice, once
 * immediately and again after five seconds. The UI and event calls first check whether the local
 * user is authenticated, and if not they start a login instead of acting. Score and achievement
 * reports are sent without checking authentication, and their callbacks ignore the result.
 * LoadScore fills the three public rank strings asynchronously.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class PlayServices : MonoSingleton<PlayServices>
{
    private bool islogin;


    private string mStatus;
    [HideInInspector]
    public string Rank1;
    [HideInInspector]
    public string Rank2;
    [HideInInspector]
    public string Rank3;

    void Start()
    {
        PlayGamesPlatform.Activate();
        login();
        Invoke("login", 5f);
    }

    public void Awake()
    {
        MonoSingleton<PlayServices>.Instance = this;
    }

    public void LeaderBoard_Click(string id)
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(id);
        }
        else
        {
            login();
        }
    }

    public void login()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                // Only success sets islogin, and nothing here sets it back to false.
                islogin = true;
            }
            else
            {
                Debug.Log("Login failed");
            }
        });
    }

    public void Achievement_Click()
    {

        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            login();
        }
    }

    public void ScorePost(int _score, string _id)
    {
        Social.ReportScore(_score, _id, (bool success) =>
        {

        });

    }

    public void PostAchievement(string id)
    {
        // With the Play Games plugin, progress 100 unlocks the achievement.
        Social.ReportProgress(id, 100.0, (bool success) =>
        {

        });

    }

    public void RevealAchievement(string id)
    {
        // With the Play Games plugin, progress 0 reveals a hidden achievement without unlocking
        // it.
        Social.ReportProgress(id, 0.0, (bool success) =>
        {

        });
    }

    public void IncrementEvent(string _id)
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.Events.IncrementEvent(_id, 1);
        }
        else
        {
            login();
        }
    }

    public void LoadScore(string LeaderBoardID)
    {
        Social.LoadScores(LeaderBoardID, delegate (IScore[] scores)
        {
            // The ranks are taken in the order the scores are returned, and any missing entry
            // shows "Loading...". For example, two scores fill Rank1 and Rank2, and Rank3 stays
            // "Loading...".
            if (scores.Length > 0)
            {
                Rank1 = scores[0].formattedValue;
                Rank2 = scores.Length > 1 ? scores[1].formattedValue : "Loading...";
                Rank3 = scores.Length > 2 ? scores[2].formattedValue : "Loading...";
            }
            else
            {
                Rank1 = "Loading...";
                Rank2 = "Loading...";
                Rank3 = "Loading...";
            }
        });
    }
}
