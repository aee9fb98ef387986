/*
 * Gives the first nine MyAni objects one shared animator controller at start, and removes this
 * object once S8Data.WinBlueBoxClear equals 1.
 */
using UnityEngine;

[System.Serializable]
public class Ani_01 : MonoBehaviour
{
	public GameObject[] MyAni;
	public RuntimeAnimatorController Myanim;

	public void Start()
	{
		// MyAni needs at least nine entries, each with an Animator.
		for (int j = 0; j < 9; j++)
		{
			Animator myAnimator = MyAni[j].GetComponent<Animator>();
			myAnimator.runtimeAnimatorController = Myanim;
		}
	}

	public void Update()
	{
		if (S8Data.WinBlueBoxClear == 1)
		{
			Destroy(gameObject);
		}
	}

	public void Main()
	{

	}
}
