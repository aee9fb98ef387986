// One test a job of the game, played through the example's scene as a player would, then the
// rules that the jobs rest on. The scripts share static state, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test rebuilds the scene through Start or Game, then drives it only by pressing buttons,
/// tapping, stepping frames and reading names, sprites and texts back. xUnit makes a new instance
/// for every test, so each test's log starts empty.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Collects all console output once Start redirects it here. Lines searches it for ad, video
	/// and store messages, and its counts add up over the whole test because the log is never
	/// cleared.
	/// </summary>
	StringWriter log = new StringWriter();

	// ---------------- Helpers -------------------------------------

	/// <summary>
	/// Fresh statics, the saved credit if one is given, the first scene, and the menu open.
	/// </summary>
	void Start(int savedCredit = 0)
	{
		// Output must be redirected before the scene is built, or the launch messages that
		// FirstLaunch counts would be missed.
		Console.SetOut(log);
		// Statics keep their values from one test to the next, so every field a test can change is
		// set back here before the scene starts.
		Host.Reset();
		GameData.IsHaveSet = false;
		GameData.LanguageMode = 0;
		GameData.MyCredit = 10000;
		GameData.MyBetMax = 1600;
		GameData.NeedCloseTipBox = false;
		S8Data.Prix_Bell_Cnt = S8Data.Prix_Cherry_Cnt = S8Data.FreeTimes = 0;
		S8Fruit_Play.PlayFlow_A = "Nothing";
		AdmobInfo.IsAdInterstitial = UnityAdsInfo.Ads_Flow = string.Empty;
		// With zero nothing is written, which is the "no saved credit" case of the SavedCredit
		// theory. Any positive value, even 79, is written and left to the game to accept or
		// replace.
		if (savedCredit > 0) PlayerPrefs.SetInt("MyS8_Credit", savedCredit);
		Scene.Build();
		// A tenth of a second of frames lets the launch finish, so the menu is open when Start
		// returns.
		Scene.Wait(0.1f);
	}

	/// <summary>
	/// Chooses the language, agrees to the privacy notice and enters the game.
	/// </summary>
	void Game(int savedCredit = 0, bool english = true)
	{
		Start(savedCredit);
		// The language screen is open on the first visit, so a language must be picked before Ok,
		// the privacy notice and the game button will respond.
		Scene.Press(english ? "BTN_Set_EN" : "BTN_Set_TW");
		Scene.Press("BTN_Set_Ok");
		Scene.Press("BTN_Agree");
		Scene.Press("BTN_S8Game");
		Scene.Wait(0.1f);
	}

	/// <summary>
	/// A spin on the grid that the seed draws, until the win shows.
	/// </summary>
	void Spin(int seed)
	{
		// The seed is set just before the press, so the grid drawn when Play is pressed is the
		// same on every run. With seed 28 it is the watermelon row described in the Rules test.
		UnityEngine.Random.InitState(seed);
		// Press returns false when a press does not go through, as the Bets and Stop tests show.
		// This spin is asserted because a refused Play would leave every later check looking at an
		// old grid.
		Assert.True(Scene.Press("BTN_Play"));
		// This covers the 1.2 plus 4 seconds the Spin test needs for every reel to land on its
		// result.
		Scene.Wait(5.2f);
	}

	/// <summary>
	/// Goes into the game and leaves it again, back to the menu.
	/// </summary>
	void RoundTrip()
	{
		Scene.Press("BTN_S8Game");
		Scene.Wait(0.1f);
		Scene.Press("BTN_GameExit");
		// Four seconds covers the exit: the Leaving test finds the menu back between 3 and 3.6
		// seconds after the exit press.
		Scene.Wait(4);
	}

	/// <summary>
	/// Steps the host at 60 steps a second until the condition holds or the time runs out, so 2
	/// seconds means at most 120 steps. The condition is checked once more at the end, so a match
	/// on the last step still counts.
	/// </summary>
	static bool WaitFor(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Host.Step();
		return done();
	}

	static string Text(string name) => Scene.Find(name).GetComponent<Text>().text;
	static string Mesh(string name) => Scene.Find(name).GetComponent<TextMesh>().text;
	static string SpriteOf(string name) => Scene.Find(name).GetComponent<Image>().sprite.name;
	/// <summary>
	/// Reads the nine cells image+0 to image+8 and keeps what follows the first seven characters of
	/// each sprite name, so "Roll_Tx3" gives "3". Cells run row by row, which is why the Stop test
	/// reads indices 2, 5 and 8 as the third column.
	/// </summary>
	static string Grid(string image) => string.Concat(Enumerable.Range(0, 9).Select(i => SpriteOf(image + i).Substring(7)));
	static int Saved() => PlayerPrefs.GetInt("MyS8_Credit");
	/// <summary>
	/// Matches by prefix, so clones such as "WinBox01(Clone)" are counted too.
	/// </summary>
	static int Count(string prefix) => Host.objects.Count(o => o.name.StartsWith(prefix));
	int Lines(string text) => log.ToString().Split('\n').Count(l => l.Contains(text));

	/// <summary>
	/// Tip is reached through the menu component and switched on by hand, so this works only while
	/// GameMenu(Clone) exists. Later calls reopen the same box.
	/// </summary>
	Ani_MessageTip Box()
	{
		GameObject tip = Scene.Find("GameMenu(Clone)").GetComponent<Fun_GameMenu>().Tip;
		tip.SetActive(true);
		return tip.GetComponent<Ani_MessageTip>();
	}

	// ---------------- Jobs ----------------------------------------

	[Fact]
	public void FirstLaunch_ShowsTheLoadedInterstitial_OpensTheMenu_AndLoadsTheNext()
	{
		Start();
		Assert.Equal(1, Lines("interstitial shown"));
		// Two loads against one show: an ad is loaded before the one that is shown, and another
		// afterwards, as the test name says.
		Assert.Equal(2, Lines("interstitial loaded"));
		Assert.Equal("Yes", AdmobInfo.IsAdInterstitial);
		Assert.Null(Scene.Find("Loading(Clone)"));
		Assert.Equal("V1.00.b1", Mesh("TM_Ver"));
	}

	/// <summary>
	/// The threshold sits between 79 and 80. A value below 80 is replaced by 10000 and saved, and
	/// 80 itself is kept as it is.
	/// </summary>
	[Theory]
	[InlineData(0, 10000)]
	[InlineData(79, 10000)]
	[InlineData(80, 80)]
	public void SavedCredit_UnderEightyOrNoneBecomesTenThousand_AndIsSaved(int saved, int credit)
	{
		Game(saved);
		Assert.Equal(credit.ToString(), Text("Txt_Credit"));
		Assert.Equal(credit, Saved());
	}

	[Fact]
	public void Language_IsChosenOnTheFirstVisit_AndEnglishKeepsItsMenuButtonsLater()
	{
		Start();
		// Pressing Ok before choosing still goes through, but the language screen stays open.
		Assert.True(Scene.Press("BTN_Set_Ok"));
		Assert.NotNull(Scene.Find("Set_UI"));
		Scene.Press("BTN_Set_TW");
		// Each choice changes the sprites of both language buttons, so this pair tells which of
		// the two is chosen.
		Assert.Equal("BtnImage1 BtnImage2", SpriteOf("BTN_Set_TW") + " " + SpriteOf("BTN_Set_EN"));
		Scene.Press("BTN_Set_EN");
		Assert.Equal("BtnImage0 BtnImage3", SpriteOf("BTN_Set_TW") + " " + SpriteOf("BTN_Set_EN"));
		Scene.Press("BTN_Set_Ok");
		Assert.Null(Scene.Find("Set_UI"));
		Assert.Equal("M_En", SpriteOf("BTN_S8Game"));
		// Going in and out of the game must not bring the language screen back or lose the English
		// game button.
		RoundTrip();
		Assert.Null(Scene.Find("Set_UI"));
		Assert.Equal("M_En", SpriteOf("BTN_S8Game"));
	}

	[Fact]
	public void PrivacyNotice_HidesTheBannerUntilAgreed_AndDoesNotComeBack()
	{
		Start();
		Assert.False(AdmobAd.Instance().BannerShown);
		Assert.True(Scene.Press("BTN_Agree"));
		Assert.Null(Scene.Find("PrivacyUI(Clone)"));
		Assert.True(AdmobAd.Instance().BannerShown);
		Assert.Equal(1, PlayerPrefs.GetInt("PrivacyOK"));
		RoundTrip();
		Assert.Null(Scene.Find("PrivacyUI(Clone)"));
		Assert.True(AdmobAd.Instance().BannerShown);
	}

	[Fact]
	public void FreeChips_FromTheMenuAndTheGame_PlayAVideoAndAddThreeThousand()
	{
		Start();
		Scene.Press("BTN_GetPoint");
		// No language was chosen, so the box shows the text of language mode 0, which Start sets,
		// and not English.
		Assert.Equal("是", Mesh("TM_TextGO"));
		Assert.True(Scene.Tap("AllMessage_GO"));
		Scene.Wait(0.1f);
		Assert.Equal(1, Lines("video played"));
		// 10000 credit plus the 3000 from the video gives 13000, and that total is saved at once.
		Assert.Equal("補點成功!\n\n+ 3000 點\n\n現有：13000", Mesh("TM_Text"));
		Assert.Equal(13000, Saved());
		Scene.Press("BTN_S8Game");
		Scene.Wait(0.1f);
		Scene.Press("BTN_FreeChip");
		Scene.Tap("AllMessage_GO");
		Scene.Wait(0.1f);
		// Claiming again inside the game adds another 3000: 13000 + 3000 = 16000.
		Assert.Equal("16000", Text("Txt_Credit"));
		Assert.Equal(16000, Saved());
	}

	[Fact]
	public void OtherApps_OpenTheirStorePages_AndExitQuits()
	{
		Start();
		Scene.Press("BTN_S8_MJ");
		Scene.Press("BTN_S8Online");
		Scene.Press("BTN_GoCoin5");
		Assert.Equal(3, Lines("Open URL: https://play.google.com/store/apps/details?id="));
		Scene.Press("BTN_Exit");
		Assert.True(Host.QuitRequested);
	}

	[Theory]
	[InlineData(10000, false, "S8Fruit_Play(Clone)", "30000", "1600")]
	[InlineData(600000, true, "S8Fruit_Play_En(Clone)", "100000", "4000")]
	[InlineData(2000000, true, "S8Fruit_Play_En(Clone)", "300000", "7200")]
	public void EnteringTheGame_InTheChosenLanguage_ShowsCreditBetsAndTheTiersJackpots(int credit, bool english, string game, string bell, string betMax)
	{
		Game(credit, english);
		Assert.NotNull(Scene.Find(game));
		Assert.Null(Scene.Find("GameMenu(Clone)"));
		Assert.Equal(credit.ToString(), Text("Txt_Credit"));
		// The total bet starts at 80 in every tier, while the jackpot shown and the bet maximum
		// depend on the credit.
		Assert.Equal("80", Text("Txt_TotalBet"));
		Assert.Equal("0/3 = " + bell, Text("Txt_PrixBell"));
		Scene.Press("BTN_BetMax");
		Assert.Equal(betMax, Text("Txt_TotalBet"));
	}

	[Fact]
	public void Bets_RiseByOnePerLine_GoBackToOneAtTheMax_AndAreRefusedWhileRolling()
	{
		Game();
		Scene.Press("BTN_BetOne");
		// One more step on each of the eight lines adds 80: the total goes from 80 to 160 and each
		// line bet goes from 1 to 2.
		Assert.Equal("160 2", Text("Txt_TotalBet") + " " + Text("MyBet0"));
		Scene.Press("BTN_BetMax");
		Assert.Equal("1600 20", Text("Txt_TotalBet") + " " + Text("MyBet7"));
		Scene.Press("BTN_BetOne");
		// At the maximum of 20 per line, BetOne starts over at one per line, which is a total of
		// 80.
		Assert.Equal("80 1", Text("Txt_TotalBet") + " " + Text("MyBet0"));
		Scene.Press("BTN_Play");
		// The bet cannot change while the reels roll.
		Assert.False(Scene.Press("BTN_BetMax"));
		Assert.Equal("80", Text("Txt_TotalBet"));
	}

	[Fact]
	public void Spin_TakesTheBet_AndTheReelsLandLeftToRightOnTheResult()
	{
		Game();
		UnityEngine.Random.InitState(28);
		Scene.Press("BTN_Play");
		// The bet is taken from credit and saved the moment Play is pressed, before any reel
		// lands: 10000 − 80 = 9920.
		Assert.Equal("9920", Text("Txt_Credit"));
		Assert.Equal(9920, Saved());
		Scene.Wait(1.2f);
		// Both boards show the same reels: the first column has landed after 1.2 seconds and the
		// Stop button is still up.
		Assert.Equal("Roll_Tx3 Roll_Tx3", SpriteOf("MyImg00_0") + " " + SpriteOf("MyImg01_0"));
		Assert.NotNull(Scene.Find("BTN_Stop"));
		Scene.Wait(4);
		Assert.Equal("303580444", Grid("MyImg00_"));
		Assert.Equal("303580444", Grid("MyImg01_"));
	}

	[Fact]
	public void Stop_LandsAColumnOrEveryReelAtOnce()
	{
		Game();
		UnityEngine.Random.InitState(28);
		Scene.Press("BTN_Play");
		// Stop03 lands only the third column.
		Scene.Press("BTN_Stop03");
		Scene.Wait(0.3f);
		string upper = Grid("MyImg00_"), lower = Grid("MyImg01_");
		Assert.Equal("304", string.Concat(upper[2], upper[5], upper[8]));
		Assert.Equal("304", string.Concat(lower[2], lower[5], lower[8]));
		Assert.True(Scene.Press("BTN_Stop"));
		Scene.Wait(0.3f);
		Assert.Equal("303580444", Grid("MyImg00_"));
		Assert.Equal("303580444", Grid("MyImg01_"));
		// Once every reel has landed, the Stop button no longer takes presses.
		Assert.False(Scene.Press("BTN_Stop"));
	}

	[Fact]
	public void WinEffects_ShowForTheResult_AndAreClearedAtTheNextSpinAndOnLeaving()
	{
		Game();
		Spin(28);
		// In the Rules test the same row pays 400 at a line bet of 2. Here the line bet is 1, so
		// the row pays 200.
		Assert.Equal("200", Text("Txt_WinScore"));
		Assert.NotNull(Scene.Find("Line03(Clone)"));
		Assert.NotNull(Scene.Find("MyLight_R"));
		Assert.True(Scene.Find("BTN_Score").GetComponent<Button>().interactable);
		Scene.Press("BTN_Score");
		// Banking has to finish and Play has to return before the next spin can start.
		Assert.True(WaitFor(() => Scene.Find("BTN_Play") != null, 5));
		Spin(6);
		Assert.Null(Scene.Find("Line03(Clone)"));
		// Seed 6 draws five sevens, so five win boxes appear, and the effect of the previous line
		// is gone.
		Assert.Equal(5, Count("WinBox"));
		Assert.Equal("Win77", Scene.Find("S8Fruit_Play_En(Clone)").GetComponent<AudioSource>().clip.name);
		Scene.Press("BTN_GameExit");
		Assert.Equal(0, Count("WinBox"));
	}

	[Fact]
	public void BankingAWin_MovesItIntoCreditStepByStep_AndSavesAtTheEnd()
	{
		Game();
		Spin(28);
		Scene.Press("BTN_Score");
		// Once banking has started, Big and Small no longer take presses.
		Assert.False(Scene.Press("BTN_CmpBig"));
		// Credit moves up in steps but is saved only at the end: after one step of 11 the credit
		// shows 9931, while the saved value is still 9920.
		Assert.True(WaitFor(() => Text("Txt_WinScore") == "189", 2));
		Assert.Equal("9931", Text("Txt_Credit"));
		Assert.Equal(9920, Saved());
		Assert.True(WaitFor(() => Text("Txt_WinScore") == "0", 5));
		// 9920 + 200 = 10120, and that total is saved once the win reaches zero.
		Assert.Equal("10120", Text("Txt_Credit"));
		Assert.Equal(10120, Saved());
	}

	[Fact]
	public void BigAndSmall_DoubleTheWinOrLoseIt()
	{
		Game();
		Spin(28);
		UnityEngine.Random.InitState(0);
		Scene.Press("BTN_CmpBig");
		// Each guess is seeded separately: seed 0 wins on Big and seed 1 wins on Small, doubling
		// the win from 200 to 400 and then to 800.
		Assert.Equal("400", Text("Txt_WinScore"));
		UnityEngine.Random.InitState(1);
		Scene.Press("BTN_CmpSmall");
		Assert.Equal("800", Text("Txt_WinScore"));
		UnityEngine.Random.InitState(0);
		Scene.Press("BTN_CmpSmall");
		// Seed 0 loses on Small and the whole win is gone. After that the guesses are refused, and
		// the credit stays at 9920 because nothing was banked.
		Assert.Equal("0", Text("Txt_WinScore"));
		Assert.False(Scene.Press("BTN_CmpBig"));
		Assert.True(WaitFor(() => Scene.Find("BTN_Play") != null, 2));
		Assert.Equal("9920", Text("Txt_Credit"));
	}

	[Fact]
	public void AutoPlay_SpinsAndBanksWins_UntilTheCreditRunsOut()
	{
		// A credit of 80 is exactly one minimum bet, so the first automatic spin leaves 0 before
		// its 200 win is banked.
		Game(80);
		UnityEngine.Random.InitState(28);
		Scene.Press("BTN_Auto");
		Assert.False(Scene.Find("BTN_BetMax").GetComponent<Button>().interactable);
		Assert.True(WaitFor(() => Text("Txt_Credit") == "200", 10));
		Assert.False(Scene.Find("BTN_CmpBig").GetComponent<Button>().interactable);
		UnityEngine.Random.InitState(0); // three spins that lose
		Assert.True(WaitFor(() => Scene.Find("Tip") != null, 30));
		// Auto play stops with 40 left, which is below the 80 that one spin costs, and shows an
		// English tip because Game chose English.
		Assert.Equal("40", Text("Txt_Credit"));
		Assert.Equal("Yes", Mesh("TM_TextGO"));
		Assert.True(Scene.Find("BTN_BetMax").GetComponent<Button>().interactable);
		Scene.Wait(1);
		Assert.NotNull(Scene.Find("BTN_Play"));
	}

	/// <summary>
	/// Each row gives the tier's jackpot for its bet and the size of the first banking step. For
	/// example, 10000 credit at the maximum bet of 1600 wins 33000, and the first step leaves 33000
	/// − 1111 = 31889 on the win display.
	/// </summary>
	[Theory]
	[InlineData(10000, true, 33000, 1111)]
	[InlineData(600000, false, 2200, 111)]
	[InlineData(2000000, true, 330000, 11111)]
	public void Jackpots_PayTheTiersPrizeForTheBet_ThenResetTheCounters_AndCherryGivesFiveFreeSpins(int credit, bool betMax, int prize, int firstStep)
	{
		Game(credit);
		if (betMax) Scene.Press("BTN_BetMax");
		int bet = int.Parse(Text("Txt_TotalBet"));
		// The counters are preset so that the seed-0 draw, which wins nothing in the Rules test,
		// still pays both jackpots. The bell counter stays at 3 until banking ends.
		S8Data.Prix_Bell_Cnt = 3;
		S8Data.Prix_Cherry_Cnt = 7;
		Spin(0);
		Assert.True(WaitFor(() => Text("Txt_WinScore") == prize.ToString(), 2));
		Assert.NotNull(Scene.Find("MyPrix_A"));
		Assert.NotNull(Scene.Find("MyPrix_B"));
		Assert.True(WaitFor(() => Text("Txt_WinScore") != prize.ToString(), 2));
		Assert.Equal((prize - firstStep).ToString(), Text("Txt_WinScore"));
		Assert.Equal(3, S8Data.Prix_Bell_Cnt);
		Assert.True(WaitFor(() => Scene.Find("BTN_Play") != null, 20));
		// For the first row the saved credit is 10000 − 1600 + 33000 = 41400.
		Assert.Equal(credit - bet + prize, Saved());
		Assert.StartsWith("0/3 = ", Text("Txt_PrixBell"));
		Assert.Null(Scene.Find("MyPrix_A"));
		Scene.Press("BTN_Play");
		Assert.Equal((credit - bet + prize).ToString(), Text("Txt_Credit"));
		// The next spin takes no bet, so the credit stays the same, and "Free x4" shows the five
		// free spins minus the one just used.
		Assert.Equal("Free x4", Text("Txt_FreeTimes"));
	}

	[Fact]
	public void SoundOff_MutesAndPayTable_SlidesTheMenu()
	{
		Game();
		Scene.Press("BTN_SoundOff");
		Assert.Equal(0, Scene.Find("S8Fruit_Play_En(Clone)").GetComponent<AudioSource>().volume);
		// The mute button's alpha is 1 while the sound is off.
		Assert.Equal(1, Scene.Find("BTN_SoundOff").GetComponent<Image>().color.a);
		Scene.Press("BTN_SoundOff");
		Assert.Equal(1, Scene.Find("S8Fruit_Play_En(Clone)").GetComponent<AudioSource>().volume);
		Scene.Press("BTN_PayTable");
		Scene.Wait(1);
		Assert.Null(Scene.Find("MyPrixBG"));
		// After one second the menu has moved to −419, and 17 seconds later it is at 520. A second
		// press brings back MyPrixBG and sets the menu to −480 at once.
		Assert.Equal(-419, Scene.Find("TopMenu").transform.localPosition.y);
		Scene.Wait(17);
		Assert.Equal(520, Scene.Find("TopMenu").transform.localPosition.y);
		Scene.Press("BTN_PayTable");
		Assert.NotNull(Scene.Find("MyPrixBG"));
		Assert.Equal(-480, Scene.Find("TopMenu").transform.localPosition.y);
	}

	[Fact]
	public void LeavingTheGame_GoesBackThroughTheBlinkingLoadingScreenToTheMenu()
	{
		Game();
		Spin(28);
		Scene.Press("BTN_GameExit");
		Assert.Null(Scene.Find("S8Fruit_Play_En(Clone)"));
		Assert.Null(Scene.Find("Line03(Clone)"));
		Renderer loading = Scene.Find("TM_Loading").GetComponent<Renderer>();
		int blinks = 0;
		// Sixty steps make one second, and the loading text must change visibility three times in
		// that second.
		for (int i = 0; i < 60; i++)
		{
			bool shown = loading.enabled;
			Host.Step();
			if (shown != loading.enabled) blinks++;
		}
		Assert.Equal(3, blinks);
		Scene.Wait(2);
		// The menu is still missing three seconds after the exit but is there 0.6 seconds later.
		Assert.Null(Scene.Find("GameMenu(Clone)"));
		Scene.Wait(0.6f);
		Assert.NotNull(Scene.Find("GameMenu(Clone)"));
		Assert.Null(Scene.Find("Loading(Clone)"));
	}

	/// <summary>
	/// ShowAD closes the box and shows a second interstitial after the one shown at launch, and
	/// Nothing only closes it. CloseApp asks the host to quit, while CloseApp and any other type
	/// leave the box open.
	/// </summary>
	[Theory]
	[InlineData("ShowAD", false, true)]
	[InlineData("Nothing", false, false)]
	[InlineData("CloseApp", true, false)]
	[InlineData("Other", true, false)]
	public void MessageBoxOk_DoesWhatItsTypeSays(string goType, bool staysOpen, bool showsAd)
	{
		Start();
		Box().SetText("Message", string.Empty, string.Empty, "OK", goType);
		Scene.Tap("AllMessage_OK");
		Assert.Equal(staysOpen, Scene.Find("Tip") != null);
		Assert.Equal(showsAd ? 2 : 1, Lines("interstitial shown"));
		Assert.Equal(goType == "CloseApp", Host.QuitRequested);
	}

	// ---------------- Rules ---------------------------------------

	[Fact]
	public void S8Data_PaysLinesAnySevenAndBothFullBoards_AndClearsTheLastSpin()
	{
		// Two on each of eight lines, the same line bet that pays 400 on the seed-28 row. Every
		// any-seven and full-board payout below is a multiple of 160.
		int[] bets = { 2, 2, 2, 2, 2, 2, 2, 2 };
		void Draw(int seed)
		{
			UnityEngine.Random.InitState(seed);
			S8Data.Get_Roll_Fin(10, 160, bets);
		}
		// The counters start from zero so that the bell and cherry counts at the end come only
		// from these draws.
		S8Data.Prix_Bell_Cnt = S8Data.Prix_Cherry_Cnt = 0;

		Draw(28); // 3 0 3 / 5 8 0 / 4 4 4: the bottom row of watermelons
		// LineWin holds ten slots and Roll_WinAny7 holds nine, one for each cell. Slot 9 of
		// LineWin and LineWinType is where the full-board result is kept.
		Assert.Equal(new[] { 0, 0, 400, 0, 0, 0, 0, 0, 0, 0 }, S8Data.LineWin);
		Assert.Equal(4, S8Data.LineWinType[2]);
		Assert.Equal(400, S8Data.WinScore);

		Draw(6); // 8 5 9 / 8 9 8 / 5 4 7: five sevens
		Assert.Equal(new[] { 1, 0, 1, 1, 1, 1, 0, 0, 0 }, S8Data.Roll_WinAny7);
		Assert.Equal(5 * 160, S8Data.WinScore);
		Assert.Equal(1, S8Data.WinBlueBoxClear);

		Draw(17727897); // nine blue sevens: eight lines, any seven and the full board
		Assert.Equal(8, S8Data.LineWinType[9]);
		Assert.Equal(100 * 160, S8Data.LineWin[9]);
		// Eight lines at 2000 each, 9 sevens at 160 each and the full board at 100 × 160 add up to
		// 16000 + 1440 + 16000 = 33440.
		Assert.Equal(8 * 2000 + 9 * 160 + 100 * 160, S8Data.WinScore);

		Draw(458935); // sevens of both colours
		// A board of sevens in both colours gets its own type, 10 instead of 8, but pays the same
		// 100 × 160.
		Assert.Equal(10, S8Data.LineWinType[9]);
		Assert.Equal(100 * 160, S8Data.LineWin[9]);

		Draw(0); // no win: everything of the last spin is cleared
		Assert.All(S8Data.LineWin.Concat(S8Data.LineWinType).Concat(S8Data.Roll_WinAny7), v => Assert.Equal(0, v));
		Assert.Equal(0, S8Data.WinScore);

		Draw(200); // a line of bells
		// The bell counter goes up by one for each spin that has any bell line, not by one for
		// each line.
		Draw(2446); // two lines of bells count once
		Draw(35); // a line of cherries
		Assert.Equal(2, S8Data.Prix_Bell_Cnt);
		Assert.Equal(1, S8Data.Prix_Cherry_Cnt);
	}

	[Fact]
	public void FullBoardEffects_AnimationOrNineBoxes_GoAtTheNextSpin()
	{
		Game();
		Spin(17727897);
		Assert.NotNull(Scene.Find("Ani_09(Clone)"));
		UnityEngine.Random.InitState(0);
		// Seed 0 loses on Small, as in the BigAndSmall test, so the win is gone quickly and Play
		// comes back.
		Scene.Press("BTN_CmpSmall");
		Assert.True(WaitFor(() => Scene.Find("BTN_Play") != null, 2));
		Spin(458935);
		Assert.Null(Scene.Find("Ani_09(Clone)"));
		Assert.Equal(18, Count("WinBox"));
		// Win boxes are placed under the game object, so they are removed along with it.
		Assert.Equal(Scene.Find("S8Fruit_Play_En(Clone)").transform, Scene.Find("WinBox01(Clone)").transform.parent);
	}

	[Fact]
	public void MessageBox_PressMovedOffAndReleasedElsewhere_DoesNothing()
	{
		Start();
		Box().SetText("Message", "No", string.Empty, "OK", "Nothing");
		Renderer ok = Scene.Find("AllMessage_OK").GetComponent<Renderer>();
		Input.Press(Scene.Find("AllMessage_OK").transform.position);
		Host.Step();
		// Holding the pointer on a button turns it yellow, and moving off it turns it white again.
		Assert.Equal(Color.yellow, ok.material.color);
		Input.mousePosition = Scene.Find("AllMessage_NO").transform.position;
		Host.Step();
		Assert.Equal(Color.white, ok.material.color);
		// Releasing the pointer away from both buttons leaves the box open.
		Input.Release(new Vector3(50, 50, 0));
		Host.Step();
		Assert.NotNull(Scene.Find("Tip"));
	}

	[Fact]
	public void MessageBox_NoAndCloseAndNeedCloseTipBox_CloseIt()
	{
		Start();
		Box().SetText("Message", "No", "Yes", string.Empty, "AdsPoint");
		Scene.Tap("AllMessage_NO");
		Assert.Null(Scene.Find("Tip"));
		Box();
		Scene.Tap("AllMessageCloseBTN");
		Assert.Null(Scene.Find("Tip"));
		Box();
		GameData.NeedCloseTipBox = true;
		Host.Step();
		Assert.Null(Scene.Find("Tip"));
		// None of the three ways to close the box pays the 3000 that an AdsPoint box gives through
		// its GO button.
		Assert.Equal(10000, Saved());
	}

	[Fact]
	public void MessageBox_SetTextLeftShowsLabelledButtons_AndSetTextExRenamesAReusedBox()
	{
		Start();
		Ani_MessageTip box = Box();
		box.SetText("a", string.Empty, string.Empty, "OK", "Nothing");
		// In SetText_Left the box type comes in the fourth argument, and the text goes to
		// TM_Text_Left.
		box.SetText_Left("b", "No", "Yes", "AdsPoint", string.Empty);
		box.SetTM_TextColor(Color.gray);
		Assert.Equal("b", Mesh("TM_Text_Left"));
		Assert.Equal(Color.gray, Scene.Find("TM_Text").GetComponent<TextMesh>().color);
		Assert.True(Scene.Tap("AllMessage_GO"));
		Scene.Wait(0.1f);
		// GO on this AdsPoint box pays the 3000: 10000 + 3000 = 13000.
		Assert.Equal(13000, Saved());

		box = Box();
		box.SetTextEx("c", string.Empty, string.Empty, "OK", "Nothing", "_x");
		// Calling SetTextEx twice with the same suffix still leaves the OK button named
		// "AllMessage_OK_x", and its type, Nothing, closes the box.
		box.SetTextEx("d", string.Empty, string.Empty, "OK", "Nothing", "_x");
		Assert.True(Scene.Tap("AllMessage_OK_x"));
		Assert.Null(Scene.Find("Tip"));
	}
}
