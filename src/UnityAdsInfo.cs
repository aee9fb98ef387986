using UnityEngine;

[System.Serializable]
public class UnityAdsInfo : MonoBehaviour
{
	/// <summary>
	/// "ShowAds_OK" once a rewarded video has been watched to the end; the menu and the game turn
	/// it into 3000 credits.
	/// </summary>
	public static string Ads_Flow = string.Empty;
}
