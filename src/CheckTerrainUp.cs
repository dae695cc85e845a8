/*
 * Turns an entering Ground-tagged collider into a trigger so objects pass through it.
 */
using UnityEngine;

public class CheckTerrainUp : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Ground")
		{
			col.GetComponent<Collider2D>().isTrigger=true;
		}
	}
}
