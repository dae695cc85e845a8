using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Runs one game session. It tracks distance and stars, and handles the end of a run and the
/// one-time extra life.
/// </summary>
public class GameController: MonoBehaviour {
	public GUIText StarText;
	public GUIText RestartText;
	public GUIText DistanceText;
	public GUIText HSText;
	public GUIText TotalStars;

	public GameObject exlife;
	public GameObject dobstar;

	private string key1 = "Highscore";
	private string key2 = "Stars";
	private string key11 = "ScorePrev";
	private string key21 = "StarsPrev";
	private string key5 = "exlifeact";
	private string lb = "LEADERBOARD_ID";
	private string a1 = "ACHIEVEMENT_ID_4";
	private string a2 = "ACHIEVEMENT_ID_5";
	private string a3 = "ACHIEVEMENT_ID_6";
	private string a4 = "ACHIEVEMENT_ID_7";
	private string a5 = "ACHIEVEMENT_ID_8";

	private Movement script;

	public int distance;
	public int totstars;
	private int distanceold;

	public float coeffDistance = 1.0f; //must be 1.0f and dependent on speed of character

	public bool canreset;
	public bool exlifeactive;
	public bool deflost;
	public GameObject[] characters;

	private string key3 = "CharactersUsed"; //selected character

	private bool endgame;

	void Start () 
	{
		//init prefs
		if(!PlayerPrefs.HasKey(key1))
		{
			PlayerPrefs.SetInt(key1, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key2))
		{
			PlayerPrefs.SetInt(key2, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key3))
		{
			PlayerPrefs.SetString(key3, "0");
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key11))
		{
			PlayerPrefs.SetInt(key11, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key21))
		{
			PlayerPrefs.SetInt(key21, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key5))
		{
			PlayerPrefs.SetInt(key5, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key1))
		{
			PlayerPrefs.SetInt(key1, 0);
			PlayerPrefs.Save();
		}
		if(!PlayerPrefs.HasKey(key2))
		{
			PlayerPrefs.SetInt(key2, 0);
			PlayerPrefs.Save();
		}

		//Instantiate selected character and get his script to control his stars
		GameObject go = (GameObject)Instantiate(characters[PlayerPrefs.GetString(key3)[0] - '0'],new Vector3 (0.35F, -1.2F, 0), new Quaternion());
		script = go.GetComponent<Movement>();

		// Zero means a fresh run, so the star doubler offer is shown. Non-zero means the run is a
		// continue after an extra life.
		if(PlayerPrefs.GetInt(key5) == 0)
		{
			dobstar.SetActive(true);
			exlifeactive = false;
		}
		else exlifeactive = true;
		

		deflost = true;

		endgame = canreset = false;
		totstars = PlayerPrefs.GetInt(key2);
		
		TotalStars.enabled = HSText.enabled = RestartText.enabled = false;
		
		// On a continue, distance and stars pick up from the values saved when the extra life was
		// used.
		distanceold = PlayerPrefs.GetInt(key11);
		script.Stars = PlayerPrefs.GetInt(key21);
	}
	
	void Update () 
	{
		// Runs every frame once the run has ended, so highscore and achievements are checked again
		// each frame.
		if(script.script.end)
		{
			if(distance > PlayerPrefs.GetInt(key1))
			{
				PlayerPrefs.SetInt(key1, distance);
				PlayerPrefs.Save();
			}

			//achievements

			if(distance >= 150)
				Social.ReportProgress(a1, 100.0, (bool success) => { 
			});
			if(distance >= 300)
				Social.ReportProgress(a2, 100.0, (bool success) => { 
			});
			if(distance >= 500)
				Social.ReportProgress(a3, 100.0, (bool success) => { 
			});
			if(distance >= 1000)
				Social.ReportProgress(a4, 100.0, (bool success) => { 
			});
			if(distance >= 2000)
				Social.ReportProgress(a5, 100.0, (bool success) => { 
			});
			
			//on the end, if the bonus life was not used, continue, save the values and show bonus life
			if(!endgame)
			{
				endgame = true;
				if(PlayerPrefs.GetInt(key5) == 0 && !exlifeactive)
				{
					exlife.SetActive(true);
				}
				else //if the bonus life was used, all this stored values will be remove
				{
					PlayerPrefs.SetInt(key11, 0);
					PlayerPrefs.SetInt(key21, 0);
					PlayerPrefs.SetInt(key5, 0);
					PlayerPrefs.Save();

					canreset = true;	
				}
			}

			if(canreset)
			{
				TotalStars.enabled = HSText.enabled = RestartText.enabled = true;

				TotalStars.text = "TOTAL STARS : "+ PlayerPrefs.GetInt(key2) ;
				HSText.text = "HIGHSCORE : " + PlayerPrefs.GetInt(key1);
				
				// deflost is false once an extra life was taken. Then stars and score are not
				// banked, because the continued run will bank them. While canreset stays set, the
				// stars are saved again every frame, but from the same base totstars, so they are
				// not added twice.
				if(deflost)
				{
					//if logged in update the leaderboards
					if(Social.localUser.authenticated)
					{
						Social.ReportScore(PlayerPrefs.GetInt(key1), lb, (bool success) => {
						});
					}

					PlayerPrefs.SetInt(key2, totstars + script.Stars);
					PlayerPrefs.Save();
				}
			}
			else
			{
				TotalStars.enabled = true;
				TotalStars.text = "PRESS TO CONTINUE";
			}
		}
		else
		{
			// About 7 meters per second, times coeffDistance, plus any distance carried over. For
			// example 10 s with a carry-over of 100 gives 170.
			distance = ((int)(Time.timeSinceLevelLoad * 7f * coeffDistance)+ distanceold);

			StarText.text = "STARS X " + script.Stars;

			DistanceText.text = distance.ToString()+" METERS";
		}

	}
}
