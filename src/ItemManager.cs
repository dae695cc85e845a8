/*
 * Handles two in-run item buttons. Item 1 spends a saved life to continue the run, and item 2
 * spends a star doubler. Both counts come from the keys that Items fills in the shop. Each button
 * hides itself after a delay. If the life button hides without being used, it lets GameController
 * finish the run and clears the checkpoint.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	private GameController gameController;
	private Movement player;
	private string livesKey = "Lifes";
	private string doublersKey = "starsx2";

	public int item;
	public GUIText have;
	private bool clicked;

	private string scorePrevKey = "ScorePrev";
	private string starsPrevKey = "StarsPrev";
	private string extraLifeKey = "exlifeact";

	private int star;
	private int life;

	void Start () 
	{
		star = PlayerPrefs.GetInt(doublersKey);
		life = PlayerPrefs.GetInt(livesKey);
		if(item == 1)
		{
			have.text = "x " + life.ToString();
		}
		else if(item == 2)
		{
			have.text = "x " + star.ToString();
		}

		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			gameController = gameControllerObject.GetComponent<GameController>();
		}
		if(gameController==null)
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
		GameObject playerObject = GameObject.FindGameObjectWithTag ("Player");
		if (playerObject != null) 
		{
			player = playerObject.GetComponent<Movement>();
		}
		if(player==null)
		{
			Debug.Log ("Cannot find 'Movement' script");
		}

		clicked = false;

		// Unless clicked, the button stays up for two seconds after it appears.
		Invoke("Hide", 2);
	}

	void ClearCheckpoint()
	{
		PlayerPrefs.SetInt(scorePrevKey, 0);
		PlayerPrefs.SetInt(starsPrevKey, 0);
		PlayerPrefs.SetInt(extraLifeKey, 0);
		PlayerPrefs.Save();
	}

	void OnMouseDown()
	{
		// player.paused mirrors the Pause object each frame, so clicks are ignored while paused.
		if(!player.paused)
		{
			if(item == 1 && life > 0)
			{
				clicked = true;
				life -= 1;

				//Save Score before lost and Stars before lost
				// Saves the checkpoint that GameController reads after the scene reloads: the
				// flag, the distance and the stars.
				PlayerPrefs.SetInt(extraLifeKey, 1);
				PlayerPrefs.SetInt(scorePrevKey, gameController.distance);
				PlayerPrefs.SetInt(starsPrevKey, player.Stars);

				PlayerPrefs.SetInt(livesKey, life);
				PlayerPrefs.Save();
				have.text = "x " + PlayerPrefs.GetInt(livesKey).ToString();
				// deflost false stops GameController from paying out stars now. canreset true lets
				// Movement reload the scene, and the reloaded GameController reads the checkpoint
				// saved above.
				gameController.deflost = false;
				gameController.exlifeactive = gameController.canreset = true;
				Invoke("Hide", 0.1f);
			}
			else if(item == 2 && star > 0)
			{
				star -= 1;
				PlayerPrefs.SetInt(doublersKey, star);
				PlayerPrefs.Save();
				have.text = "x " + PlayerPrefs.GetInt(doublersKey).ToString();

				// Movement multiplies pickups by bonusstar, so a Star gives 2 and a Star2 gives 6
				// for the rest of this scene.
				player.bonusstar = 2;

				Invoke("Hide", 0.2f);
			}
		}
	}

	void Hide()
	{
		// clicked stops the timed Hide from clearing a checkpoint the player has just saved.
		if (item == 1 && !clicked)
		{
			gameController.canreset = true;
			ClearCheckpoint();
		}
		gameObject.SetActive(false);
	}
}
