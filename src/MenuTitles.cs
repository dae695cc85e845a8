/*
 * On click, shows one panel and hides every panel in others.
 */
using UnityEngine;

public class MenuTitles : MonoBehaviour {
	public GameObject select;
	public GameObject[] others;
	void OnMouseDown()
	{
		select.SetActive(true);
		for(int i=0; i<others.Length; i++)
		{
			others[i].SetActive(false);
		}
	}
}
