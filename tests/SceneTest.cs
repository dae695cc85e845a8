/*
 * Test helpers over the example: Begin resets the in-memory prefs and the Play Games records,
 * rebuilds the menu through Program.Start and feeds commands as Program.Do would from input. All
 * state is static, so tests run one at a time.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's "Start" scene afresh with the given prefs (key=value words), then feeds it commands.
public abstract class SceneTest
{
	protected static void Begin(string prefs, params string[] commands)
	{
		PlayerPrefs.Load(null);
		foreach (var pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			PlayerPrefs.SetString(pref.Split('=')[0], pref.Split('=')[1]);
		PlayGamesPlatform.Instance.scores.Clear();
		PlayGamesPlatform.Instance.progress.Clear();
		Program.Start();
		Run(commands);
	}

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands)
			Program.Do(command);
	}

	protected static bool Shown(string name) => Engine.Find(name) != null;
	protected static T Get<T>(string name) where T : class => Engine.Find(name).GetComponent<T>();
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static ICollection<string> Achievements => PlayGamesPlatform.Instance.progress.Keys;
}
