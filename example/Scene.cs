// The host's part of the game, which Unity's editor and player would do: the first scene, the
// prefabs that the scripts load by path (built in code, with blank art named by its index), and
// the player's clicks, taps and waiting.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every method works on the one scene in Host.objects; Build must run once first, since the paths
/// and the camera it sets up are what Press, Tap and Show then reach.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Registers every prefab and builds the first scene: a main camera, GSMain with AdmobInfo, and
	/// the loading screen.
	/// </summary>
	public static void Build()
	{
		// Each path maps to a builder that Instantiate calls afresh, so every load gives a new,
		// separately wired copy.
		Resources.Register("Prefabs/Lobby/Loading", Loading);
		Resources.Register("Prefabs/Lobby/GameMenu", GameMenu);
		Resources.Register("Prefabs/S8Fruit_Play", S8Fruit_Play);
		// The English path reuses the same builder, so both language paths give the same screen.
		Resources.Register("Prefabs/S8Fruit_Play_En", S8Fruit_Play);
		Resources.Register("PrivacyUI/PrivacyUI", Privacy);
		// For n from 1 to 10 this registers ten win animations, nine win boxes (n up to 9) and
		// eight lines (n up to 8).
		for (int i = 1; i <= 10; i++)
		{
			// A fresh n for each pass, because the lambdas capture it; capturing the shared loop
			// variable i would give every builder 11.
			int n = i;
			Resources.Register("Prefabs/Ani_0" + n, () => WinAnimation(n));
			if (n <= 9) Resources.Register("Prefabs/WinBox0" + n, () => WinBox(n));
			if (n <= 8) Resources.Register("Prefabs/Line0" + n, () => Line(n));
		}

		new GameObject("Main Camera").AddComponent<Camera>();
		// GSMain is active from the start, so each AddComponent below runs the new component's
		// Awake at once, GSMain's before AdmobInfo exists.
		GameObject main = new GameObject("GSMain");
		main.AddComponent<GSMain>();
		main.AddComponent<AdmobInfo>();
		// Instantiate builds the Loading copy, names it Loading(Clone) and activates it, which
		// runs Ani_Loading's Awake; its Start waits for the first Host.Step.
		UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Lobby/Loading"));
	}

	public static void Wait(float seconds)
	{
		// One step is one frame of Time.deltaTime, 1/60 s: wait 0.5 runs 30 steps, wait 0.02
		// rounds 1.2 to 1, and zero or negative seconds run none.
		for (int i = 0; i < Math.Round(seconds * 60) && !Host.QuitRequested; i++) Host.Step();
	}

	/// <summary>
	/// The active object named name, or null.
	/// </summary>
	public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

	/// <summary>
	/// Clicks the active, interactable button named name, then runs one frame.
	/// </summary>
	public static bool Press(string name)
	{
		// !button is false for a missing or destroyed component, and Click refuses a button that
		// is inactive or not interactable.
		Button button = Find(name)?.GetComponent<Button>();
		if (!button || !button.Click()) return false;
		// The frame lets Update react and applies any Destroy the click asked for.
		Host.Step();
		return true;
	}

	/// <summary>
	/// Presses and releases the pointer over the collider named name: two frames.
	/// </summary>
	public static bool Tap(string name)
	{
		GameObject target = Find(name);
		// Find already drops inactive objects; a target without a Collider could not be hit by
		// Physics.Raycast.
		if (target == null || !target.GetComponent<Collider>()) return false;
		// Camera.ScreenPointToRay keeps this point as the ray's origin, so a raycast here hits the
		// first active collider, in creation order, whose box holds it.
		Input.Press(target.transform.position);
		// Down and up land in separate frames: the first Step sees GetMouseButtonDown, then
		// EndFrame clears it, and the second sees GetMouseButtonUp.
		Host.Step();
		Input.Release(target.transform.position);
		Host.Step();
		return true;
	}

	/// <summary>
	/// What the screen holds: each active text, image and button.
	/// </summary>
	public static string Show()
	{
		string screen = string.Empty;
		// Objects come in creation order, so a screen lists its parts in the order its builder
		// made them.
		foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy))
		{
			if (o.GetComponent<Text>()) screen += o.name + ": " + o.GetComponent<Text>().text.Replace("\n", " ") + "\n";
			if (o.GetComponent<TextMesh>()) screen += o.name + ": " + o.GetComponent<TextMesh>().text.Replace("\n", " ") + "\n";
			Button button = o.GetComponent<Button>();
			// A button's own Image is listed once, as the button, through the else below; a
			// disabled play button prints BTN_Play: button [BTN_Play] (not interactable).
			if (button) screen += o.name + ": button [" + button.image.sprite.name + "]" + (button.interactable ? string.Empty : " (not interactable)") + "\n";
			else if (o.GetComponent<Image>()) screen += o.name + ": [" + o.GetComponent<Image>().sprite.name + "]\n";
		}
		return screen;
	}

	// ---------------- Prefabs -------------------------------------

	static GameObject Loading()
	{
		GameObject root = Root();
		root.AddComponent<Ani_Loading>().TM_Loading = Mesh("TM_Loading", root, "Loading...");
		return root;
	}

	static GameObject GameMenu()
	{
		GameObject root = Root();
		// root is inactive, so Fun_GameMenu's Awake waits until Instantiate activates the copy, by
		// then with every field below set.
		Fun_GameMenu menu = root.AddComponent<Fun_GameMenu>();
		menu.TM_Ver = Mesh("TM_Ver", root, string.Empty);
		menu.M_Tw = Btn("BTN_S8Game", root, menu.BTN_S8Game);
		// Both language buttons share a name and handler; their sprite names let Show tell them
		// apart, and with M_En hidden, press BTN_S8Game reaches M_Tw.
		menu.M_Tw.image.sprite.name = "M_Tw";
		menu.M_En = Btn("BTN_S8Game", root, menu.BTN_S8Game);
		menu.M_En.image.sprite.name = "M_En";
		menu.M_En.gameObject.SetActive(false);
		Btn("BTN_GetPoint", root, menu.BTN_GetPoint);
		Btn("BTN_S8_MJ", root, menu.BTN_S8_MJ);
		Btn("BTN_S8Online", root, menu.BTN_S8Online);
		Btn("BTN_GoCoin5", root, menu.BTN_GoCoin5);
		Btn("BTN_Exit", root, menu.BTN_Exit);
		// Set_UI starts hidden, so its three buttons cannot be pressed until the menu activates
		// it.
		menu.Set_UI = Obj("Set_UI", root, false);
		menu.BtnImage = Art<Sprite>("BtnImage", 4);
		menu.MyBTN_TW = Btn("BTN_Set_TW", menu.Set_UI, menu.BTN_Set_TW);
		// BtnImage holds BtnImage0 to BtnImage3; the two language buttons start on sprites 0 and
		// 2.
		menu.MyBTN_TW.image.sprite = menu.BtnImage[0];
		menu.MyBTN_EN = Btn("BTN_Set_EN", menu.Set_UI, menu.BTN_Set_EN);
		menu.MyBTN_EN.image.sprite = menu.BtnImage[2];
		Btn("BTN_Set_Ok", menu.Set_UI, menu.BTN_Set_Ok);
		menu.Tip = MessageBox(root);
		return root;
	}

	static GameObject S8Fruit_Play()
	{
		GameObject root = Root();
		S8Fruit_Play play = root.AddComponent<S8Fruit_Play>();
		// Ten sprites, Roll_Tx0 to Roll_Tx9, one per symbol index that S8Data draws.
		play.Roll_Tx = Art<Sprite>("Roll_Tx", 10);
		play.MyImg00 = new Image[9];
		play.MyImg01 = new Image[9];
		for (int i = 0; i < 9; i++)
		{
			play.MyImg00[i] = Img("MyImg00_" + i, root);
			play.MyImg01[i] = Img("MyImg01_" + i, root);
		}
		play.TopMenu = Img("TopMenu", root);
		play.MyBet = Enumerable.Range(0, 8).Select(i => Txt("MyBet" + i, root)).ToArray();
		play.Txt_TotalBet = Txt("Txt_TotalBet", root);
		play.Txt_Credit = Txt("Txt_Credit", root);
		play.Txt_WinScore = Txt("Txt_WinScore", root);
		play.Txt_PrixBell = Txt("Txt_PrixBell", root);
		play.Txt_PrixCherry = Txt("Txt_PrixCherry", root);
		play.Txt_FreeTimes = Txt("Txt_FreeTimes", root);
		play.Txt_AdsCnt = Txt("Txt_AdsCnt", root);
		play.MyBTN_Exit = Btn("BTN_GameExit", root, play.BTN_GameExit);
		play.MyBTN_BetOne = Btn("BTN_BetOne", root, play.BTN_BetOne);
		play.MyBTN_BetMax = Btn("BTN_BetMax", root, play.BTN_BetMax);
		play.MyBTN_Auto = Btn("BTN_Auto", root, play.BTN_Auto);
		// As with the language buttons, two objects named BTN_Auto call one handler, and press
		// reaches the first active one.
		play.MyBTN_AutoIng = Btn("BTN_Auto", root, play.BTN_Auto);
		play.MyBTN_AutoIng.gameObject.SetActive(false);
		play.MyBTN_FreeChip = Btn("BTN_FreeChip", root, play.BTN_FreeChip);
		play.MyBTN_Play = Btn("BTN_Play", root, play.BTN_Play);
		play.MyBTN_Stop = Btn("BTN_Stop", root, play.BTN_Stop);
		play.MyBTN_Stop.gameObject.SetActive(false);
		Btn("BTN_Stop01", root, play.BTN_Stop01);
		Btn("BTN_Stop02", root, play.BTN_Stop02);
		Btn("BTN_Stop03", root, play.BTN_Stop03);
		play.MyBTN_Score = Btn("BTN_Score", root, play.BTN_Score);
		play.MyBTN_Big = Btn("BTN_CmpBig", root, play.BTN_CmpBig);
		play.MyBTN_Small = Btn("BTN_CmpSmall", root, play.BTN_CmpSmall);
		play.MyBTN_SoundOff = Btn("BTN_SoundOff", root, play.BTN_SoundOff);
		play.MyBTN_PayTable = Btn("BTN_PayTable", root, play.BTN_PayTable);
		play.MyLight_R = Img("MyLight_R", root);
		play.MyLight_L = Img("MyLight_L", root);
		play.MyPrixBG = Img("MyPrixBG", root);
		play.MyPrix_A = Img("MyPrix_A", root);
		play.MyPrix_B = Img("MyPrix_B", root);
		foreach (Image hidden in new[] { play.MyLight_R, play.MyLight_L, play.MyPrix_A, play.MyPrix_B }) hidden.gameObject.SetActive(false);
		play.Button = new AudioClip { name = "Button" };
		play.RollRuning = new AudioClip { name = "RollRuning" };
		play.RollStop = new AudioClip { name = "RollStop" };
		play.LineWin = new AudioClip { name = "LineWin" };
		play.AddCoin = new AudioClip { name = "AddCoin" };
		play.Win77 = new AudioClip { name = "Win77" };
		play.Win_All = new AudioClip { name = "Win_All" };
		play.Cmp_Win = new AudioClip { name = "Cmp_Win" };
		play.Cmp_Lose = new AudioClip { name = "Cmp_Lose" };
		play.Tip = MessageBox(root);
		return root;
	}

	static GameObject Privacy()
	{
		GameObject root = Root();
		PrivacyUI privacy = root.AddComponent<PrivacyUI>();
		Txt("Txt_Privacy", root).text = "Privacy: this free game shows ads from AdMob and Unity Ads, which may use your device's advertising ID.";
		Btn("BTN_Agree", root, privacy.BTN_Agree);
		return root;
	}

	static GameObject Line(int n)
	{
		GameObject root = Root();
		root.AddComponent<G_SLine>().textures = Art<Texture2D>("Line0" + n + "_", 8);
		return root;
	}

	static GameObject WinAnimation(int n)
	{
		GameObject root = Root();
		Ani_01 ani = root.AddComponent<Ani_01>();
		ani.MyAni = Enumerable.Range(0, 9).Select(i => Obj("MyAni" + i, root, true)).ToArray();
		foreach (GameObject cell in ani.MyAni) cell.AddComponent<Animator>();
		ani.Myanim = new RuntimeAnimatorController { name = "Ani_0" + n };
		return root;
	}

	static GameObject WinBox(int n)
	{
		GameObject root = Root();
		root.AddComponent<Ani_RollBox>();
		// Places box n on a 3 by 3 grid, row by row from the top, with integer division picking
		// the row: n = 1 gives (-1, 1), n = 5 (0, 0), n = 9 (1, -1).
		root.transform.localPosition = new Vector3((n - 1) % 3 - 1, 1 - (n - 1) / 3, 0);
		return root;
	}

	/// <summary>
	/// The message box, inactive: its texts and the four colliders that the pointer presses.
	/// </summary>
	static GameObject MessageBox(GameObject parent)
	{
		GameObject tip = Obj("Tip", parent, false);
		Ani_MessageTip box = tip.AddComponent<Ani_MessageTip>();
		box.font = new Font { name = "Font" };
		box.TM_Text = Mesh("TM_Text", tip, string.Empty);
		box.TM_Text_Left = Mesh("TM_Text_Left", tip, string.Empty);
		// The four keys sit 2 apart on y = -3 in the tip's space; with colliders 1 wide their
		// boxes never overlap each other.
		box.obj_NO = Key("AllMessage_NO", tip, -2);
		box.TM_TextNO = Mesh("TM_TextNO", box.obj_NO, string.Empty);
		box.obj_GO = Key("AllMessage_GO", tip, 0);
		box.TM_TextGO = Mesh("TM_TextGO", box.obj_GO, string.Empty);
		box.obj_OK = Key("AllMessage_OK", tip, 2);
		box.TM_TextOK = Mesh("TM_TextOK", box.obj_OK, string.Empty);
		box.obj_Close = Key("AllMessageCloseBTN", tip, 4);
		return tip;
	}

	// ---------------- Parts ---------------------------------------

	/// <summary>
	/// A prefab's root: inactive while it is wired, with the Renderer that the scripts destroy the
	/// material of.
	/// </summary>
	static GameObject Root()
	{
		GameObject root = new GameObject("Root");
		root.SetActive(false);
		root.AddComponent<Renderer>();
		return root;
	}

	static GameObject Obj(string name, GameObject parent, bool active)
	{
		GameObject o = new GameObject(name);
		// The parent is set before SetActive, so a child of an inactive root stays asleep; the
		// constructor already put the part in Host.objects for Find and Show.
		o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static T[] Art<T>(string name, int count) where T : UnityEngine.Object, new() => Enumerable.Range(0, count).Select(i => new T { name = name + i }).ToArray();

	static TextMesh Mesh(string name, GameObject parent, string text)
	{
		TextMesh mesh = Obj(name, parent, true).AddComponent<TextMesh>();
		mesh.gameObject.AddComponent<Renderer>();
		mesh.text = text;
		return mesh;
	}

	static Text Txt(string name, GameObject parent) => Obj(name, parent, true).AddComponent<Text>();

	static Image Img(string name, GameObject parent)
	{
		Image image = Obj(name, parent, true).AddComponent<Image>();
		// The sprite is a new object named like its owner, so renaming it, as GameMenu does,
		// touches no other image.
		image.sprite = new Sprite { name = name };
		return image;
	}

	static Button Btn(string name, GameObject parent, Action handler)
	{
		Image image = Img(name, parent);
		Button button = image.gameObject.AddComponent<Button>();
		// image is the Image on the same object, which is what Show reads for the button's sprite
		// name.
		button.image = image;
		button.onClick.AddListener(handler);
		return button;
	}

	static GameObject Key(string name, GameObject parent, float x)
	{
		GameObject key = Obj(name, parent, true);
		key.transform.localPosition = new Vector3(x, -3, 0);
		key.AddComponent<Collider>();
		key.AddComponent<Renderer>();
		return key;
	}
}
