/*
 * On click, clears the saved extra-life checkpoint (distance, stars and active flag) so the next
 * run starts fresh, then loads the Start scene.
 */
using UnityEngine;

public class Escape : MonoBehaviour {

	private string scorePrevKey = "ScorePrev";
	private string starsPrevKey = "StarsPrev";
	private string extraLifeKey = "exlifeact";
	
	void OnMouseDown()
	{
		PlayerPrefs.SetInt(scorePrevKey, 0);
		PlayerPrefs.SetInt(starsPrevKey, 0);
		PlayerPrefs.SetInt(extraLifeKey, 0);
		PlayerPrefs.Save();

		Application.LoadLevel("Start");
	}
}
