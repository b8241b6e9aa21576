using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the game's tests: a fresh engine (in-memory prefs), every scene registered, a level server on a free port.</summary>
public abstract class Game : IDisposable
{
	static LevelServer server;

	/// <summary>Every line the game logs during the test.</summary>
	protected readonly List<string> log = new List<string>();

	protected Game()
	{
		if (server == null)
		{
			server = new LevelServer(Path.Combine(Path.GetTempPath(), "bikegame-levels-" + Guid.NewGuid().ToString("N")), 0);
			server.Start();
		}
		Host.Reset();
		Scenes.ServerUrl = server.Url;
		Scenes.RegisterAll();
		Application.logMessageReceived += Logged;
	}

	void Logged(string line, string stack, LogType type) { log.Add(line); }

	/// <summary>Loads a scene and runs its first frames.</summary>
	protected static void Load(string scene, float seconds = 0.1f)
	{
		Host.Load(scene);
		Host.Run(seconds);
	}

	protected static string TextOf(string name) { return Host.Get(name).GetComponent<UnityEngine.UI.Text>().text; }
	protected static string Label(string name) { return Host.Get(name).GetComponent<GUIText>().text; }
	protected static bool Active(string name) { return GameObject.Find(name) != null; }
	protected static void Place(string name, float x, float y) { Host.Get(name).transform.position = new Vector3(x, y, 0); }

	/// <summary>The older bike, as the built-in levels, the editor and the player levels spawn it.</summary>
	protected const string Bike = "modified_arj5_3_orgnew(Clone)";

	public void Dispose() { Application.logMessageReceived -= Logged; }
}
