// The start: does the engine's part (registers the scenes, starts the level server, loads a scene) and reads typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The scene comes from the first argument, or "MENU_BIKEMASTER" when there is none. The port
	/// comes from LEVEL_SERVER_PORT, or Scenes.ServerPort when that variable is unset. The level
	/// server's folder is "levels" under the current working directory.
	/// </summary>
	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "MENU_BIKEMASTER";
		string port = Environment.GetEnvironmentVariable("LEVEL_SERVER_PORT");
		// int.Parse is not inside Run, so a LEVEL_SERVER_PORT that is not a whole number throws
		// here and ends the program before the server starts.
		var server = new LevelServer(Path.Combine(Directory.GetCurrentDirectory(), "levels"), port != null ? int.Parse(port) : Scenes.ServerPort);
		server.Start();
		// The editor scenes' builders copy Scenes.ServerUrl into their LevelParser, so it is set
		// before RegisterAll and before any scene loads.
		Scenes.ServerUrl = server.Url;
		Scenes.RegisterAll();
		Console.WriteLine("Level server at " + server.Url + "; loading " + scene);
		// Load and the first 0.1 run each go through Run, so a failing scene prints "error: ..."
		// and the command loop still starts.
		Run(() => Host.Load(scene));
		Run(() => Host.Run(0.1f));
		string line;
		// The loop ends at end of input (ReadLine returns null) or at a "quit" line. Trimmed blank
		// lines and lines starting with "#" are skipped without an echo.
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "quit") break;
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			Run(() => Command(line));
		}
		server.Stop();
		return 0;
	}

	static void Run(Action action)
	{
		// Any exception is printed rather than rethrown. For an AggregateException only the first
		// inner exception's message is shown.
		try { action(); }
		catch (Exception ex) { Console.WriteLine("error: " + (ex is AggregateException a ? a.InnerExceptions[0].Message : ex.Message)); }
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under every system locale. A non-number
	/// throws FormatException, which the caller's Run prints.
	/// </summary>
	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Command(string line)
	{
		// The line is trimmed and non-empty here, so w has at least one word. rest is everything
		// after the command word and one space, e.g. "tap Play Button" gives w[0] "tap" and rest
		// "Play Button".
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Length > w[0].Length ? line.Substring(w[0].Length + 1) : "";
		switch (w[0])
		{
			case "tap": Host.Tap(rest); break;
			// For hold and drag, the last word is a number and the words between it and the
			// command are the name. "hold ForwardInput 2" gives "ForwardInput" and 2. With no
			// further word, Num("hold") throws and Run prints it.
			case "hold": Host.Hold(string.Join(" ", w.Skip(1).Take(w.Length - 2)), Num(w[w.Length - 1])); break;
			case "drag": Host.Drag(string.Join(" ", w.Skip(1).Take(w.Length - 2)), Num(w[w.Length - 1])); break;
			// The KeyCode name is matched without regard to case. An unknown name throws
			// ArgumentException, which Run prints.
			case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); break;
			case "type": Host.Type(rest); break;
			case "move":
				// The last two words are x and y, and the words before them are the object's name.
				// "move Bike 3 1.5" sets x 3 and y 1.5 and keeps z.
				GameObject go = Host.Get(string.Join(" ", w.Skip(1).Take(w.Length - 3)));
				go.transform.position = new Vector3(Num(w[w.Length - 2]), Num(w[w.Length - 1]), go.transform.position.z);
				break;
			// wait, show, prefs and unknown commands return early, so they skip the extra 0.1 run
			// after the switch.
			case "wait": Host.Run(Num(w[1])); return;
			case "scene": Host.Load(rest); break;
			case "show": Show(); return;
			case "prefs":
				foreach (var p in PlayerPrefs.All()) Console.WriteLine("  " + p.Key + " = " + p.Value);
				return;
			default: Console.WriteLine("unknown command: " + w[0]); return;
		}
		Host.Run(0.1f);
	}

	// The scene, its active texts and labels, its active buttons, and the URLs opened so far.
	static void Show()
	{
		// Time.time is printed with two decimals under the invariant culture.
		Console.WriteLine("scene: " + Application.loadedLevelName + "  time: " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
		foreach (var t in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>()) Console.WriteLine("  text " + t.name + ": " + t.text.Replace("\n", " "));
		foreach (var t in UnityEngine.Object.FindObjectsOfType<GUIText>()) Console.WriteLine("  guitext " + t.name + ": " + t.text);
		foreach (string d in Host.Drawn) Console.WriteLine("  gui " + d);
		foreach (var b in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>()) Console.WriteLine("  button " + b.name + (b.interactable ? "" : " (not interactable)"));
		foreach (var g in UnityEngine.Object.FindObjectsOfType<GUITexture>()) Console.WriteLine("  guitexture " + g.name + (g.texture != null ? " [" + g.texture.name + "]" : ""));
		foreach (string u in Host.OpenedUrls) Console.WriteLine("  url " + u);
	}
}
