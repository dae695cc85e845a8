/*
 * Holds a one-frame jump request set by a click; Movement reads it and clears it each frame.
 */
using UnityEngine;

public class JumpManager : MonoBehaviour {

	public bool jumping;

	void Awake()
	{
		jumping = false;
	}

	void OnMouseDown()
	{
		jumping = true;
		print("press");
	}
}
