using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos through Unity Ads; one watched to the end gives a hint.
/// </summary>
public class ADS
{
    public void ShowRewardedAd()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            GameManager.Instance.GetTipsCount(1);
        }
    }
}
