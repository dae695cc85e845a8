/*
 * Runs one play session. It seeds the saved keys, spawns the selected character, and tracks
 * distance and stars until the shared ScrollBg end flag is set. Distance and stars start from a
 * checkpoint that ItemManager saves when an extra life is spent, so a continued run picks up where
 * it stopped. When the run ends, it saves the highscore and reports distance achievements. It then
 * either offers the extra life or, once canreset is true, shows totals and adds the run's stars to
 * the saved balance.
 */
using UnityEngine;
using GooglePlayGames;

public class GameController: MonoBehaviour {
	public GUIText StarText;
	public GUIText RestartText;
	public GUIText DistanceText;
	public GUIText HSText;
	public GUIText TotalStars;

	public GameObject exlife;
	public GameObject dobstar;

	private string highscoreKey = "Highscore";
	private string starsKey = "Stars";
	private string scorePrevKey = "ScorePrev";
	private string starsPrevKey = "StarsPrev";
	private string extraLifeKey = "exlifeact";
	private string leaderboardId = "LEADERBOARD_ID";
	private string achievement150Meters = "ACHIEVEMENT_ID_4";
	private string achievement300Meters = "ACHIEVEMENT_ID_5";
	private string achievement500Meters = "ACHIEVEMENT_ID_6";
	private string achievement1000Meters = "ACHIEVEMENT_ID_7";
	private string achievement2000Meters = "ACHIEVEMENT_ID_8";

	private Movement player;

	public int distance;
	public int totstars;
	private int distanceold;

	public float coeffDistance = 1.0f; //must be 1.0f and dependent on speed of character

	public bool canreset;
	public bool exlifeactive;
	public bool deflost;
	/// <summary>
	/// Prefabs indexed by the selected character id. Each one needs a Movement component, which
	/// Start fetches.
	/// </summary>
	public GameObject[] characters;

	private string charactersUsedKey = "CharactersUsed"; //selected character

	private bool endgame;

	void Start () 
	{
		//init prefs
		if(!PlayerPrefs.HasKey(highscoreKey))
		{
			PlayerPrefs.SetInt(highscoreKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(starsKey))
		{
			PlayerPrefs.SetInt(starsKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(charactersUsedKey))
		{
			PlayerPrefs.SetString(charactersUsedKey, "0");
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(scorePrevKey))
		{
			PlayerPrefs.SetInt(scorePrevKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(starsPrevKey))
		{
			PlayerPrefs.SetInt(starsPrevKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(extraLifeKey))
		{
			PlayerPrefs.SetInt(extraLifeKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(highscoreKey))
		{
			PlayerPrefs.SetInt(highscoreKey, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(starsKey))
		{
			PlayerPrefs.SetInt(starsKey, 0);
			PlayerPrefs.Save();
		}

		//Instantiate selected character and get his script to control his stars
		GameObject go = (GameObject)Instantiate(characters[PlayerPrefs.GetString(charactersUsedKey)[0] - '0'],new Vector3 (0.35F, -1.2F, 0), new Quaternion());
		player = go.GetComponent<Movement>();

		// A zero flag means a fresh run, not a continuation, so the extra life may still be
		// offered; dobstar is shown only in that case.
		if(PlayerPrefs.GetInt(extraLifeKey) == 0)
		{
			dobstar.SetActive(true);
			exlifeactive = false;
		}
		else exlifeactive = true;
		

		// Stays true unless ItemManager spends a life. It gates the leaderboard report and the
		// star payout at the end.
		deflost = true;

		endgame = canreset = false;
		totstars = PlayerPrefs.GetInt(starsKey);
		
		TotalStars.enabled = HSText.enabled = RestartText.enabled = false;
		
		// Both values are zero on a fresh run. After an extra life, they hold the distance and
		// stars saved at the moment of death.
		distanceold = PlayerPrefs.GetInt(scorePrevKey);
		player.Stars = PlayerPrefs.GetInt(starsPrevKey);
	}
	
	void Update () 
	{
		// Movement and DestroyByContact set this end flag. The whole branch runs every frame after
		// the run ends, so the highscore check and reports repeat each frame.
		if(player.script.end)
		{
			if(distance > PlayerPrefs.GetInt(highscoreKey))
			{
				PlayerPrefs.SetInt(highscoreKey, distance);
				PlayerPrefs.Save();
			}

			//achievements

			if(distance >= 150)
				Social.ReportProgress(achievement150Meters, 100.0, (bool success) => { 
			});
			if(distance >= 300)
				Social.ReportProgress(achievement300Meters, 100.0, (bool success) => { 
			});
			if(distance >= 500)
				Social.ReportProgress(achievement500Meters, 100.0, (bool success) => { 
			});
			if(distance >= 1000)
				Social.ReportProgress(achievement1000Meters, 100.0, (bool success) => { 
			});
			if(distance >= 2000)
				Social.ReportProgress(achievement2000Meters, 100.0, (bool success) => { 
			});
			
			//on the end, if the bonus life was not used, continue, save the values and show bonus life
			if(!endgame)
			{
				// endgame makes the offer-or-reset choice happen only on the first frame after the
				// end.
				endgame = true;
				// The extra life is offered once per run. A continued run has the flag at 1, so it
				// goes straight to clearing the checkpoint and the reset path.
				if(PlayerPrefs.GetInt(extraLifeKey) == 0 && !exlifeactive)
				{
					exlife.SetActive(true);
				}
				else //if the bonus life was used, all this stored values will be remove
				{
					PlayerPrefs.SetInt(scorePrevKey, 0);
					PlayerPrefs.SetInt(starsPrevKey, 0);
					PlayerPrefs.SetInt(extraLifeKey, 0);
					PlayerPrefs.Save();

					canreset = true;	
				}
			}

			if(canreset)
			{
				TotalStars.enabled = HSText.enabled = RestartText.enabled = true;

				TotalStars.text = "TOTAL STARS : "+ PlayerPrefs.GetInt(starsKey) ;
				HSText.text = "HIGHSCORE : " + PlayerPrefs.GetInt(highscoreKey);
				
				// When a life was just spent, deflost is false and no stars are paid now; they
				// travel in the checkpoint instead. The write below repeats each frame but stays
				// the same, because totstars was read once in Start.
				if(deflost)
				{
					//if logged in update the leaderboards
					if(Social.localUser.authenticated)
					{
						Social.ReportScore(PlayerPrefs.GetInt(highscoreKey), leaderboardId, (bool success) => {
						});
					}

					PlayerPrefs.SetInt(starsKey, totstars + player.Stars);
					PlayerPrefs.Save();
				}
			}
			else
			{
				// Shown while the player can still take or pass up the extra life.
				TotalStars.enabled = true;
				TotalStars.text = "PRESS TO CONTINUE";
			}
		}
		else
		{
			// Time.timeSinceLevelLoad restarts with each scene load. So 10 seconds at
			// coeffDistance 1 adds 70 to the checkpoint distance.
			distance = ((int)(Time.timeSinceLevelLoad * 7f * coeffDistance)+ distanceold);

			StarText.text = "STARS X " + player.Stars;

			DistanceText.text = distance.ToString()+" METERS";
		}

	}
}
