/*
 * Cycles through eight textures. Count gains 100 per second and the texture steps each time Count
 * passes 9, about 11 steps a second. It removes itself when the play flow starts a roll or exits.
 */
using UnityEngine;

[System.Serializable]
public class G_SLine : MonoBehaviour
{
	public Texture2D[] textures;
	public float Count;
	public int PicNumber;

	public void Start()
	{
		GetComponent<Renderer>().material.mainTexture = textures[0];
	}

	public void Update()
	{
		if (S8Fruit_Play.PlayFlow_A == "Roll_RunIng" ||
		   S8Fruit_Play.PlayFlow_A == "ExitS8Game")
		{
			Destroy(GetComponent<Renderer>().material);
			Destroy(gameObject);
		}

		if (Count < 9) { Count += 100 * Time.deltaTime; }
		else
		{
			Count = Count - 9; PicNumber++;
			// textures needs at least eight entries.
			if (PicNumber >= 8) PicNumber = 0;
			GetComponent<Renderer>().material.mainTexture = textures[PicNumber];
		}
	}
	public void Main()
	{

	}
}
