using UnityEngine;

public class Escape : MonoBehaviour {

	private string key11 = "ScorePrev";
	private string key21 = "StarsPrev";
	private string key5 = "exlifeact";
	
	/// <summary>
	/// Leaving to the start scene drops any saved extra-life checkpoint, so the next run starts
	/// from zero.
	/// </summary>
	void OnMouseDown()
	{
		PlayerPrefs.SetInt(key11, 0);
		PlayerPrefs.SetInt(key21, 0);
		PlayerPrefs.SetInt(key5, 0);
		PlayerPrefs.Save();

		Application.LoadLevel("Start");
	}
}
