using UnityEngine;

/// <summary>
/// The privacy notice that the menu opens, with the banner hidden, until the player agrees.
/// </summary>
[System.Serializable]
public class PrivacyUI : MonoBehaviour
{
	public void BTN_Agree()
	{
		PlayerPrefs.SetInt("PrivacyOK", 1);
		PlayerPrefs.Save();
		AdmobAd.Instance().ShowBannerAd();
		Destroy(gameObject);
	}
}
