// The example does the engine's part: it loads the scene "Start" and feeds the scenes the commands
// typed on standard input, one a line. The optional argument is the PlayerPrefs file.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// No argument gives a null path, so prefs start empty and Save writes no file.
		PlayerPrefs.Load(args.FirstOrDefault());
		Start();
		string line;
		// Quit is checked before each read, so input after Application.Quit is left unread.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Start()
	{
		// List order gives the build indices: Load(0) builds the menu, and LoadLevel by name
		// searches this list.
		Engine.scenes = new() { ("Start", Scenes.Menu), ("Monster Run", Scenes.Game) };
		// Reset because the tests call Start again after an earlier run may have quit.
		Engine.quit = false;
		Engine.Load(0);
	}

	public static void Do(string line)
	{
		// The second and third words are looked up as names or tags before the command is known,
		// and either may be null.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var a = words.Length > 1 ? Engine.Find(words[1]) : null;
		var b = words.Length > 2 ? Engine.Find(words[2]) : null;
		switch (words.FirstOrDefault())
		{
			// A failed guard falls through to default. The flag is set in the frame's input step,
			// before Update, and Frame clears it afterwards.
			case "tap" when a:
				Engine.Frame(() => { Engine.mouse = true; Engine.Send(a, "OnMouseDown"); });
				break;
			case "key" when words.Length > 1 && Enum.TryParse(words[1], true, out KeyCode key):
				Engine.Frame(() => Engine.key = key);
				break;
			// One trigger is enough for OnTriggerEnter2D with the other's collider. Two solid
			// colliders, such as Player and Ground, get OnCollisionEnter2D with a Collision2D
			// naming the other.
			case "touch" when a?.GetComponent<Collider2D>() is { } colliderA && b?.GetComponent<Collider2D>() is { } colliderB:
				var method = colliderA.isTrigger || colliderB.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
				Engine.Frame(() =>
				{
					Engine.Send(a, method, method == "OnTriggerEnter2D" ? colliderB : new Collision2D { gameObject = b });
					Engine.Send(b, method, method == "OnTriggerEnter2D" ? colliderA : new Collision2D { gameObject = a });
				});
				break;
			case "wait" when words.Length > 1 && float.TryParse(words[1], out var seconds):
				// Only whole frames of 1/64 s run: wait 2.1 runs Math.Round(134.4) = 134 frames.
				// That equals the game time only while Time.timeScale is 1.
				for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
					Engine.Frame();
				break;
			case "show":
				Show();
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.All)
					Console.WriteLine(pref.Key + "=" + pref.Value);
				break;
			case null:
				break;
			default:
				Console.WriteLine("unknown name or command: " + line);
				break;
		}
	}

	// Each active object with its enabled components and their public fields, as an inspector shows them.
	static void Show()
	{
		Console.WriteLine("scene " + Engine.scenes[Application.loadedLevel].name);
		foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
		{
			Console.WriteLine(g.name + (g.tag == "Untagged" ? "" : " (" + g.tag + ")") + (g.transform.parent ? " in " + g.transform.parent.gameObject.name : ""));
			// Only Behaviours that are switched off are skipped; plain components always show.
			foreach (var c in g.components.Where(c => (c as Behaviour)?.enabled != false))
				Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields()
					.Where(f => !f.IsDefined(typeof(HideInInspector), false)).Select(f => f.Name + "=" + Text(f.GetValue(c)))));
		}
	}

	static string Text(object value) => value switch
	{
		null => "None",
		string s => "\"" + s + "\"",
		System.Collections.IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]",
		_ => value.ToString()
	};
}
