/*
 * Escape or a click toggles pause: game time stops through Time.timeScale and pauseobj is shown,
 * and Movement copies paused each frame. Awake resets time to normal speed, because timeScale
 * carries over when a scene reloads.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameObject pauseobj;
	public bool paused;
	private ScrollBg script;
	
	void Awake()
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
		Time.timeScale = 1f;
		paused = false;
		pauseobj.SetActive (false);
	}
	
	void Update()
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			PauseFunction();
		}
	}

	void OnMouseDown()
	{
		PauseFunction();
	}
	
	void PauseFunction()
	{
		// Pause requests are ignored once the run has ended.
		if(!script.end)
		{
			if(!paused)
			{
				Time.timeScale = 0f;
				paused = true;
			}
			else 
			{
				Time.timeScale = 1f;
				paused = false;
			}
			
			pauseobj.SetActive (paused);
		}
	}
}
