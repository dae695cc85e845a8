/*
 * Shows one character tile on the selection screen and lets the player select or buy that
 * character. All state lives in PlayerPrefs: a records string with an id digit, an unlocked flag
 * and a cost for each character, plus the selected id and the star balance. Start seeds these keys
 * on first run and reports unlock achievements. Update re-reads the keys every frame to tint the
 * tile, mark the selected one and show the price. A click either selects an unlocked character or
 * spends stars to unlock it, then recounts unlocks.
 */
using UnityEngine;

public class CharactersMenu : MonoBehaviour {

	/// <summary>
	/// A single digit from 0 to 9 that ties this tile to one record. Code compares it with
	/// characters as id + 48, the character code of that digit.
	/// </summary>
	public int id;
	private string charactersKey = "Characters";
	private string charactersUsedKey = "CharactersUsed";
	private string starsKey = "Stars";
	private string unlockedKey = "Unlocked";
	private int stars;
	public GameObject Startext;
	public GameObject usedtext;
	public GameObject buy;
	public bool unlocked;
	public bool used;
	public float cost;
	private string achievement2Characters = "ACHIEVEMENT_ID_1";
	private string achievement5Characters = "ACHIEVEMENT_ID_2";
	private string achievement10Characters = "ACHIEVEMENT_ID_3";

	
	void Start () {
		
		unlocked = false;
		used = false;
		
		if(!PlayerPrefs.HasKey(charactersKey))
		{
			// Each record is 'X', the id digit, '-', the unlocked flag, '-', then the cost digits.
			// So X1-0-25 reads as id 1, locked, cost 25. Only character 0 starts unlocked.
			PlayerPrefs.SetString(charactersKey, "X0-1-0X1-0-25X2-0-50X3-0-70X4-0-90X5-0-125X6-0-145X7-0-170X8-0-185X9-0-210");
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(charactersUsedKey))
		{
			PlayerPrefs.SetString(charactersUsedKey, "0");
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(starsKey))
		{
			PlayerPrefs.SetInt(starsKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(unlockedKey))
		{
			PlayerPrefs.SetInt(unlockedKey, 0);
			PlayerPrefs.Save();
		}
		UpdateUnlocked();
	}
	
	void Update ()
	{	
		stars = PlayerPrefs.GetInt(starsKey);
		Startext.GetComponent<GUIText>().text =" X "+stars;

		// The first character minus '0' is the digit value. "3" gives 3, so it tells
		// whether this tile is the selected character.
		if(id == (PlayerPrefs.GetString(charactersUsedKey)[0] - '0'))
			used = true;
		else used = false;

		usedtext.SetActive(used);

		string records = PlayerPrefs.GetString(charactersKey);
		for(int i=0; i<records.Length; i++)
		{
			// Offsets from the matching 'X': i+1 is the id, i+3 is the flag, and i+5 is the first
			// cost digit.
			if(records[i] == 'X' && records[i+1] == id + 48)
			{
				if(records[i+3] == '0')
				{
					GetComponent<SpriteRenderer>().color = new Color(0.2F, 0.2F, 0.2F);
					unlocked = false;
				}
				else if(records[i+3] == '1')
				{
					GetComponent<SpriteRenderer>().color = Color.white;
					unlocked = true;
				}



				string costText = string.Empty;
				for(int j=i+5; j<records.Length; j++)
				{
					if(records[j] == 'X')
					{
						// Pushing j past the end stops the scan at the next record's 'X', or at
						// the end of the string for the last record.
						j = records.Length+1; //exit for
					}
					else
					{
						costText += records[j];
					}
				}
				cost = 0;
				// Builds the number from the last digit backward. For "125" this gives 5·1 + 2·10
				// + 1·100 = 125.
				for(int k=costText.Length; k>0; k--)
				{
					cost += (costText[k-1] - 48) * Mathf.Pow(10, costText.Length - k);
				}

				if(!unlocked)
				{
					buy.GetComponentInChildren<GUIText>().text = cost.ToString();
				}
				buy.SetActive(!unlocked);
			}
		}
	}

	void UpdateUnlocked()
	{
		int unlockedCount = 0;
		int dashes = 0;
		string records = PlayerPrefs.GetString(charactersKey);
		// The first dash of each record sits just before its unlocked flag. The second dash resets
		// the counter for the next record.
		for(int i=0; i<records.Length; i++)
		{
			if(records[i] == '-')
			{
				dashes++;

				if(dashes == 1) //unlocked
				{
					if(records[i+1] == '1')
					{
						unlockedCount++;
					}
				}
				else if(dashes > 1)
				{
					dashes = 0;
				}
			}
		}
		if(unlockedCount >= 2)
			Social.ReportProgress(achievement2Characters, 100.0, (bool success) => { 
		});
		if(unlockedCount >= 5)
			Social.ReportProgress(achievement5Characters, 100.0, (bool success) => { 
		});
		if(unlockedCount >= 10)
			Social.ReportProgress(achievement10Characters, 100.0, (bool success) => { 
		});
		Debug.Log(unlockedCount);
	}

	void OnMouseDown()
	{
		if(unlocked)
		{
			used = true;
			PlayerPrefs.SetString(charactersUsedKey, id.ToString());
			PlayerPrefs.Save();
		}
		else if(stars >= cost)
		{
			PlayerPrefs.SetString(charactersUsedKey, id.ToString());
			PlayerPrefs.Save();

			string records = PlayerPrefs.GetString(charactersKey);
			for(int i=0; i<records.Length; i++)
			{
				if(records[i] == 'X' && records[i+1] == id + 48)
				{
					// Swaps only the flag character, so the record keeps its length and the
					// offsets used above stay valid.
					records = records.Remove(i+3, 1);
					records = records.Insert(i+3, "1");
					PlayerPrefs.SetString(charactersKey, records);
					PlayerPrefs.Save();

					PlayerPrefs.SetInt(starsKey, (int)(stars - cost));
					PlayerPrefs.Save();
				}
			}

			UpdateUnlocked();
		}
	}
}
