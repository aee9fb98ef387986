/*
 * Drives a reusable message box with a text line and up to three buttons (GO, NO, OK), and hides
 * any button whose label is empty. Callers fill the box through SetText, SetTextEx or
 * SetText_Left. Each frame, Update raycasts from the mouse. A pressed button turns yellow and goes
 * back to white when the pointer leaves it. On release, the code acts on Go_Type and then hides
 * the box. Buttons are matched by object name plus the _name suffix, and only SetTextEx sets that
 * suffix.
 */
using UnityEngine;

[System.Serializable]
public class Ani_MessageTip : MonoBehaviour
{
	public TextMesh TM_Text; //顯示文字//
	public TextMesh TM_Text_Left; //顯示文字//	
	public TextMesh TM_TextGO;
	public TextMesh TM_TextNO;
	public TextMesh TM_TextOK;
	public GameObject obj_GO;
	public GameObject obj_NO;
	public GameObject obj_OK;
	public GameObject obj_Close;
	public Font font;
	/// <summary>
	/// Action key read on release: "ShowAD", "Nothing" and "CloseApp" apply to OK, and "AdsPoint"
	/// applies to GO. For any other value, OK does nothing and GO only closes the box.
	/// </summary>
	public string Go_Type = string.Empty;
	/// <summary>
	/// Set while a button is drawn pressed, so ChkButton repaints only the buttons it highlighted.
	/// </summary>
	private bool obj_GO_sw;
	private bool obj_OK_sw;
	private bool obj_NO_sw;
	/// <summary>
	/// Suffix from SetTextEx that is added to every name match. While it is empty, a button reacts
	/// only if its object already has the bare base name.
	/// </summary>
	private string _name = string.Empty;
	private GameObject Tip;
	private Ani_MessageTip Js_Tip;

	public void Start()
	{
		// Mode 0 swaps in the assigned font. The renderer's shared material is swapped too,
		// because a TextMesh draws with that material, which must be the font's own.
		if (GameData.LanguageMode == 0)
		{
			TM_Text.font = font;
			TM_Text.GetComponent<Renderer>().sharedMaterial = font.material;

			TM_TextGO.font = font;
			TM_TextGO.GetComponent<Renderer>().sharedMaterial = font.material;

			TM_TextNO.font = font;
			TM_TextNO.GetComponent<Renderer>().sharedMaterial = font.material;

			TM_TextOK.font = font;
			TM_TextOK.GetComponent<Renderer>().sharedMaterial = font.material;
		}
	}

	public void SetTM_TextColor(Color color)
	{
		TM_Text.color = color;
	}

	/// <summary>
	/// Fills only the left-aligned text. Empty button labels hide that button; labelled ones are
	/// shown.
	/// </summary>
	public void SetText_Left(string ShowTxt, string Btn_NO, string Btn_GO, string go_Type, string Btn_OK)
	{
		// Clears the centred text and all three labels first, so a hidden button keeps no old
		// label. Here go_Type comes before Btn_OK, unlike in SetText.
		TM_Text.text = string.Empty;
		TM_Text_Left.text = ShowTxt;
		TM_TextGO.text = string.Empty;
		TM_TextNO.text = string.Empty;
		TM_TextOK.text = string.Empty;

		if (Btn_GO != string.Empty)
		{
			TM_TextGO.text = Btn_GO;
			obj_GO.SetActive(true);
		}
		else
		{
			obj_GO.SetActive(false);
		}

		if (Btn_NO != string.Empty)
		{
			TM_TextNO.text = Btn_NO;
			obj_NO.SetActive(true);
		}
		else
		{
			obj_NO.SetActive(false);
		}

		if (Btn_OK != string.Empty)
		{
			TM_TextOK.text = Btn_OK;
			obj_OK.SetActive(true);
		}
		else
		{
			obj_OK.SetActive(false);
		}

		Go_Type = go_Type;
	}

	/// <summary>
	/// Names the close object and buttons with their fixed base plus _nn, so several boxes can tell
	/// their own buttons apart, and a reused box is renamed afresh.
	/// </summary>
	public void SetTextEx(string ShowTxt, string Btn_NO, string Btn_GO, string Btn_OK, string go_Type, string _nn)
	{
		TM_Text.text = ShowTxt;
		TM_Text_Left.text = string.Empty;

		_name = _nn;
		// ChkButtonUp matches "AllMessageCloseBTN" + _name.
		obj_Close.name = "AllMessageCloseBTN" + _nn;
		// Only shown buttons are renamed; a hidden one keeps its previous name.
		if (Btn_GO != string.Empty)
		{
			TM_TextGO.text = Btn_GO;
			obj_GO.name = "AllMessage_GO" + _nn; obj_GO.SetActive(true);
		}
		else
		{
			obj_GO.SetActive(false);
		}

		if (Btn_NO != string.Empty)
		{
			TM_TextNO.text = Btn_NO;
			obj_NO.name = "AllMessage_NO" + _nn; obj_NO.SetActive(true);
		}
		else
		{
			obj_NO.SetActive(false);
		}

		if (Btn_OK != string.Empty)
		{
			TM_TextOK.text = Btn_OK;
			obj_OK.name = "AllMessage_OK" + _nn; obj_OK.SetActive(true);
		}
		else
		{
			obj_OK.SetActive(false);
		}
		Go_Type = go_Type;
	}

	/// <summary>
	/// Same as SetTextEx, but object names and _name stay untouched, so matching goes on with
	/// whatever suffix was set before.
	/// </summary>
	public void SetText(string ShowTxt, string Btn_NO, string Btn_GO, string Btn_OK, string go_Type)
	{
		TM_Text.text = ShowTxt;
		TM_Text_Left.text = string.Empty;

		if (Btn_GO != string.Empty)
		{
			TM_TextGO.text = Btn_GO;
			obj_GO.SetActive(true);
		}
		else
		{
			obj_GO.SetActive(false);
		}

		if (Btn_NO != string.Empty)
		{
			TM_TextNO.text = Btn_NO;
			obj_NO.SetActive(true);
		}
		else
		{
			obj_NO.SetActive(false);
		}

		if (Btn_OK != string.Empty)
		{
			TM_TextOK.text = Btn_OK;
			obj_OK.SetActive(true);
		}
		else
		{
			obj_OK.SetActive(false);
		}
		Go_Type = go_Type;
	}

	public void CloseBox()
	{
		gameObject.SetActive(false);
	}

	public void OnApplicationPause(bool pauseStatus)
	{

	}

	/// <summary>
	/// Prefers a camera on this object and otherwise uses the main camera. Update needs one to cast
	/// its rays.
	/// </summary>
	public Camera FindCamera()
	{
		if (GetComponent<Camera>())
		{
			return GetComponent<Camera>();
		}
		else
		{
			return Camera.main;
		}
	}

	/// <summary>
	/// Name of the last collider hit, shared by the three Chk methods. A missed raycast leaves it
	/// unchanged.
	/// </summary>
	string hitGameObjectName = string.Empty;

	public void ChkButtonDown()
	{
		if (hitGameObjectName == ("AllMessage_OK" + _name))
		{
			obj_OK.GetComponent<Renderer>().material.color = Color.yellow; obj_OK_sw = true;
		}

		if (hitGameObjectName == ("AllMessage_NO" + _name))
		{
			obj_NO.GetComponent<Renderer>().material.color = Color.yellow; obj_NO_sw = true;
		}

		if (hitGameObjectName == ("AllMessage_GO" + _name))
		{
			obj_GO.GetComponent<Renderer>().material.color = Color.yellow; obj_GO_sw = true;
		}
	}

	/// <summary>
	/// Runs while the button is held and un-highlights any pressed button the pointer has slid off.
	/// For example, press OK and drag onto NO: OK turns white, and NO is not highlighted, because
	/// only ChkButtonDown highlights.
	/// </summary>
	public void ChkButton()
	{
		if ((obj_OK_sw) && (hitGameObjectName != ("AllMessage_OK" + _name)))
		{
			obj_OK.GetComponent<Renderer>().material.color = Color.white; obj_OK_sw = false;
		}

		if ((obj_NO_sw) && (hitGameObjectName != ("AllMessage_NO" + _name)))
		{
			obj_NO.GetComponent<Renderer>().material.color = Color.white; obj_NO_sw = false;
		}

		if ((obj_GO_sw) && (hitGameObjectName != ("AllMessage_GO" + _name)))
		{
			obj_GO.GetComponent<Renderer>().material.color = Color.white; obj_GO_sw = false;
		}

	}

	/// <summary>
	/// The action follows where the release lands, not where the press began. Releasing on no
	/// matching button leaves the box open.
	/// </summary>
	public void ChkButtonUp()
	{
		if (hitGameObjectName == ("AllMessage_OK" + _name))
		{
			obj_OK.GetComponent<Renderer>().material.color = Color.white; obj_OK_sw = false;
			switch (Go_Type)
			{
				case "ShowAD":
					// The interstitial is shown only when it is flagged "Yes", and the box closes
					// either way.
					if (AdmobInfo.IsAdInterstitial == "Yes")
					{
						AdmobAd.Instance().ShowInterstitialAd();// 顯示廣告的副程式 不一定要在載入時呼叫//
					}
					CloseBox();
					break;
				case "Nothing":
					CloseBox();
					break;
				// Quits without closing the box.
				case "CloseApp":
					Application.Quit();
					break;
			}
		}

		if (hitGameObjectName == ("AllMessageCloseBTN" + _name))
		{
			CloseBox();
		}

		if (hitGameObjectName == ("AllMessage_NO" + _name))
		{
			obj_NO.GetComponent<Renderer>().material.color = Color.white; obj_NO_sw = false;
			CloseBox();
		}

		if (hitGameObjectName == ("AllMessage_GO" + _name))
		{
			obj_GO.GetComponent<Renderer>().material.color = Color.white; obj_GO_sw = false;
			switch (Go_Type)
			{
				// If no rewarded ad is ready, Ads_Flow goes straight to "ShowAds_OK", which
				// Fun_GameMenu.Update pays out as 3000 credits.
				case "AdsPoint":
					if (GSMain.MyUnityADS.IsReady())
					{
						GSMain.MyUnityADS.ShowRewardedAd();
					}
					else
					{
						UnityAdsInfo.Ads_Flow = "ShowAds_OK";
					}
					break;
			}
			CloseBox();
		}
	}

	/// <summary>
	/// Closing is forced every frame while NeedCloseTipBox stays true.
	/// </summary>
	public void Update()
	{
		if (GameData.NeedCloseTipBox)
		{
			CloseBox();
		}

		// The checks run in this order: held, released, pressed. On a press frame GetMouseButton
		// is also true, so ChkButton runs before ChkButtonDown while no switch is set yet.
		Camera cam = FindCamera(); RaycastHit hit;

		if (Input.GetMouseButton(0))
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 1000))
			{
				hitGameObjectName = hit.collider.gameObject.name;
				ChkButton();
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 1000))
			{
				hitGameObjectName = hit.collider.gameObject.name;
				ChkButtonUp();
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 1000))
			{
				hitGameObjectName = hit.collider.gameObject.name;
				ChkButtonDown();
			}
		}

	}
	public void Main()
	{

	}
}
