/*
 * Runs a nine-reel fruit slot machine with eight bet lines. Update drives it once per frame as a
 * state machine keyed on the static string PlayFlow_A. A spin goes Wait_Play, Roll_Start, then
 * Roll_RunIng or Roll_Stop, then Show_Win. From there it goes to the Big/Small gamble in
 * Cmp_Big_Small or straight to ck_BTN, which checks the bell and cherry jackpots before returning
 * to Wait_Play. S8Data supplies the final symbols, line wins and win score; this class animates
 * the reels and banks wins into GameData.MyCredit a chunk per frame, saving them to PlayerPrefs.
 * Button handlers only set fields and the state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

[System.Serializable]
public class S8Fruit_Play : MonoBehaviour
{
    /// <summary>
    /// Symbol sprites picked by index; Random.Range(0, 10) and S8Data.Roll_Fin both index it, so it
    /// needs at least ten entries.
    /// </summary>
    public Sprite[] Roll_Tx;
    public Sprite[] RollBG_Tx;
    /// <summary>
    /// The reel arrays are indexed 0 to 8, one entry per reel; MyImg00 is the image that slides
    /// down each step and MyImg01 keeps the symbol it showed before.
    /// </summary>
    public GameObject[] MyRoll;
    public Image[] MyImg00;
    public Image[] MyImg01;
    public Image[] MyImgBG;
    public Image   TopMenu;
    /// <summary>
    /// One label per bet line, indexes 0 to 7, matching S8Bet.
    /// </summary>
    public Text[] MyBet;
    public Text Txt_TotalBet;
    public Text Txt_Credit;
    public Text Txt_WinScore;
    public Text Txt_PrixBell;
    public Text Txt_PrixCherry;
    public Text Txt_FreeTimes;
    public Text Txt_AdsCnt;
    public Button MyBTN_Exit;
    public Button MyBTN_BetOne;
    public Button MyBTN_BetMax;
    public Button MyBTN_Auto;
    public Button MyBTN_AutoIng;
    public Button MyBTN_FreeChip;
    public Button MyBTN_Play;
    public Button MyBTN_Stop;
    public Button MyBTN_Score;
    public Button MyBTN_Big;
    public Button MyBTN_Small;
    public Image MyLight_R;
    public Image MyLight_L;
    public Button MyBTN_SoundOff;
    public Button MyBTN_PayTable;
    public Image  MyPrixBG;
    public Image MyPrix_A;
    public Image MyPrix_B;
    private bool IsShowPayTable = false;

    // 遊戲資料
    private int[] S8Bet = new int[8];
    /// <summary>
    /// TotalBet is always rebuilt as the sum of the eight S8Bet line counts times OneBet, so with
    /// every line at 1 it is 8 * 1 * 10 = 80.
    /// </summary>
    private int TotalBet;
    private int OneBet = 10;

    int Move_y = 14;
    /// <summary>
    /// When set, Wait_Play starts a spin by itself after 0.5 s and Cmp_Big_Small banks the win
    /// without a gamble.
    /// </summary>
    private Boolean IsAutoPlay;

    /// <summary>
    /// Per reel: 0 while spinning random symbols, 1 after the first step showing the final symbol,
    /// 2 when stopped; Run_Roll and Run_Roll_ToStop stop moving a reel once it is 2.
    /// </summary>
    private int[] IsCanRun = new int[9];
    /// <summary>
    /// Win still to be moved into the credit; AddScore counts it down to zero, and the gamble
    /// buttons double or clear it together with S8Data.WinScore.
    /// </summary>
    private int NeedAddScore;
    /// <summary>
    /// Three separate sources let the looping reel sound, effect clips and stop clicks play at
    /// once, since assigning a new clip to one source and playing it cuts off what it was playing.
    /// </summary>
    private AudioSource Roll_Audio;
    private AudioSource Sound_Audio;
    private AudioSource Sound_Audio1;
    public AudioClip Button;
    public AudioClip RollRuning;
    public AudioClip RollStop;
    public AudioClip LineWin;
    public AudioClip AddCoin;
    public AudioClip Win77;
    public AudioClip Win_All;
    public AudioClip Cmp_Win;
    public AudioClip Cmp_Lose;
    public GameObject Tip;
    public Ani_MessageTip Js_Tip;

    // 免費籌碼廣告 倒數次數 ...
    public int Ads_cnt;
    /// <summary>
    /// Ads_cnt is reset to this count in Awake.
    /// </summary>
    public int Ads_NeedCnt = 50;
    public int Ads_mode = 0;

    /// <summary>
    /// Static, so the state outlives this object; Start sets it to Init again each time the scene
    /// object starts.
    /// </summary>
    [System.NonSerialized]
    public static string PlayFlow_A = "Nothing";

    /// <summary>
    /// Random steps each reel spins before it lands, growing by 4 per reel so reels stop in index
    /// order. Reel 0 runs 6 random steps plus 2 landing steps, 8 steps of 7 frames = 56 frames;
    /// reel 8 runs 40 steps = 280 frames.
    /// </summary>
    int[] StopCount = new int[9] { 6, 10, 14, 18, 22, 26, 30, 34, 38 };
    /// <summary>
    /// Random steps done so far per reel; the BTN_Stop0x handlers jump it to StopCount to skip the
    /// rest.
    /// </summary>
    int[] Roll_RunTimes = new int[9];

    /// <summary>
    /// Time.time when the current wait began, set by DelayTime_Zero.
    /// </summary>
    float NowTimer;

    public virtual void Awake()
    {
        // Linear rolloff is set on each source added here.
        Roll_Audio  = gameObject.AddComponent<AudioSource>();
        Roll_Audio.rolloffMode = AudioRolloffMode.Linear;

        Sound_Audio = gameObject.AddComponent<AudioSource>();
        Sound_Audio.rolloffMode = AudioRolloffMode.Linear;

        Sound_Audio1 = gameObject.AddComponent<AudioSource>();
        Sound_Audio1.rolloffMode = AudioRolloffMode.Linear;

        // The gamble and score buttons stay disabled until Show_Win finds a positive win.
        MyBTN_Big.interactable   = false;
        MyBTN_Small.interactable = false;
        MyBTN_Score.interactable = false;

        GameData.InitAdMobEx (0, 0);
        S8Data.Load_GameData();

        // The two checks run in order, so a credit above 1000000 passes both and keeps the second,
        // larger values; with 500000 or less the values from GameData and S8Data are left
        // unchanged.
        if (GameData.MyCredit > 500000) {  // 50 萬籌碼
            GameData.MyBetMax     =  4000;
            S8Data.Prix_Bell_Add  =  100000;
            S8Data.Prix_Cherry_Add = 10000;
        }
        if (GameData.MyCredit > 1000000) {  // 100 萬籌碼
            GameData.MyBetMax     =  7200;
            S8Data.Prix_Bell_Add  =  300000;
            S8Data.Prix_Cherry_Add = 30000;
        }

        // The labels show progress toward the jackpots: 3 bells and 7 cherries, the cherry prize
        // also giving five free spins.
        Txt_PrixBell.text   = S8Data.Prix_Bell_Cnt.ToString() + "/3 = "   + S8Data.Prix_Bell_Add.ToString();
        Txt_PrixCherry.text = S8Data.Prix_Cherry_Cnt.ToString() + "/7 = " + S8Data.Prix_Cherry_Add.ToString() + "\n      Free x5";
        Txt_FreeTimes.text  = "";
        Ads_cnt = Ads_NeedCnt;
        Txt_AdsCnt.text     = "廣告倒數: " + Ads_cnt.ToString();

        Txt_AdsCnt.text     = "";
    } // Awake...

    //----------只在遊戲開始時，執行一次 ----------------------
    public virtual void Start()
    {
        // ChangePlayFlow("Init") lets the first Update move straight to Wait_Play.
        S8Data.MainUI = gameObject;
        ChangePlayFlow("Init");
        int rid;
       
        for (rid = 0; rid < 9; ++rid)
        {
            // Each reel starts with two random symbols from indexes 0 to 9.
            MyImg00[rid].sprite = Roll_Tx[UnityEngine.Random.Range(0, 10)];
            MyImg01[rid].sprite = Roll_Tx[UnityEngine.Random.Range(0, 10)];
        }

        TotalBet = 0;
        // Every line starts at a bet of 1, so TotalBet starts at 80.
        for (rid = 0; rid < 8; ++rid) {
            S8Bet[rid] = 1;
            MyBet[rid].text = S8Bet[rid].ToString();
            TotalBet += S8Bet[rid] * OneBet;
        }
        Txt_TotalBet.text = TotalBet.ToString();
        // Move_y counts frames inside one symbol step: Run_Roll moves each reel 16 units per
        // frame and swaps symbols when it reaches 0, then reloads 7, so a step covers 7 frames,
        // 112 units, the same as PosY_Up.
        Move_y = 7;
        Txt_Credit.text = GameData.MyCredit.ToString();
    } // Start ....
 
    //-------- 每 Frame 照三餐 ， function In Update  --------
    public virtual void Update()
    {
        // Each state does its work in one frame or waits across frames until its condition holds;
        // button handlers change PlayFlow_A between frames.
        switch (PlayFlow_A)
        {
            case "Init":
                ChangePlayFlow("Wait_Play");
                break;

            case "Wait_Play":
                if (IsAutoPlay) {
                    if (DelayTime_Chk(0.5f)) {
                        GoPlay();
                    }
                }
                break;

            case "Roll_Start":
                // Run_Start and Get_Roll_Fin run together in one frame, before the first Run_Roll,
                // so S8Data.Roll_Fin already holds the final symbols by the time a reel lands.
                Run_Start();
                S8Data.Get_Roll_Fin(OneBet, TotalBet, S8Bet);
                ChangePlayFlow("Roll_RunIng");
                break;

            case "Roll_RunIng":
                // Roll_RunIng and Roll_Stop both reset the timer when the last reel stops, so
                // Show_Win waits 0.3 s from that moment.
                Run_Roll();
                if (Ck_AllStop()) {
                    DelayTime_Zero();
                    ChangePlayFlow("Show_Win");
                }
                break;
            case "Roll_Stop":
                Run_Roll_ToStop();
                if (Ck_AllStop()) {
                    DelayTime_Zero();
                    ChangePlayFlow("Show_Win");
                }
                break;

            case "Show_Win":
                // A win shows its effects and opens the gamble; no win goes to ck_BTN, where only
                // the jackpot check can still pay.
                if (DelayTime_Chk(0.3f)) {
                    Debug.Log("得分:" + S8Data.WinScore);
                    if (S8Data.WinScore > 0) {
                        Txt_WinScore.text = S8Data.WinScore.ToString();
                        NeedAddScore = (int)S8Data.WinScore;
                        Set_WinEffect();
                        MyBTN_Big.interactable   = true;
                        MyBTN_Small.interactable = true;
                        MyBTN_Score.interactable = true;
                        DelayTime_Zero();
                        ChangePlayFlow("Cmp_Big_Small");
                    } else {
                        ChangePlayFlow("ck_BTN");
                        DelayTime_Zero();
                    }
                }
                break;
            // Manual play stays here until the player presses Score, Big or Small. Auto play banks
            // the win right away, as Score does.
            case "Cmp_Big_Small":
                if (IsAutoPlay) BTN_Score();
                break;
            case "Add_WinSCore":
                // BTN_Score does not reset the timer, so this 1.5 s counts from the DelayTime_Zero
                // in Show_Win. A player who pressed Score more than 1.5 s after the win appeared
                // sees the count start at once.
                if (DelayTime_Chk(1.5f)) {
                    if (AddScore()) {
                        ChangePlayFlow("ck_BTN");
                        DelayTime_Zero();
                    }
                }
                break;

            case "Add_WinSCore2":
                // ck_BTN moves here without resetting the timer after more than 1.0 s has passed,
                // so this 1.5 s check adds only about 0.5 s more.
                if (DelayTime_Chk(1.5f)) {
                    if (AddScore()) {
                        ChangePlayFlow("ck_BTN");
                        DelayTime_Zero();
                        // Only a counter that reached its threshold is cleared; the other keeps
                        // its progress toward the next jackpot.
                        if (S8Data.Prix_Bell_Cnt >= 3) {
                            S8Data.Prix_Bell_Cnt = 0;
                            MyPrix_A.gameObject.SetActive(false);
                        }
                        if (S8Data.Prix_Cherry_Cnt >= 7) {
                            S8Data.Prix_Cherry_Cnt = 0;
                            MyPrix_B.gameObject.SetActive(false);
                        }
                        Txt_PrixBell.text   = S8Data.Prix_Bell_Cnt.ToString() + "/3 = "   + S8Data.Prix_Bell_Add.ToString();
                        Txt_PrixCherry.text = S8Data.Prix_Cherry_Cnt.ToString() + "/7 = " + S8Data.Prix_Cherry_Add.ToString() + "\n      Free x5";

                    }
                }
                break;
            case "ck_BTN":
                // Check_Prix sets S8Data.WinScore to the jackpot total, or to 0 when none is due,
                // before the play buttons are given back.
                if (DelayTime_Chk(1.0f)) {
                    if (Check_Prix()) ChangePlayFlow("Add_WinSCore2");
                    else
                    {
                        MyBTN_Play.gameObject.SetActive(true);
                        MyBTN_Stop.gameObject.SetActive(false);
                        MyBTN_BetOne.interactable = true;
                        MyBTN_BetMax.interactable = true;
                        ChangePlayFlow("Wait_Play");
                        DelayTime_Zero();
                        Txt_AdsCnt.text = "";
                    }
                }
                break;

            case "ExitS8Game":
                break;
        }
        // While the pay table is open the menu slides up 1 unit per frame until it reaches 520 and
        // stays there. When it is closed the menu jumps back to -480.
        if (TopMenu.rectTransform.localPosition.y < 520 && IsShowPayTable) {
            Vector3 v3 = TopMenu.rectTransform.localPosition;
            v3.y += 1.0f;
            TopMenu.rectTransform.localPosition = v3;
        } else if (!IsShowPayTable) {
            Vector3 v3 = TopMenu.rectTransform.localPosition;
            v3.y = -480;
            TopMenu.rectTransform.localPosition = v3;
        }

        // Checked every frame whatever the state. The flag is cleared first, so each completed ad
        // pays 3000 only once, and the credit is saved at once.
        if (UnityAdsInfo.Ads_Flow == "ShowAds_OK") {
            UnityAdsInfo.Ads_Flow = "";
            GameData.MyCredit += 3000;
            Txt_Credit.text = GameData.MyCredit.ToString();
            PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit);
            PlayerPrefs.Save();
            Tip.SetActive(true);
            Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;
            if (GameData.LanguageMode == 0)
                 Js_Tip.SetText("補點成功!\n\n"  + "+ 3000 點" + "\n\n現有：" + GameData.MyCredit, "", "", "確認", "Nothing");
            else Js_Tip.SetText("Get Free Chips !\n\n" + "+ 3000 Points", "", "", "OK", "Nothing");
        }
    } // Updata ...

    /// <summary>
    /// Spawns the highlights for the result S8Data left after the spin. It reads LineWin indexes 0
    /// to 7 for the bet lines, 8 for any-7 and 9 for a whole-screen win, so LineWin needs at least
    /// ten entries.
    /// </summary>
    public virtual void Set_WinEffect()
    {
        int rid;
        bool Line_Yes = false;
        MyLight_R.gameObject.SetActive(true);
        MyLight_L.gameObject.SetActive(true);
        for (rid = 0; rid < 8; ++rid) {
            if (S8Data.LineWin[rid] > 0)
            {
                // Line prefabs are numbered from 1, so line index 0 loads Line01 and index 7 loads
                // Line08.
                Instantiate(Resources.Load("Prefabs/Line0" + (rid + 1).ToString(), typeof(GameObject)));
                Line_Yes = true;
            }
        }

        // 播放 Line 音效 ...
        if (Line_Yes) {
            Sound_Audio.clip = LineWin;
            Sound_Audio.Play();
        }

        // Win_All ...
        if (S8Data.LineWin[9] > 0) {
            Sound_Audio.clip = Win_All;
            Sound_Audio.Play();
            // Whole-screen types 0 to 9 each load an animation named from type + 1; any higher
            // type puts a win box on all nine reels instead.
            if (S8Data.LineWinType[9] <= 9)
            {
                Instantiate(Resources.Load("Prefabs/Ani_0" + (S8Data.LineWinType[9] + 1).ToString(), typeof(GameObject)));
                S8Data.WinBlueBoxClear = 0;
            }
            if (S8Data.LineWinType[9] > 9)
            {
                for (rid = 0; rid < 9; ++rid) {
                    Instantiate(Resources.Load("Prefabs/WinBox0" + (rid + 1).ToString(), typeof(GameObject)));
                    S8Data.WinBlueBoxClear = 0;
                }
            }
        }

        // 77 免費籌碼 ...
        bool FreeChip_OK = false;
        // For an any-7 win, boxes go only on reels whose Roll_WinAny7 entry is positive, and the
        // Win77 sound plays only when at least one box was placed.
        if (S8Data.LineWin[8] > 0) {
            for (rid = 0; rid < 9; ++rid) {
                if (S8Data.Roll_WinAny7[rid] > 0)
                {
                    Instantiate(Resources.Load("Prefabs/WinBox0" + (rid + 1).ToString(), typeof(GameObject)));
                    S8Data.WinBlueBoxClear = 0;
                    FreeChip_OK = true;
                }
            }
        }
        if (FreeChip_OK) {
            // Played on the reel source, which Ck_AllStop has already stopped, so it does not
            // overlap the reel loop.
            Roll_Audio.clip = Win77;
            Roll_Audio.loop = false;
            Roll_Audio.Play();      
        }

        Txt_PrixBell.text   = S8Data.Prix_Bell_Cnt.ToString()   + "/3 = "    + S8Data.Prix_Bell_Add.ToString();
        Txt_PrixCherry.text = S8Data.Prix_Cherry_Cnt.ToString() + "/7 = " + S8Data.Prix_Cherry_Add.ToString() + "\n      Free x5";
    } // Set_WinEffect

    /// <summary>
    /// Jackpot is scaled by the bet: at MyBetMax 4000, a bet of 80 and a bell prize of 100000 give
    /// 100000*80/4000 = 2000.
    /// </summary>
    public virtual Boolean Check_Prix()
    {
        // WinScore is reset first, so only jackpots are paid here. Both can be due in the same
        // check and add up. With MyBetMax 7200 and a bet of 720, the cherry prize of 30000 adds
        // 30000*720/7200 = 3000.
        S8Data.WinScore = 0;
        if ( S8Data.Prix_Bell_Cnt >= 3 ) {
            S8Data.WinScore = S8Data.Prix_Bell_Add * TotalBet / GameData.MyBetMax;
            MyPrix_A.gameObject.SetActive(true);
        }
        if ( S8Data.Prix_Cherry_Cnt >= 7 ) {
            S8Data.WinScore += S8Data.Prix_Cherry_Add * TotalBet / GameData.MyBetMax;
            MyPrix_B.gameObject.SetActive(true);
            // Set to 5 rather than added to, so unused free spins are replaced.
            S8Data.FreeTimes = 5;
        }
        if ( S8Data.WinScore > 0) {
            Txt_WinScore.text = S8Data.WinScore.ToString();
            NeedAddScore = (int)S8Data.WinScore;
            Sound_Audio.clip = Win_All;
            Sound_Audio.Play();
            return true;
        } else return false;
    }
    /// <summary>
    /// Moves part of the remaining win into the credit each frame. The checks are not else-if, so
    /// one call can pass several tiers. With 150000 left, one frame moves 10000+1000+100+10+1 =
    /// 11111; with 5 left, it moves 1. Returns true once nothing is left, after saving the credit.
    /// </summary>
    public virtual Boolean AddScore()
    {
        // True only on the first call, before anything has been moved, so the coin sound starts
        // once per payout.
        if (NeedAddScore == S8Data.WinScore) {
            Roll_Audio.clip = AddCoin;
            Roll_Audio.loop = false;
            Roll_Audio.Play();
        }
        if (NeedAddScore > 100000) {
            NeedAddScore  -= 10000;
            GameData.MyCredit += 10000;
        }
        if (NeedAddScore > 10000) {
            NeedAddScore  -= 1000;
            GameData.MyCredit += 1000;
        }
        if (NeedAddScore > 1000) {
            NeedAddScore  -= 100;
            GameData.MyCredit += 100;
        }
        if (NeedAddScore > 100) {
            NeedAddScore  -= 10;
            GameData.MyCredit += 10;
        }
        if (NeedAddScore > 0) {
            NeedAddScore  -= 1;
            GameData.MyCredit += 1;
        }
        Txt_WinScore.text = NeedAddScore.ToString();
        Txt_Credit.text   = GameData.MyCredit.ToString();
        // A NeedAddScore of 0 on entry returns true on the first call.
        if (NeedAddScore <= 0) {
            PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit);
            PlayerPrefs.Save();
            Roll_Audio.Stop();
            return true;
        } else return false;
    }
    /// <summary>
    /// Resets every reel to spinning and puts the moving image at the top of its step. Move_y is
    /// left alone: a finished spin ends right after it reloads to 7, so the next spin starts a full
    /// step.
    /// </summary>
    public virtual void Run_Start()
    {
        int rid;
        for (rid = 0; rid < 9; ++rid)
        {
            IsCanRun[rid] = 0;
            Roll_RunTimes[rid] = 0;
            int PosY_Up = 112;
            Vector3 v3 = MyImg00[rid].rectTransform.localPosition;
            v3.y = PosY_Up;
            MyImg00[rid].rectTransform.localPosition = v3;
        }
        Roll_Audio.clip = RollRuning;
        Roll_Audio.loop = true;
        Roll_Audio.Play();
    }

    /// <summary>
    /// Moves each unstopped reel down 16 units per frame; every 7th frame ends a step. A reel still
    /// owed random steps gets a new random symbol. Otherwise it takes two landing steps with its
    /// final symbol from S8Data.Roll_Fin and then counts as stopped.
    /// </summary>
    public virtual void Run_Roll()
    {
        int rid; 
        for (rid = 0; rid < 9; ++rid) {
            if ((Move_y > 0) && (IsCanRun[rid] < 2) )
            {
                Vector3 v3 = MyImg00[rid].rectTransform.localPosition;
                v3.y -= 16;
                MyImg00[rid].rectTransform.localPosition = v3;
            }
        }
        Move_y--;
        if (Move_y == 0)
        {
            Move_y = 7;
            for (rid = 0; rid < 9; ++rid)
            {
                // The random phase is checked first, so a reel cannot land while Roll_RunTimes is
                // below its StopCount.
                if ((Roll_RunTimes[rid] < StopCount[rid]))
                {
                    MyImg01[rid].sprite = MyImg00[rid].sprite;
                    MyImg00[rid].sprite = Roll_Tx[UnityEngine.Random.Range(0, 10)];
                    int PosY_Up = 112;
                    Vector3 v3 = MyImg00[rid].rectTransform.localPosition;
                    v3.y = PosY_Up;
                    MyImg00[rid].rectTransform.localPosition = v3;
                    Roll_RunTimes[rid]++;
                }
                else if ( IsCanRun[rid] < 2 )
                {
                    // After the two landing steps both images of the reel hold the final symbol,
                    // and IsCanRun reaches 2.
                    MyImg01[rid].sprite = MyImg00[rid].sprite;
                    MyImg00[rid].sprite = Roll_Tx[S8Data.Roll_Fin[rid]];
                    int PosY_Up = 112;
                    Vector3 v3 = MyImg00[rid].rectTransform.localPosition;
                    v3.y = PosY_Up;
                    MyImg00[rid].rectTransform.localPosition = v3;
                    IsCanRun[rid]++;
                    if (IsCanRun[rid] == 2) {
                        Sound_Audio1.clip = RollStop;
                        Sound_Audio1.Play();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same movement as Run_Roll, but every reel not yet stopped skips its remaining random steps
    /// and lands at once. Any reel stops within 2 more steps, 14 frames, however early the stop was
    /// pressed.
    /// </summary>
    public virtual void Run_Roll_ToStop()
    {
        int rid;
        for (rid = 0; rid < 9; ++rid)
        {
            if ((Move_y > 0) && (IsCanRun[rid] < 2) )
            {
                Vector3 v3 = MyImg00[rid].rectTransform.localPosition;
                v3.y -= 16;
                MyImg00[rid].rectTransform.localPosition = v3;
            }
        }

        Move_y--;
        if (Move_y == 0)
        {
            Move_y = 7;

            for (rid = 0; rid < 9; ++rid)
            {
                if (IsCanRun[rid] < 2)
                {
                    MyImg01[rid].sprite = MyImg00[rid].sprite;
                    MyImg00[rid].sprite = Roll_Tx[S8Data.Roll_Fin[rid]];
                    int PosY_Up = 112;
                    Vector3 v3 = MyImg00[rid].rectTransform.localPosition;
                    v3.y = PosY_Up;
                    MyImg00[rid].rectTransform.localPosition = v3;
                    IsCanRun[rid]++;
                    if (IsCanRun[rid] == 2)
                    {
                        Sound_Audio1.clip = RollStop;
                        Sound_Audio1.Play();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns true only when all nine reels have IsCanRun at 2. It also disables the stop button
    /// and silences the reel loop, so it is called once per frame until the spin ends.
    /// </summary>
    public virtual Boolean Ck_AllStop()
    {
        int ck = 0;
        int rid; 
        for (rid = 0; rid < 9; ++rid) {
            if (IsCanRun[rid] == 2) ck++;
        }
        if (ck == 9) {
            MyBTN_Stop.interactable = false;
            Roll_Audio.Stop();
            return true;
        } else return false;
    }

    public virtual void Cul_WinScore()
    {

    }

    public virtual Boolean DelayTime_Chk(float _time)
    {
        // The check compares against a start time set by DelayTime_Zero, so each state that waits
        // must reset the timer before it starts waiting, or the wait finishes at once.
        return Time.time > NowTimer + _time;
    }

    /// <summary>
    /// Starts a new wait for DelayTime_Chk from the current time.
    /// </summary>
    public virtual void DelayTime_Zero() => NowTimer = Time.time;

    // ---------------- Play Flow ------------------------------------- 
    public static void ChangePlayFlow(string Go) {
        Debug.Log(PlayFlow_A + "-->" + Go);
        PlayFlow_A = Go;
    }
    // Button Click ...
    public virtual void GoPlay() {
        MyLight_R.gameObject.SetActive(false);
        MyLight_L.gameObject.SetActive(false);
        // A free spin is allowed even when the credit cannot cover TotalBet. While FreeTimes is
        // above 0 a spin uses one free spin and charges nothing.
        if ( (GameData.MyCredit >= TotalBet) ||  ( S8Data.FreeTimes > 0 ) ) {
            if (S8Data.FreeTimes == 0) {
                // The bet is taken and saved before the reels start, so the charge holds even if
                // the game exits mid-spin.
                GameData.MyCredit -= TotalBet;
                PlayerPrefs.SetInt("MyS8_Credit", GameData.MyCredit);
                PlayerPrefs.Save();
                Txt_Credit.text = GameData.MyCredit.ToString();
                Txt_FreeTimes.text = "";
            } else {
                S8Data.FreeTimes--;
                Txt_FreeTimes.text = "Free x" + S8Data.FreeTimes;
            }
            ChangePlayFlow("Roll_Start");
            MyBTN_Play.gameObject.SetActive(false);
            MyBTN_Stop.gameObject.SetActive(true);
            MyBTN_Stop.interactable = true;
            MyBTN_Big.interactable    = false;
            MyBTN_Small.interactable  = false;
            MyBTN_BetOne.interactable = false;
            MyBTN_BetMax.interactable = false;
            MyBTN_Score.interactable  = false;
        } else {
            // Without enough credit, auto play is switched off so Wait_Play does not retry every
            // 0.5 s, and the free-chip offer is shown.
            if (IsAutoPlay)
            {
                IsAutoPlay = false;
                MyBTN_Auto.gameObject.SetActive(true);
                MyBTN_AutoIng.gameObject.SetActive(false);
            }
            Get_FreeChip_Tip();
        }
    }
    public virtual void BTN_PayTable()
    {
        // Opening the pay table hides the prize panel and lets Update slide the top menu; closing
        // it shows the panel and snaps the menu back.
        IsShowPayTable = !IsShowPayTable;
        if (IsShowPayTable)
             MyPrixBG.gameObject.SetActive(false);
        else MyPrixBG.gameObject.SetActive(true);
    }
    Boolean IsSoundOff = false;
    public virtual void BTN_SoundOff()
    {
        Debug.Log("Hit Down BTN_SoundOff");
        IsSoundOff = !IsSoundOff;
        // The button icon is fully opaque while sound is off and invisible while it is on; all
        // three sources are muted together.
        if (IsSoundOff) {
            Color color = MyBTN_SoundOff.image.color;
            color.a = 1;
            MyBTN_SoundOff.image.color = color;
            Roll_Audio.volume = 0;
            Sound_Audio.volume = 0;
            Sound_Audio1.volume = 0;
        } else {
            Color color = MyBTN_SoundOff.image.color;
            color.a = 0;
            MyBTN_SoundOff.image.color = color;
            Roll_Audio.volume = 1;
            Sound_Audio.volume = 1;
            Sound_Audio1.volume = 1;
        }
    }
    public virtual void BTN_CmpBig()
    {
        Debug.Log("Hit Down BTN_CmpBig");
        // Random.Range with ints excludes the upper bound, so it gives 0 to 13 and 7 to 13 is 7 of
        // 14 values, an even chance. A win doubles the win and stays in Cmp_Big_Small, so the
        // player can gamble again. A loss clears it and goes to ck_BTN.
        if (UnityEngine.Random.Range(0, 14) >= 7)
        {
            S8Data.WinScore *= 2;
            NeedAddScore *= 2;
            Txt_WinScore.text = S8Data.WinScore.ToString();
            Sound_Audio.clip = Cmp_Win;
            Sound_Audio.Play();
        }
        else
        {
            S8Data.WinScore = 0;
            NeedAddScore = 0;
            Txt_WinScore.text = S8Data.WinScore.ToString();
            Sound_Audio.clip = Cmp_Lose;
            Sound_Audio.Play();
            ChangePlayFlow("ck_BTN");
            MyBTN_Big.interactable   = false;
            MyBTN_Small.interactable = false;
            MyBTN_Score.interactable = false;
            DelayTime_Zero();
        }
    }
    public virtual void BTN_CmpSmall()
    {
        Debug.Log("Hit Down BTN_CmpSmall");
        // Values 0 to 6 win here, again 7 of 14, the same even chance as Big.
        if ( UnityEngine.Random.Range(0,14) < 7 ) {
            S8Data.WinScore *= 2;
            NeedAddScore *= 2;
            Txt_WinScore.text = S8Data.WinScore.ToString();
            Sound_Audio.clip = Cmp_Win;
            Sound_Audio.Play();
        } else {
            S8Data.WinScore = 0;
            NeedAddScore = 0;
            Txt_WinScore.text = S8Data.WinScore.ToString();
            Sound_Audio.clip = Cmp_Lose;
            Sound_Audio.Play();
            ChangePlayFlow("ck_BTN");
            MyBTN_Big.interactable   = false;
            MyBTN_Small.interactable = false;
            MyBTN_Score.interactable = false;
            DelayTime_Zero();
        }
    }
    public virtual void BTN_Play()
    {
        Debug.Log("Hit Down BTN_Play");
        GoPlay();
    }
    public virtual void BTN_Stop()
    {
        Debug.Log("Hit Down BTN_Stop");
        // Update switches from Run_Roll to Run_Roll_ToStop, which lands every reel not yet
        // stopped.
        ChangePlayFlow("Roll_Stop");
        MyBTN_Stop.interactable = false;
    }

    // ------- DoStop ---------------------------
    public virtual void BTN_Stop01()
    {
        Debug.Log("Hit Down BTN_Stop01");
        Roll_RunTimes[0] = StopCount[0];
        Roll_RunTimes[3] = StopCount[3];
        Roll_RunTimes[6] = StopCount[6];
    }
    public virtual void BTN_Stop02()
    {
        Debug.Log("Hit Down BTN_Stop02");
        Roll_RunTimes[1] = StopCount[1];
        Roll_RunTimes[4] = StopCount[4];
        Roll_RunTimes[7] = StopCount[7];
    }
    public virtual void BTN_Stop03()
    {
        Debug.Log("Hit Down BTN_Stop03");
        Roll_RunTimes[2] = StopCount[2];
        Roll_RunTimes[5] = StopCount[5];
        Roll_RunTimes[8] = StopCount[8];
    }
    public virtual void BTN_Score()
    {
        Debug.Log("Hit Down BTN_Score");
        // Once the win is being banked it can no longer be gambled or banked again.
        MyBTN_Big.interactable   = false;
        MyBTN_Small.interactable = false;
        MyBTN_Score.interactable = false;
        ChangePlayFlow("Add_WinSCore");
    }
    // ------- DoExit ---------------------------
    public virtual void BTN_GameExit()
    {
        Debug.Log("Hit Down BTN_GameExit");
        // ExitS8Game has no work in Update, so the state machine goes idle before the object is
        // destroyed.
        ChangePlayFlow("ExitS8Game");
        S8Data.WinBlueBoxClear = 1;
        Instantiate(Resources.Load("Prefabs/Lobby/Loading"));
        Destroy(GetComponent<Renderer>().material);
        Destroy(gameObject);
    }
    // ------- 下注 ---------------------------
    public virtual void BTN_BetOne()
    {
        // Bets can change only between spins. Each press adds 1 to all eight lines, 80 more in
        // total. With MyBetMax 4000, at 50 per line TotalBet reaches 4000, and the next press
        // resets every line to 1, a total of 80.
        if (PlayFlow_A != "Wait_Play") return;
        Debug.Log("Hit Down BTN_BetOne");
        if (TotalBet >= GameData.MyBetMax)
        {
            TotalBet = 0;
            for (int rid = 0; rid < 8; ++rid)
            {
                S8Bet[rid] = 1;
                MyBet[rid].text = S8Bet[rid].ToString();
                TotalBet += S8Bet[rid] * OneBet;
            }
        }
        else
        {
            TotalBet = 0;
            for (int rid = 0; rid < 8; ++rid) {
                S8Bet[rid] = S8Bet[rid]+1;
                MyBet[rid].text = S8Bet[rid].ToString();
                TotalBet += S8Bet[rid] * OneBet;
            }
        }
        Txt_TotalBet.text = TotalBet.ToString();
    }

    public virtual void BTN_BetMax()
    {
        if (PlayFlow_A != "Wait_Play") return;
        Debug.Log("Hit Down BTN_BetMax");
        TotalBet = 0;
        for (int rid = 0; rid < 8; ++rid) {
            // Divides MyBetMax over eight lines and OneBet. With 4000 each line gets 4000/8/10 =
            // 50, a total of 4000; with 7200 each gets 90, a total of 7200.
            S8Bet[rid] = GameData.MyBetMax / 8 / OneBet;
            MyBet[rid].text = S8Bet[rid].ToString();
            TotalBet += S8Bet[rid] * OneBet;
        }
        Txt_TotalBet.text = TotalBet.ToString();
    }

    public virtual void BTN_AutoIng() { }  
    public virtual void BTN_Auto()
    {
        Debug.Log("Hit Down BTN_Auto");
        // Toggles auto play; while it is on, the bet buttons are greyed and disabled and the Auto
        // button is swapped for the AutoIng one.
        IsAutoPlay = !IsAutoPlay;

        if (IsAutoPlay) {
            ColorBlock colors = MyBTN_BetMax.colors;
            colors.normalColor = Color.gray;
            MyBTN_BetMax.colors = colors;

            colors = MyBTN_BetOne.colors;
            colors.normalColor = Color.gray;
            MyBTN_BetOne.colors = colors;
            MyBTN_BetMax.interactable = false;
            MyBTN_BetOne.interactable = false;
            MyBTN_Auto.gameObject.SetActive(false);
            MyBTN_AutoIng.gameObject.SetActive(true);
        } else {
            ColorBlock colors = MyBTN_BetMax.colors;
            colors.normalColor = Color.white;
            MyBTN_BetMax.colors = colors;

            colors = MyBTN_BetOne.colors;
            colors.normalColor = Color.white;
            MyBTN_BetOne.colors = colors;
            MyBTN_BetMax.interactable = true;
            MyBTN_BetOne.interactable = true;
            MyBTN_Auto.gameObject.SetActive(true);
            MyBTN_AutoIng.gameObject.SetActive(false);
        }
    }

    public virtual void Get_FreeChip_Tip()
    {
        Tip.SetActive(true);
        Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;
        // The ad offer is shown only when GSMain.MyUnityADS reports an ad ready.
        if (GSMain.MyUnityADS.IsReady()) {
            if (GameData.LanguageMode == 0)
                Js_Tip.SetText("貼心小提示！點數不足！\n是否接受影片任務補點？", "否", "是", "", "AdsPoint");
            else Js_Tip.SetText("Tips！Look Ad Video. \nGet Free Chips？", "No", "Yes", "", "AdsPoint");
        }
    }
    public virtual void BTN_FreeChip()
    {
        Debug.Log("Hit Down BTN_FreeChip");
        Tip.SetActive(true);
        Js_Tip = Tip.GetComponent("Ani_MessageTip") as Ani_MessageTip;
        // Unlike Get_FreeChip_Tip, this always shows a message: a notice when no ad is ready,
        // otherwise the same offer with the AdsPoint action.
        if (!GSMain.MyUnityADS.IsReady()) {
            if (GameData.LanguageMode == 0)
                 Js_Tip.SetText("貼心小提示！\n目前已無影片任務，\n請稍後再試", "", "", "確認", "Nothing");
            else Js_Tip.SetText("Sorry！No Ad Video. \nPlease try again later!", "", "", "OK", "Nothing");
        }
        else { 
            if (GameData.LanguageMode == 0)
                 Js_Tip.SetText("貼心小提示！\n是否接受影片任務補點？", "否", "是", "", "AdsPoint");
            else Js_Tip.SetText("Tips！Look Ad Video. \nGet Free Chips？", "No", "Yes", "", "AdsPoint");
        }
    }
}
