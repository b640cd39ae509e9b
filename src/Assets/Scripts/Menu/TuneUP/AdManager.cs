/*
 * Plays the rewardedVideo placement through Unity Ads. Only a Finished result pays out: a service
 * refill when isServiceReward is set, otherwise 500 points.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos: a service refill, or 500 points for the offer after every fifth race.
/// </summary>
public class AdManager : MonoSingleton<AdManager>
{
    public bool isServiceReward;

    void Awake()
    {
        Instance = this;
    }

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (isServiceReward)
            {
                ServiceController.Instance.UpgradeServices(true);
            }
            else
            {
                ShopInventory.Instance.AddAmount(500);
            }
        }
        // Reset after any result, even Failed or Skipped, so callers must set the flag again
        // before each service video.
        isServiceReward = false;
    }
}
