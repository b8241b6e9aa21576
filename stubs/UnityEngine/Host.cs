// Stand-in for the engine host's side (not an engine API): scenes and assets registered by the example, frames, input, pause, reset.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> sceneNames = new List<string>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>URLs passed to Application.OpenURL, in order.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();
		/// <summary>What GUI.Label / GUI.Button / GUI.DrawTexture drew in the last frame.</summary>
		public static readonly List<string> Drawn = new List<string>();
		public const float FrameTime = 0.02f;

		public static void RegisterScene(string name, Action builder)
		{
			if (!scenes.ContainsKey(name)) sceneNames.Add(name);
			scenes[name] = builder;
		}
		/// <summary>Registers an asset for Resources.Load(path).</summary>
		public static void RegisterAsset(string path, Object asset) { assets[path] = asset; }
		/// <summary>Builds a prefab: an object outside every scene that only Instantiate brings to life.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			GameObject go = null;
			Engine.deferring++;
			try { go = build(); }
			finally { Engine.deferring--; }
			MarkAsset(go);
			return go;
		}
		static void MarkAsset(GameObject go)
		{
			go.asset = true;
			Engine.Unregister(go);
			foreach (Transform c in go.transform.children) MarkAsset(c.gameObject);
		}

		/// <summary>Loads a scene at once (as the engine's editor opens one).</summary>
		public static void Load(string name) { Engine.pendingScene = name; Engine.LoadScene(); }

		/// <summary>Runs one frame; an exception thrown by a script during it is rethrown after the frame.</summary>
		public static void Frame()
		{
			Engine.errors.Clear();
			Engine.Frame();
			if (Engine.errors.Count > 0) throw new AggregateException(Engine.errors.ToArray());
		}
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.0001f; t += FrameTime) Frame();
		}

		/// <summary>The active object of that name, or an error naming it.</summary>
		public static GameObject Get(string name)
		{
			return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
		}

		/// <summary>Taps an object: a Button's onClick, a press at a GUITexture's centre, or a press on a collider.</summary>
		public static void Tap(string name) { Tap(Get(name)); }
		public static void Tap(GameObject go)
		{
			var button = go.GetComponent<UI.Button>();
			if (button != null)
			{
				if (button.interactable && button.enabled) button.onClick.Invoke();
				Frame();
				return;
			}
			Input.Press(ScreenPoint(go));
			if (go.GetComponent<GUITexture>() == null) Input.tapped = go;
			Frame();
			Input.Release();
			Frame();
		}

		/// <summary>Holds a touch (and the mouse) on an object while frames run.</summary>
		public static void Hold(string name, float seconds)
		{
			GameObject go = Get(name);
			Vector2 p = ScreenPoint(go);
			Input.Press(p);
			Input.touching = true;
			try { Run(seconds); }
			finally { Input.touching = false; Input.Release(); }
			Frame();
		}

		/// <summary>Drags from an object's screen point by dx pixels over a quarter second.</summary>
		public static void Drag(string name, float dx)
		{
			Vector2 p = ScreenPoint(Get(name));
			Input.Press(p);
			Frame();
			for (int i = 1; i <= 12; i++) { Input.Move(new Vector2(p.x + dx * i / 12f, p.y)); Frame(); }
			Input.Release();
			Frame();
		}

		public static void Key(KeyCode key) { Input.keyDown = key; Frame(); }
		public static void Type(string text) { GUI.typed = text; Frame(); }

		/// <summary>OnApplicationPause(paused) to every script, as leaving and returning to the app does.</summary>
		public static void Pause(bool paused) { Engine.Broadcast("OnApplicationPause", paused); }

		/// <summary>Where an object is on screen: its GUITexture rect centre, else its position seen by the camera it sits under (or the main camera).</summary>
		public static Vector2 ScreenPoint(GameObject go)
		{
			var gt = go.GetComponent<GUITexture>();
			if (gt != null) return gt.GetScreenRect().center;
			Camera cam = null;
			for (Transform t = go.transform; t != null && cam == null; t = t.parent) cam = t.GetComponent<Camera>();
			cam = cam ?? Camera.main ?? Object.FindObjectsOfType<Camera>().FirstOrDefault();
			if (cam == null) return new Vector2(Screen.width / 2f, Screen.height / 2f);
			return cam.WorldToScreenPoint(go.transform.position);
		}

		/// <summary>Clears objects, scenes' state, time, input and preferences (kept in memory only).</summary>
		public static void Reset()
		{
			Engine.Reset();
			Time.Reset();
			Input.Release();
			Input.EndFrame();
			PlayerPrefs.Reset();
			OpenedUrls.Clear();
			Drawn.Clear();
			Application.loadedLevelName = null;
			Application.loadedLevel = -1;
			Screen.width = 1280; Screen.height = 720;
		}
	}
}
