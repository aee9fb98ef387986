using UnityEngine;

/// <summary>
/// Listens to the AdMob plug-in; the first scene carries it on the GSMain object.
/// </summary>
[System.Serializable]
public class AdmobInfo : MonoBehaviour
{
	/// <summary>
	/// "Yes" once an interstitial has loaded, "offShow" once a shown one has been closed.
	/// </summary>
	public static string IsAdInterstitial = string.Empty;

	public void Awake()
	{
		AdmobAd.Instance().InterstitialLoaded += () => IsAdInterstitial = "Yes";
		AdmobAd.Instance().InterstitialClosed += () => IsAdInterstitial = "offShow";
	}
}
