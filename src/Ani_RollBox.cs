/*
 * Puts itself under the main UI and blinks its renderer until S8Data.WinBlueBoxClear equals 1.
 * Count gains 30 per second up to 3, so the renderer toggles about every 0.1 s.
 */
using UnityEngine;

[System.Serializable]
public class Ani_RollBox : MonoBehaviour
{
	public float Count;
	public int ShowOrNo;

	public void Start()
	{
		gameObject.transform.parent = S8Data.MainUI.transform;
	}

	public void Update()
	{
		if (S8Data.WinBlueBoxClear == 1)
		{
			Destroy(GetComponent<Renderer>().material);
			Destroy(gameObject);
		}

		if (Count < 3) { Count += 30 * Time.deltaTime; }
		else
		{
			// Subtracting 3 keeps the overshoot, so the blink rate does not drift.
			Count = Count - 3;
			if (ShowOrNo == 0) { GetComponent<Renderer>().enabled = false; ShowOrNo = 1; }
			else { GetComponent<Renderer>().enabled = true; ShowOrNo = 0; }
		}

	}

	public void Main()
	{

	}
}
