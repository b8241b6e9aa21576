// The scenes the game loads by name, built in code (the engine's scene data), and the Resources assets; each scene file adds its builders with [Scene] / [Assets].
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[AttributeUsage(AttributeTargets.Method)]
public sealed class SceneAttribute : Attribute
{
	public readonly string[] Names;
	public SceneAttribute(params string[] names) { Names = names; }
}

/// <summary>Marks a method that registers Resources assets (prefabs, placeholder textures).</summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class AssetsAttribute : Attribute { }

public static partial class Scenes
{
	/// <summary>The level server the scenes point LevelParser at (the example starts it; tests start their own).</summary>
	public static string ServerUrl;
	public static int ServerPort = 8765;

	public static void RegisterAll()
	{
		var methods = typeof(Scenes).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		foreach (MethodInfo m in methods.Where(m => m.GetCustomAttribute<AssetsAttribute>() != null)) m.Invoke(null, null);
		foreach (MethodInfo build in methods.Where(m => m.GetCustomAttribute<SceneAttribute>() != null))
		{
			foreach (string name in build.GetCustomAttribute<SceneAttribute>().Names)
				Host.RegisterScene(name, build.GetParameters().Length == 0 ? (Action)(() => build.Invoke(null, null)) : () => build.Invoke(null, new object[] { name }));
		}
	}

	/// <summary>The objects kept across scene loads (settings and ads, sounds): a scene's copies destroy themselves when the menu's came first.</summary>
	static void KeptObjects()
	{
		Add<gameConfigs>(Obj("gameConfigs"));
		GameObject sound = Obj("Soundmanager");
		Add<SoundManager>(sound, s =>
		{
			s.bgSource = Add<AudioSource>(sound, a => a.loop = true); s.source1 = Add<AudioSource>(sound); s.source2 = Add<AudioSource>(sound);
			s.source3 = Add<AudioSource>(sound); s.bikeSource = Add<AudioSource>(sound);
			s.clips1 = Clips("sfx", 5); s.clips2 = Clips("bike", 7); s.clips3 = Clips("voice", 1); s.bikeClips = Clips("engine", 2);
		});
	}
	static AudioClip[] Clips(string name, int count) { return Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray(); }

	// ---- shortcuts for building scenes ----

	/// <summary>A GameObject under parent at a local position, with the components given.</summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>Adds a component and sets its inspector values.</summary>
	public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>A blank placeholder texture.</summary>
	public static Texture2D Tex(string name, int width = 64, int height = 64) { return new Texture2D(width, height) { name = name }; }
	public static Sprite Spr(string name) { return Sprite.Create(Tex(name), new Rect(0, 0, 64, 64), Vector2.zero); }
	public static Material Mat(string name) { return new Material((Shader)null) { name = name }; }

	/// <summary>A GUITexture element at screen fraction (x, y) with a w × h pixel inset.</summary>
	public static GUITexture Gui(string name, Transform parent, float x, float y, float w = 100, float h = 60, string texture = null)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, 0);
		return Add<GUITexture>(go, g => { g.pixelInset = new Rect(0, 0, w, h); g.texture = Tex(texture ?? name); });
	}

	public static GUIText GuiLabel(string name, Transform parent, float x, float y, string text = "")
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, 0);
		return Add<GUIText>(go, t => t.text = text);
	}

	/// <summary>A UI button (with its Image) wired to the script method it stands for.</summary>
	public static Button Btn(string name, Transform parent, UnityAction onClick = null)
	{
		GameObject go = Obj(name, parent, 0, 0, 0, typeof(RectTransform));
		Add<Image>(go);
		Button b = Add<Button>(go);
		if (onClick != null) b.onClick.AddListener(onClick);
		return b;
	}

	public static Text Txt(string name, Transform parent, string text = "")
	{
		GameObject go = Obj(name, parent, 0, 0, 0, typeof(RectTransform));
		return Add<Text>(go, t => t.text = text);
	}

	public static Image Img(string name, Transform parent)
	{
		return Add<Image>(Obj(name, parent, 0, 0, 0, typeof(RectTransform)));
	}

	/// <summary>A camera (tag "MainCamera" makes it Camera.main).</summary>
	public static Camera Cam(string name, Transform parent = null, float x = 0, float y = 0, float z = -10, string tag = "Untagged")
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.tag = tag;
		return Add<Camera>(go);
	}
}
