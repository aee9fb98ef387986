/*
 * Blinks a loading label every 0.3 seconds, counts the blinks, and then spawns the game menu and
 * destroys itself. On the first run it sets up ads and leaves as soon as an interstitial reports
 * "Yes" or after 16 blinks. On later runs it only repositions the banner and leaves after 11
 * blinks.
 */
using UnityEngine;

[System.Serializable]
public class Ani_Loading : MonoBehaviour
{
	public TextMesh TM_Loading;
	public bool Isshow = true;
	public int showcnt;
	float NowTimer;

	public void Start()
	{
		Screen.SetResolution(640, 960, true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		DelayTime_Zero();
		showcnt = 0;

		if (!GameData.IsHaveSet)
		{
			// Cleared before the load so that only a later "Yes" can end the wait early.
			AdmobInfo.IsAdInterstitial = string.Empty;
			GameData.InitAdMobEx(0, 0); AdmobAd.Instance().LoadInterstitialAd(true);
		}
		else // 幫手機 Ad 定位 //
		{
			AdmobAd.Instance().RepositionBannerAd(AdmobAd.AdLayout.BottomCenter);
		}
	}

	public void Update()
	{

		if (DelayTime_Chk(0.3f)) // 閃爍計時器 //
		{
			Isshow = !Isshow;
			TM_Loading.GetComponent<Renderer>().enabled = Isshow;
			DelayTime_Zero();
			showcnt++;
		}

		// showcnt > 15 is first true on the 16th toggle, about 4.8 s at 0.3 s per toggle.
		if (((AdmobInfo.IsAdInterstitial == "Yes") || (showcnt > 15)) && (!GameData.IsHaveSet))
		{ // 到時間 或 Ad 讀入完畢 → 進入 //
			if (AdmobInfo.IsAdInterstitial == "Yes")
			{
				AdmobAd.Instance().ShowInterstitialAd();// 顯示廣告的副程式 不一定要在載入時呼叫//
			}

			GameData.GameMenu = Instantiate(Resources.Load("Prefabs/Lobby/GameMenu")) as GameObject;
			Destroy(gameObject);
		}

		if ((showcnt > 10) && (GameData.IsHaveSet))
		{
			GameData.GameMenu = Instantiate(Resources.Load("Prefabs/Lobby/GameMenu")) as GameObject;
			Destroy(gameObject);
		}

	}
	public bool DelayTime_Chk(float _time)
	{
		// Becomes true once more than _time seconds have passed since the last DelayTime_Zero.
		return Time.time > NowTimer + _time;
	}

	public void DelayTime_Zero()
	{
		NowTimer = Time.time;
	}

	public void Main()
	{

	}
}
