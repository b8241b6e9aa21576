using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the game's tests: a fresh engine (in-memory prefs), every scene registered, a level server on a free port.</summary>
public abstract class Game : IDisposable
{
	static LevelServer server;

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
	}

	/// <summary>Loads a scene and runs its first frames.</summary>
	protected static void Load(string scene, float seconds = 0.1f)
	{
		Host.Load(scene);
		Host.Run(seconds);
	}

	protected static string TextOf(string name) { return Host.Get(name).GetComponent<UnityEngine.UI.Text>().text; }

	public virtual void Dispose() { }
}
