/*
 * Each click toggles between the menu panel and the main buttons. Credits is always hidden, so a
 * click also closes it.
 */
using UnityEngine;

public class Info : MonoBehaviour {

	public GameObject Shop;
	public GameObject Play;
	public GameObject Login;
	public GameObject Menu;
	public GameObject Credits;
	public bool info;

	void Start()
	{

	}

	void OnMouseDown()
	{
		info = !info;
		Login.SetActive(!info);
		Play.SetActive(!info);
		Shop.SetActive(!info);
		Menu.SetActive(info);
		Credits.SetActive(false);
	}
}
