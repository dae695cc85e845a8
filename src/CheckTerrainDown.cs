/*
 * Turns an entering Ground-tagged collider solid so it can be stood on.
 */
using UnityEngine;

public class CheckTerrainDown : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Ground")
		{
			col.GetComponent<Collider2D>().isTrigger=false;
		}
	}
}
