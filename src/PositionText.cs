/*
 * Scales the font to screen height: size 20 on a 960-pixel-high screen gives 40.
 */
using UnityEngine;

public class PositionText : MonoBehaviour {

	public int width;
	public int height;
	public int size;
	
	void Start()
	{
		width = Screen.width;
		height = Screen.height;
		GetComponent<GUIText>().fontSize=height*size/480;
	}
}
