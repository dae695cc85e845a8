using UnityEngine;

/// <summary>
/// Shop item bought with stars. Item 1 adds a life, item 2 adds a star doubler.
/// </summary>
public class Items : MonoBehaviour {

	public int price;
	public int item;
	public GUIText have;
	public GUIText starText;
	private string key = "Stars";
	private string key2 = "Lifes";
	private string key3 = "starsx2";

	private int stars;

	void Start () 
	{
		if(!PlayerPrefs.HasKey(key))
		{
			PlayerPrefs.SetInt(key, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key2))
		{
			PlayerPrefs.SetInt(key2, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key3))
		{
			PlayerPrefs.SetInt(key3, 0);
			PlayerPrefs.Save();
		}

		stars = PlayerPrefs.GetInt(key);
		if(item == 1)
		{
			have.text = "x " + PlayerPrefs.GetInt(key2).ToString();
		}
		else if(item == 2)
		{
			have.text = "x " + PlayerPrefs.GetInt(key3).ToString();
		}
	}

	void OnMouseDown()
	{
		// The balance is read again on each tap, since other screens may have spent stars.
		stars = PlayerPrefs.GetInt(key);
		if(stars >= price)
		{
			// The stars are taken before the item is given. Any other item value takes the stars
			// but gives nothing.
			stars = stars - price;
			PlayerPrefs.SetInt(key, stars);
			PlayerPrefs.Save();
			if(item == 1)
			{
				PlayerPrefs.SetInt(key2, PlayerPrefs.GetInt(key2) + 1);
				PlayerPrefs.Save();
				have.text = "x " + PlayerPrefs.GetInt(key2).ToString();
			}
			else if(item == 2)
			{
				PlayerPrefs.SetInt(key3, PlayerPrefs.GetInt(key3) + 1);
				PlayerPrefs.Save();
				have.text = "x " + PlayerPrefs.GetInt(key3).ToString();
			}

			starText.text = " X " + PlayerPrefs.GetInt(key).ToString();
		}
	}
}
