/*
 * Kept alive across scene loads. At start it adds the shared rewarded-ad component and loads the
 * saved credits. Each frame, if the interstitial flag reads "offShow", it clears the flag and
 * loads a new interstitial.
 */
using UnityEngine;

[System.Serializable]
public class GSMain : MonoBehaviour
{
	public string hitGameObjectName = string.Empty;
	public static int UnloadResourcesSW;
	public AudioClip Button;
	public static UnityADS MyUnityADS;
	public GameObject Tip;
	public Ani_MessageTip Js_Tip;

	public void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void Start()
	{
		MyUnityADS = gameObject.AddComponent<UnityADS>();

		if (PlayerPrefs.HasKey("MyS8_Credit"))
		{
			GameData.MyCredit = PlayerPrefs.GetInt("MyS8_Credit");
			// A saved balance under 80 is reset to 10000 and saved again.
			if (GameData.MyCredit < 80) { GameData.MyCredit = 10000; PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit); PlayerPrefs.Save(); }
		}
		else
		{
			PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit); PlayerPrefs.Save();
		}
	}

	public void Update()
	{
		if (AdmobInfo.IsAdInterstitial == "offShow")
		{
			AdmobInfo.IsAdInterstitial = string.Empty;
			AdmobAd.Instance().LoadInterstitialAd(true);
		}
	}

	public void Main()
	{

	}
}
