/*
 * Removes objects that touch this trigger while the run is live, and ends the run when the player
 * touches it. It shares the end flag on the Sky object's ScrollBg.
 */
using UnityEngine;

//Destroy everything that touches this object

public class DestroyByContact : MonoBehaviour {

	private ScrollBg script;

	void Start ()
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
	}


	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			script.end = true;
		}

		// Once end is set, nothing more is removed. Objects with a parent are removed whole; the
		// player is never destroyed here.
		if(!script.end)
			if(col.gameObject.transform.parent)
			{
				Destroy(col.gameObject.transform.parent.gameObject);
			}
			else if(col.gameObject.tag != "Player")
			{
				Destroy(col.gameObject);
			}
	}
}
