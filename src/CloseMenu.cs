/*
 * Closes the menu panel and shows the play, shop, options and login buttons again. Escape and a
 * click on this object make the same five SetActive calls.
 */
using UnityEngine;

public class CloseMenu : MonoBehaviour {

	public GameObject Play;
	public GameObject Shop;
	public GameObject Menu;
	public GameObject Options;
	public GameObject Login;

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Menu.SetActive(false);
			Play.SetActive(true);
			Shop.SetActive(true);
			Options.SetActive(true);
			Login.SetActive(true);
		}
	}

	void OnMouseDown()
	{
		Menu.SetActive(false);
		Play.SetActive(true);
		Shop.SetActive(true);
		Options.SetActive(true);
		Login.SetActive(true);
	}
}
