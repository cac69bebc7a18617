using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// The start: plays the Unity player's part for the home screen. It loads HomeScene through the
/// engine stand-in, runs the frame loop and takes typed lines until the end of input:
/// click NAME | drag NAME X Y | key Escape | wait SECONDS | show NAME.
/// The save folder is the first argument, else the user's local application data.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Application.persistentDataPath = args.Length > 0 ? args[0]
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EscapeGame");
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
		Engine.LoadScene("HomeScene");
		Engine.Run(0.5f);
		Console.WriteLine("> ready: click NAME | drag NAME X Y | key Escape | wait SECONDS | show NAME");
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			GameObject go = w.Length > 1 ? Engine.FindAny(w[1]) : null;
			if (w.Length > 1 && w[0] != "wait" && w[0] != "key" && go == null) { Console.WriteLine("> no object " + w[1]); continue; }
			switch (w[0])
			{
				case "click": Console.WriteLine("> pressed " + Name(Engine.Click(go))); Engine.Run(0.5f); break;
				case "drag": Engine.Drag(go, new Vector3(Number(w[2]), Number(w[3]))); Engine.Run(0.5f); break;
				case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Run(0.5f); break;
				case "wait": Engine.Run(Number(w[1])); break;
				case "show": Show(go); break;
				default: Console.WriteLine("> unknown command " + w[0]); break;
			}
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static string Name(GameObject go) { return ReferenceEquals(go, null) ? "nothing" : go.name; }

	static void Show(GameObject go)
	{
		Text text = go.GetComponent<Text>();
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		Console.WriteLine("> " + go.name + (go.activeInHierarchy ? " shown" : " hidden") + " at " + go.transform.position
			+ (text != null ? " text \"" + text.text + "\"" : "") + (sprite != null && sprite.sprite != null ? " sprite " + sprite.sprite.name : "")
			+ " in " + Application.loadedLevelName);
	}
}
