// Stand-in for the engine's static services: Time, Input, Screen, Application, PlayerPrefs (a plain-text file), Resources, Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get { return Host.FrameTime; } }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		internal static void Advance() { deltaTime = Host.FrameTime * timeScale; time += deltaTime; }
		internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1f; }
	}

	public enum KeyCode { None, Space, Escape }
	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public int fingerId;
	}

	public static class Input
	{
		static bool down, held, up;
		static Vector2 point, last;
		internal static bool touching;
		internal static KeyCode keyDown;
		internal static GameObject tapped;
		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition { get { return point; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		/// <summary>
		/// Only button 0 is known here and other buttons always give false, while Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		/// <summary>
		/// At most one touch is reported here, whatever multiTouchEnabled says, unlike Unity, which
		/// reports every finger on the screen.
		/// </summary>
		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch[] touches { get { return touching ? new[] { GetTouch(0) } : new Touch[0]; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
			return new Touch { position = point, deltaPosition = point - last };
		}

		internal static void Press(Vector2 p) { down = true; held = true; point = last = p; }
		internal static void Move(Vector2 p) { last = point; point = p; }
		internal static void Release() { if (held) up = true; held = false; }
		internal static void EndFrame() { down = false; up = false; last = point; keyDown = KeyCode.None; GUI.typed = null; tapped = null; }

		// OnMouseDown to the object the host tapped, else to the topmost enabled GUITexture under a press, else to the nearest collider a camera's ray meets there.
		internal static void MouseMessages()
		{
			if (!down) return;
			if (tapped != null) { Engine.Send(tapped, "OnMouseDown", false, null); return; }
			GUITexture top = Object.FindObjectsOfType<GUITexture>().Where(g => g.HitTest(point)).Select((g, i) => new { g, i })
				.OrderByDescending(x => x.g.transform.position.z).ThenByDescending(x => x.i).Select(x => x.g).FirstOrDefault();
			if (top != null) { Engine.Send(top.gameObject, "OnMouseDown", false, null); return; }
			foreach (Camera cam in Object.FindObjectsOfType<Camera>().OrderBy(c => c != Camera.main))
			{
				Ray ray = cam.ScreenPointToRay(point);
				if (Physics.Raycast(ray, out RaycastHit hit)) { Engine.Send(hit.collider.gameObject, "OnMouseDown", false, null); return; }
				RaycastHit2D hit2 = Physics2D.Raycast(ray.origin, Vector2.zero, 0);
				if (hit2.collider != null) { Engine.Send(hit2.collider.gameObject, "OnMouseDown", false, null); return; }
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size is a fixed, writable value here; Unity reads it from the real display.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public enum RuntimePlatform { Android }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// The platform is always Android here, wherever the code runs.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static event Action<string, string, LogType> logMessageReceived;
		internal static void Logged(string line) { logMessageReceived?.Invoke(line, string.Empty, LogType.Log); }

		public static void LoadLevel(string name)
		{
			if (!Host.scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
			Engine.pendingScene = name;
		}
		public static void LoadLevel(int index) { LoadLevel(Host.sceneNames[index]); }
		public static void OpenURL(string url)
		{
			// No browser opens, unlike Unity: the URL is only recorded and logged.
			Host.OpenedUrls.Add(url);
			Debug.Log("OpenURL " + url);
		}
	}

	public enum LogType { Log }

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Console.WriteLine(line);
			Application.Logged(line);
		}
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the line in the editor's scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	/// <summary>Saved preferences: a plain-text file (PLAYERPREFS_FILE, else playerprefs.txt), written on every set.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static bool inMemory;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (!inMemory && File.Exists(Path))
				foreach (string line in File.ReadAllLines(Path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
				}
			return values;
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
		static void Set(string key, string value)
		{
			// Every set rewrites the whole file at once, while Unity keeps changes in memory until
			// Save is called or the application quits.
			Values()[key] = value;
			Save();
		}
		public static void Save()
		{
			if (!inMemory) File.WriteAllLines(Path, Values().Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values().TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return Values().TryGetValue(key, out string v) ? v : defaultValue;
		}
		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		/// <summary>The saved preferences, for the host's "prefs" command.</summary>
		public static IEnumerable<KeyValuePair<string, string>> All() { return Values().OrderBy(p => p.Key, StringComparer.Ordinal); }
		internal static void Reset() { inMemory = true; values = new Dictionary<string, string>(); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.assets.TryGetValue(path, out Object o) ? o : null; }
	}
}
