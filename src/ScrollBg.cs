using UnityEngine;

//Scrolling the texture of the background

public class ScrollBg : MonoBehaviour {

	public float speed;
	[HideInInspector]
	public bool end;
	
	void Update()
	{
		if(!end)
		{
			// The % 1 keeps the texture offset in [0,1). Scrolling stops once the run ends.
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time*speed%1, 0);	
		}
	}
	
}
