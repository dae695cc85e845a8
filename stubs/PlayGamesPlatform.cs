// Stand-in for the Google Play Games plugin (GooglePlayGames): one platform for the process, kept
// like the local one of the Social stand-in; Activate makes it Social.Active, SignOut signs out.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : SocialPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void SignOut() => localUser.authenticated = false;
	}
}
