/*
 * Loads the game scene on click and quits the app on Escape.
 */
using UnityEngine;

public class PlayGame : MonoBehaviour {

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	void OnMouseDown()
	{
		Application.LoadLevel("Monster Run");
	}
}
