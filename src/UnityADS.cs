/*
 * Initializes Unity Ads on Start and shows the rewarded placement; only a Finished result sets
 * UnityAdsInfo.Ads_Flow to ShowAds_OK, and IsReady reports whether that placement can show.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[System.Serializable]
public class UnityADS : MonoBehaviour
{
	public string GameId = "YOUR_UNITY_ADS_GAME_ID";
	public string RewardedPlacement = "rewardedVideo";

	public void Start()
	{
		Advertisement.Initialize(GameId);
	}

	public bool IsReady()
	{
		return Advertisement.IsReady(RewardedPlacement);
	}

	public void ShowRewardedAd()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(RewardedPlacement, options);
	}

	void HandleShowResult(ShowResult result)
	{
		// Only a video watched to the end earns the chips.
		if (result == ShowResult.Finished)
		{
			UnityAdsInfo.Ads_Flow = "ShowAds_OK";
		}
	}
}
