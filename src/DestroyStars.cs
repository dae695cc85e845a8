/*
 * Removes this star when something tagged Hit enters its trigger.
 */
using UnityEngine;

public class DestroyStars : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Hit")
		{
			//Destroy the star
			Destroy(gameObject);
		}
	}
		   
}
