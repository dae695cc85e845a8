// Stand-in for the Unity engine's player loop (UnityEngine): scenes, frames, game time, input and
// PlayerPrefs. The host (example/ or a test) registers the scenes, loads one and runs the frames.
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 1f / 64;
		public static List<(string name, Action build)> scenes = new();
		public static List<GameObject> objects = new();
		public static KeyCode key;
		public static bool mouse, quit;
		internal static List<(MonoBehaviour target, string method, double due)> invokes = new();
		internal static List<GameObject> doomed = new();
		internal static double time, levelTime;
		internal static int level, pending = -1;
		static bool loading;

		public static GameObject Find(string nameOrTag) =>
			objects.FirstOrDefault(g => g.name == nameOrTag && g.activeInHierarchy) ?? GameObject.FindGameObjectWithTag(nameOrTag);

		public static void Load(int index)
		{
			objects.ForEach(Kill);
			objects = new();
			invokes.Clear();
			doomed.Clear();
			level = index;
			levelTime = 0;
			loading = true;
			scenes[index].build();
			loading = false;
			objects.ToList().ForEach(Awaken);
			Active().ForEach(Begin);
		}

		// One frame: Start of new scripts, input, Update, due Invokes, removal of destroyed objects, a pending load.
		public static void Frame(Action input = null)
		{
			time += step * Time.timeScale;
			levelTime += step * Time.timeScale;
			Active().ForEach(Begin);
			input?.Invoke();
			foreach (var m in Active())
				if (m.gameObject.activeInHierarchy)
				{
					Begin(m);
					Send(m, "Update");
				}
			foreach (var i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(i);
				if (i.target)
					Send(i.target, i.method);
			}
			doomed.ForEach(Kill);
			objects.RemoveAll(g => g.destroyed);
			doomed.Clear();
			mouse = false;
			key = KeyCode.None;
			if (pending >= 0)
			{
				var index = pending;
				pending = -1;
				Load(index);
			}
		}

		public static void Send(GameObject g, string method, params object[] args) => Scripts(g).ToList().ForEach(m => Send(m, method, args));

		static void Send(MonoBehaviour m, string method, params object[] args)
		{
			try
			{
				m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal static void Awaken(GameObject g)
		{
			if (loading || !g.activeInHierarchy)
				return;
			foreach (var m in Scripts(g).Where(m => !m.awoken).ToList())
			{
				m.awoken = true;
				Send(m, "Awake");
			}
			g.children.ToList().ForEach(Awaken);
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject g) => g.components.OfType<MonoBehaviour>();

		static List<MonoBehaviour> Active() => objects.Where(g => g.activeInHierarchy).SelectMany(Scripts).Where(m => m.enabled).ToList();

		static void Begin(MonoBehaviour m)
		{
			if (m.started)
				return;
			m.started = true;
			Send(m, "Start");
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			g.children.ToList().ForEach(Kill);
		}
	}

	public static class Application
	{
		public static int loadedLevel => Engine.level;
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(s => s.name == name));
		public static void Quit() => Engine.quit = true;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time => (float)Engine.time;
		public static float timeSinceLevelLoad => (float)Engine.levelTime;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => key == Engine.key;
		/// <summary>
		/// Only button 0 can read as pressed in this stub, whereas Unity also reports the other
		/// mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouse;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs = new();
		static string file;

		// The host names the file (or null to keep prefs in memory): read now, written by Save.
		public static void Load(string path)
		{
			file = path;
			prefs = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new();
		}

		public static IEnumerable<KeyValuePair<string, string>> All => prefs.OrderBy(p => p.Key);
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		/// <summary>
		/// Every value is kept as a string, so GetInt parses what SetString stored; Unity keeps int
		/// and string prefs apart.
		/// </summary>
		public static int GetInt(string key) => int.TryParse(prefs.GetValueOrDefault(key), out var value) ? value : 0;
		public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
		public static void SetInt(string key, int value) => prefs[key] = value.ToString();
		public static void SetString(string key, string value) => prefs[key] = value;

		/// <summary>
		/// With a null file nothing is written, so prefs last only for the process; Unity's Save
		/// writes them to disk.
		/// </summary>
		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
		}
	}
}
