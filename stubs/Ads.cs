// Stand-ins for the ad services: the AdMob plug-in (AdmobAd) and the Unity Ads SDK
// (UnityEngine.Advertisements). No network: each prints what a real ad would do and reports back
// at once.
using System;

[System.Serializable]
public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { BottomCenter }

	internal static AdmobAd instance;
	public event Action InterstitialLoaded;
	public event Action InterstitialClosed;
	public bool BannerShown;
	public AdLayout BannerLayout;

	public static AdmobAd Instance() => instance ??= new AdmobAd();

	public void Init(string bannerUnitId, string interstitialUnitId) => Console.WriteLine("AdMob: set up");

	public void LoadBannerAd(BannerAdType type, AdLayout layout, int offsetX, int offsetY, bool hidden)
	{
		BannerLayout = layout;
		SetBanner(!hidden);
	}

	public void ShowBannerAd() => SetBanner(true);
	public void HideBannerAd() => SetBanner(false);

	public void RepositionBannerAd(AdLayout layout)
	{
		BannerLayout = layout;
		SetBanner(BannerShown);
	}

	void SetBanner(bool shown)
	{
		BannerShown = shown;
		Console.WriteLine("AdMob: banner " + (shown ? "shown" : "hidden") + " at " + BannerLayout);
	}

	public void LoadInterstitialAd(bool background)
	{
		Console.WriteLine("AdMob: interstitial loaded");
		InterstitialLoaded?.Invoke();
	}

	public void ShowInterstitialAd()
	{
		Console.WriteLine("AdMob: interstitial shown, then closed");
		InterstitialClosed?.Invoke();
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	[System.Serializable]
	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;

		public static void Initialize(string gameId) => initialized = true;

		/// <summary>
		/// Ignores placementId, unlike Unity Ads, which checks that placement's ad.
		/// </summary>
		public static bool IsReady(string placementId) => initialized;

		/// <summary>
		/// Calls the callback at once with Finished, unlike Unity Ads, where the result comes after
		/// the video and may be Skipped or Failed.
		/// </summary>
		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Unity Ads: " + placementId + " video played to the end");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
