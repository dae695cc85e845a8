/*
 * On click, hides the menu panel and shows the credits panel.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

	public GameObject menu;
	public GameObject credits;

	void OnMouseDown()
	{
		menu.SetActive(false);
		credits.SetActive(true);
	}
}
