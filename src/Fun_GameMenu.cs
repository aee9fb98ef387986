/*
 * Runs the lobby menu. It shows the version, asks for a language on the first visit, opens the
 * privacy screen until "PrivacyOK" is stored, and starts the fruit game in the chosen language. It
 * also offers free chips: it fills the shared message box for a rewarded video. When Ads_Flow
 * reports "ShowAds_OK", it pays 3000 credits and saves the total at once.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Fun_GameMenu : MonoBehaviour
{
	public TextMesh TM_Ver;
	public GameObject Tip;
	public Ani_MessageTip Js_Tip;
	public GameObject Set_UI;
	public Button MyBTN_TW; // 中// 
	public Button MyBTN_EN; // 英//
	public Sprite[] BtnImage;
	public Button M_En;
	public Button M_Tw;

	/// <summary>
	/// Pending choice in the language panel. IsHitMode stays false until a language button is
	/// pressed, so OK does nothing before that.
	/// </summary>
	int L_Mode = 0;
	bool IsHitMode = false;

	public void Start()
	{
		TM_Ver.text = GameData.GameVer;
		// Only the first menu of a session shows the language panel. Setting IsHaveSet also sends
		// Ani_Loading down its shorter path on later loads.
		if (!GameData.IsHaveSet)
		{
			Set_UI.SetActive(true);
			GameData.IsHaveSet = true;
		}
		else
		{
			// Mode 1 shows M_En in place of M_Tw.
			if (GameData.LanguageMode == 1)
			{
				M_En.gameObject.SetActive(true);
				M_Tw.gameObject.SetActive(false);
			}
		}
		// 隱私權 //
		if (!PlayerPrefs.HasKey("PrivacyOK"))
		{
			AdmobAd.Instance().HideBannerAd();
			Instantiate(Resources.Load("PrivacyUI/PrivacyUI"));
		}
	}
	public void Update()
	{
		if (UnityAdsInfo.Ads_Flow == "ShowAds_OK")
		{
			// Cleared first, so each report pays out only once.
			UnityAdsInfo.Ads_Flow = string.Empty;
			GameData.MyCredit += 3000;
			// Saved under the same key that GSMain reads at start.
			PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit);
			PlayerPrefs.Save();

			Tip.SetActive(true);
			Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip");
			if (GameData.LanguageMode == 0)
			{
				Js_Tip.SetText("補點成功!" + "\n\n" + "+ 3000 點" + "\n\n" + "現有：" + GameData.MyCredit, string.Empty, string.Empty, "確認", "Nothing");
			}
			else
			{
				Js_Tip.SetText("Get Free Chips !" + "\n\n" + "+ 3000 Points", string.Empty, string.Empty, "OK", "Nothing");
			}
		}
	}

	public void BTN_Set_TW()
	{
		// BtnImage needs at least four sprites. Choosing TW uses sprites 1 and 2; choosing EN uses
		// 0 and 3.
		MyBTN_TW.image.sprite = BtnImage[1];
		MyBTN_EN.image.sprite = BtnImage[2];
		L_Mode = 0; IsHitMode = true;
	}

	public void BTN_Set_EN()
	{
		MyBTN_TW.image.sprite = BtnImage[0];
		MyBTN_EN.image.sprite = BtnImage[3];
		L_Mode = 1; IsHitMode = true;
	}

	public void BTN_Set_Ok()
	{
		if (!IsHitMode) return;

		GameData.LanguageMode = L_Mode;
		if (L_Mode == 1)
		{
			M_En.gameObject.SetActive(true);
			M_Tw.gameObject.SetActive(false);
		}
		Set_UI.SetActive(false);
	}

	public void BTN_S8Game()
	{
		if (GameData.LanguageMode == 0)
		{
			Instantiate(Resources.Load("Prefabs/S8Fruit_Play"));
		}
		else
		{
			Instantiate(Resources.Load("Prefabs/S8Fruit_Play_En"));
		}
		Destroy(GetComponent<Renderer>().material);
		Destroy(gameObject);
	}

	public void BTN_GetPoint()
	{
		Tip.SetActive(true);
		Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip");

		// With no ready video, only an OK tip appears. Otherwise the box offers NO and GO with
		// "AdsPoint", and GO then starts the rewarded ad.
		if (!GSMain.MyUnityADS.IsReady())
		{
			if (GameData.LanguageMode == 0)
			{
				Js_Tip.SetText("貼心小提示！\n目前已無影片任務，\n請稍後再試", string.Empty, string.Empty, "確認", "Nothing");
			}
			else
			{
				Js_Tip.SetText("Sorry！No Ad Video. \nPlease try again later!", string.Empty, string.Empty, "OK", "Nothing");
			}
		}
		else
		{
			if (GameData.LanguageMode == 0)
			{
				Js_Tip.SetText("貼心小提示！\n是否接受影片任務補點？", "否", "是", string.Empty, "AdsPoint");
			}
			else
			{
				Js_Tip.SetText("Tips！Look Ad Video. \nGet Free Chips？", "No", "Yes", string.Empty, "AdsPoint");
			}
		}
	}

	public void BTN_S8_MJ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.LorleVo.Mj777Fruit"); // My 發行的應用
	}

	public void BTN_S8Online()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.Galritec.BoFruit");  //打開網站
	}

	public void BTN_GoCoin5()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.Galritec.Coin5");  //打開網站
	}

	public void BTN_Exit()
	{
		Application.Quit();
	}

	public void Main()
	{

	}
}
