using UnityEngine;

[System.Serializable]
public class S8Data : MonoBehaviour
{
	/// <summary>
	/// Cells 0-8 go row by row: 0 1 2 / 3 4 5 / 6 7 8. Each holds a symbol, an index into Roll_Tx:
	/// 0 cherry, 1 orange, 2 lemon, 3 plum, 4 watermelon, 5 bell, 6 star, 7 bar, 8 blue seven,
	/// 9 red seven.
	/// </summary>
	public static int[] Roll_Fin = new int[9];
	/// <summary>
	/// Lines 0-7, then 8 any seven and 9 the full board.
	/// </summary>
	public static int[] LineWin = new int[10];
	public static int[] LineWinType = new int[10];
	public static int[] Roll_WinAny7 = new int[9];
	public static long WinScore;
	public static int Prix_Bell_Cnt;
	public static int Prix_Cherry_Cnt;
	public static int FreeTimes;
	/// <summary>
	/// 1 removes the last win's boxes and full-board animation; Set_WinEffect sets 0 for new ones.
	/// </summary>
	public static int WinBlueBoxClear;
	public static long Prix_Bell_Add;
	public static long Prix_Cherry_Add;
	public static GameObject MainUI;

	// Pay for three alike, by symbol.
	static int[] Pay = new int[10] { 5, 10, 10, 15, 20, 25, 30, 50, 100, 200 };
	static int[,] Lines = new int[8, 3] { { 0, 1, 2 }, { 3, 4, 5 }, { 6, 7, 8 }, { 0, 3, 6 }, { 1, 4, 7 }, { 2, 5, 8 }, { 0, 4, 8 }, { 2, 4, 6 } };

	/// <summary>
	/// Base jackpots; S8Fruit_Play.Awake raises them for players above 500000 and 1000000 credits.
	/// </summary>
	public static void Load_GameData()
	{
		Prix_Bell_Add = 30000;
		Prix_Cherry_Add = 3000;
	}

	/// <summary>
	/// Draws one spin into Roll_Fin and works out what each line, any seven and the full board pay.
	/// </summary>
	public static void Get_Roll_Fin(int OneBet, int TotalBet, int[] S8Bet)
	{
		int rid;
		int sevens = 0;
		bool Bell_Yes = false;
		bool Cherry_Yes = false;
		WinScore = 0;
		WinBlueBoxClear = 1;
		for (rid = 0; rid < 10; ++rid)
		{
			LineWin[rid] = 0;
			LineWinType[rid] = 0;
		}

		for (rid = 0; rid < 9; ++rid)
		{
			Roll_WinAny7[rid] = 0;
			Roll_Fin[rid] = Random.Range(0, 10);
			if (Roll_Fin[rid] >= 8) sevens++;
		}

		for (rid = 0; rid < 8; ++rid)
		{
			int symbol = Roll_Fin[Lines[rid, 0]];
			if (Roll_Fin[Lines[rid, 1]] == symbol && Roll_Fin[Lines[rid, 2]] == symbol)
			{
				LineWin[rid] = Pay[symbol] * S8Bet[rid] * OneBet;
				LineWinType[rid] = symbol;
				if (symbol == 5) Bell_Yes = true;
				if (symbol == 0) Cherry_Yes = true;
			}
		}

		// Any seven: five or more sevens of either colour anywhere.
		if (sevens >= 5)
		{
			for (rid = 0; rid < 9; ++rid)
			{
				if (Roll_Fin[rid] >= 8) Roll_WinAny7[rid] = 1;
			}
			LineWin[8] = sevens * TotalBet;
		}

		// Full board: nine alike, or nine sevens of both colours (type 10).
		bool alike = true;
		for (rid = 1; rid < 9; ++rid)
		{
			if (Roll_Fin[rid] != Roll_Fin[0]) alike = false;
		}
		if (alike)
		{
			LineWinType[9] = Roll_Fin[0];
			LineWin[9] = Pay[Roll_Fin[0]] * TotalBet;
		}
		else if (sevens == 9)
		{
			LineWinType[9] = 10;
			LineWin[9] = Pay[8] * TotalBet;
		}

		for (rid = 0; rid < 10; ++rid)
		{
			WinScore += LineWin[rid];
		}
		if (Bell_Yes) Prix_Bell_Cnt++;
		if (Cherry_Yes) Prix_Cherry_Cnt++;
	}
}
