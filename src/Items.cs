/*
 * A shop button that spends saved stars on one item. item 1 adds a life and item 2 adds a doubler,
 * both counted in PlayerPrefs for ItemManager to spend during a run. Start seeds the three keys so
 * the counters read 0 on first launch.
 */
using UnityEngine;

public class Items : MonoBehaviour {

	public int price;
	public int item;
	public GUIText have;
	public GUIText starText;
	private string starsKey = "Stars";
	private string livesKey = "Lifes";
	private string doublersKey = "starsx2";

	private int stars;

	void Start () 
	{
		if(!PlayerPrefs.HasKey(starsKey))
		{
			PlayerPrefs.SetInt(starsKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(livesKey))
		{
			PlayerPrefs.SetInt(livesKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(doublersKey))
		{
			PlayerPrefs.SetInt(doublersKey, 0);
			PlayerPrefs.Save();
		}

		stars = PlayerPrefs.GetInt(starsKey);
		if(item == 1)
		{
			have.text = "x " + PlayerPrefs.GetInt(livesKey).ToString();
		}
		else if(item == 2)
		{
			have.text = "x " + PlayerPrefs.GetInt(doublersKey).ToString();
		}
	}

	void OnMouseDown()
	{
		// Re-read on each click, because other shop buttons may have spent stars since Start.
		stars = PlayerPrefs.GetInt(starsKey);
		// An equal balance is enough: 30 stars buys a 30-star item and leaves 0.
		if(stars >= price)
		{
			stars = stars - price;
			PlayerPrefs.SetInt(starsKey, stars);
			PlayerPrefs.Save();
			if(item == 1)
			{
				PlayerPrefs.SetInt(livesKey, PlayerPrefs.GetInt(livesKey) + 1);
				PlayerPrefs.Save();
				have.text = "x " + PlayerPrefs.GetInt(livesKey).ToString();
			}
			else if(item == 2)
			{
				PlayerPrefs.SetInt(doublersKey, PlayerPrefs.GetInt(doublersKey) + 1);
				PlayerPrefs.Save();
				have.text = "x " + PlayerPrefs.GetInt(doublersKey).ToString();
			}

			starText.text = " X " + PlayerPrefs.GetInt(starsKey).ToString();
		}
	}
}
