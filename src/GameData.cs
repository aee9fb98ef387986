/*
 * Holds static state shared by the scripts: the first-visit flag, version text, menu object,
 * language mode, credits, maximum bet, and a flag that keeps the tip box closed. InitAdMobEx sets
 * up ads and loads a smart banner at the bottom centre, shifted by the given offsets.
 */
using UnityEngine;

[System.Serializable]
public class GameData : MonoBehaviour
{
	public static bool IsHaveSet;
	public static string GameVer = "V1.00.b1";
	public static GameObject GameMenu;
	public static int LanguageMode;
	public static int MyCredit = 10000;
	public static int MyBetMax = 1600;
	public static bool NeedCloseTipBox;

	public void Start()
	{

	}

	public void Update()
	{

	}

	public static void InitAdMobEx(int offsetX, int offsetY)
	{
		AdmobAd.Instance().Init("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomCenter, offsetX, offsetY, false);
	}

	public void Main()
	{

	}
}
