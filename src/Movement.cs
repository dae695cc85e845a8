/*
 * Drives the player character. Awake finds the shared ScrollBg, GameController, JumpManager and
 * Pause objects by tag. Each frame, a jump request becomes an upward force, with one jump and one
 * double jump allowed until the character lands on Ground. Touching a Destroyer or Hit trigger
 * sets the ScrollBg end flag, and star pickups add to Stars, which GameController reads and saves.
 * Once the run has ended and GameController allows a reset, a key press or a click reloads the
 * scene.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	//Basic movement and anim manager and control for 1 character

	private bool grounded=true;
	[HideInInspector]
	public bool candash = false;
	public float jumpForce;
	[HideInInspector]
	public bool paused;
	private Animator anim;
	public bool jump = false;
	public bool doublejump = false;
	[HideInInspector]
	public ScrollBg script;
	[HideInInspector]
	public GameController script2;
	private Pause pause;
	private JumpManager jumpManager;
	[HideInInspector]
	public int Stars;
	[HideInInspector]
	public int bonusstar = 1;

	
	void Awake ()
	{
		GameObject scrollBackground = GameObject.FindGameObjectWithTag("Sky");
		if(scrollBackground!=null)
		{
			script=scrollBackground.GetComponent<ScrollBg>();
		}
		if(script==null)
		{
			Debug.Log ("Cannot find 'ScrollBg' script");
		}
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			script2 = gameControllerObject.GetComponent<GameController>();
		}
		if(script2==null)
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
		GameObject jumpManagerObject = GameObject.FindGameObjectWithTag ("JumpManager");
		if (jumpManagerObject != null) 
		{
			jumpManager = jumpManagerObject.GetComponent<JumpManager>();
		}
		if(jumpManager==null)
		{
			Debug.Log ("Cannot find 'JumpManager' script");
		}
		GameObject pauseObject = GameObject.FindGameObjectWithTag ("Pause");
		if (pauseObject != null) 
		{
			pause = pauseObject.GetComponent<Pause>();
		}
		if(pause==null)
		{
			Debug.Log ("Cannot find 'Pause' script");
		}
		
		// This uses jumpManager without a null check. A scene with no JumpManager-tagged object will
		// throw here.
		jumpManager.jumping = false;
		paused = false;

		anim = GetComponent<Animator>();
	}

	void Update ()
	{
		// Copied each frame so ItemManager can read the pause state from the player.
		paused = pause.paused;
		
		//on final
		if (script.end && script2.canreset)
		{
			if (Input.GetKeyDown (KeyCode.R) || Input.GetMouseButtonDown(0))
			{
				//new game, reload scene
				Application.LoadLevel (Application.loadedLevel);
			}
		}

		
		else if(!paused && !script.end)
		{	
			grounded = anim.GetBool("Ground");
			//Jumping
			if(!jump || !doublejump)
			{	
				if (jumpManager.jumping)
				{
					if(jump)
					{
						doublejump = true;
					}
					else 
					{
						jump = true;
					}
					anim.SetTrigger("Jump"); 
						
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
						
					// If the character is already falling faster than 1 unit per second, half the
					// force is added again so a mid-fall jump still lifts.
					if(GetComponent<Rigidbody2D>().velocity.y < -1)
					{
						GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce/2));
					}
					grounded = false;
					anim.SetBool("Ground", grounded);					
				}
			}
		}
		
		// Cleared in every branch, so a click made while paused or after the end is dropped rather
		// than replayed later.
		jumpManager.jumping = false;
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "Ground")
		{
			grounded = true;
			jump = false;
			doublejump = false;
			anim.SetBool("Ground", grounded);
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Destroyer" || col.gameObject.tag == "Hit")
		{
			anim.SetBool("Dead", true);
			script.end = true;
		}
		if(col.gameObject.tag == "Star")
		{
			Stars += bonusstar;
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag == "Star2")
		{
			// A Star2 is worth three times the multiplier.
			Stars += bonusstar * 3;
			Destroy(col.gameObject);
		}
	}
}
