/*
 * Signs the player in to Google Play Games at start and toggles sign-in or sign-out on each click,
 * switching between two sprites. signed starts true and sout is shown until the first
 * authentication callback reports its result.
 */
using UnityEngine;
using GooglePlayGames;

public class Login : MonoBehaviour {

	public Sprite sin;
	public Sprite sout;
	private SpriteRenderer spriteRenderer;
	public bool signed;
	
	void Start()
	{
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();

		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = sout;
		signed = true;

		Social.localUser.Authenticate((bool success) => {
			if (success) 
			{

				spriteRenderer.sprite = sout;
				signed = true;
			} 
			else 
			{
				spriteRenderer.sprite = sin;
				signed = false;
			}
		});

	}

	void OnMouseDown()
	{
		// A failed callback leaves signed false, so the next click tries again.
		if(!signed)
		{
			// authenticate user:
			Social.localUser.Authenticate((bool success) => {
				if (success) 
				{
					Debug.Log("You've successfully logged in");
					spriteRenderer.sprite = sout;
					signed = true;
				} 
				else 
				{
					Debug.Log("Login failed for some reason");
					spriteRenderer.sprite = sin;
					signed = false;
				}
			});
		}
		else
		{
			signed = false;
			spriteRenderer.sprite = sin;
			((PlayGamesPlatform)Social.Active).SignOut();
		}
	}
}
