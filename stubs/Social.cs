// Stand-in for Unity's Social API (UnityEngine.Social) and its local platform: one local user, and
// the scores and achievement progress reported while that user is signed in, kept in memory.
namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public class SocialPlatform
	{
		public LocalUser localUser = new LocalUser();
		public Dictionary<string, long> scores = new();
		public Dictionary<string, double> progress = new();

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated)
				scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
			callback(localUser.authenticated);
		}

		public void ReportProgress(string achievement, double percent, Action<bool> callback)
		{
			if (localUser.authenticated)
				progress[achievement] = percent;
			callback(localUser.authenticated);
		}

		public void ShowLeaderboardUI()
		{
			// Prints the recorded scores to the console, where Unity opens the platform's
			// leaderboard view; ShowAchievementsUI does the same with progress.
			Debug.Log("Leaderboards: " + string.Join(", ", scores));
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Achievements: " + string.Join(", ", progress));
		}
	}

	public static class Social
	{
		public static SocialPlatform Active = new SocialPlatform();
		public static LocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ReportProgress(string achievement, double percent, Action<bool> callback) => Active.ReportProgress(achievement, percent, callback);
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}
