// Stand-in for the engine's older GUI: GUITexture/GUIText screen elements and immediate-mode GUI that answers the host's press and typed text.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		// From the transform's x, y (fractions of the screen) plus the pixel inset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition) { return isActiveAndEnabled && GetScreenRect().Contains(screenPosition); }
	}

	public sealed class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Color color = Color.white;
		public Font font;
	}

	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public RectOffset padding = new RectOffset(0, 0, 0, 0);
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}
	public sealed class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle();
	}

	public static class GUI
	{
		internal static string typed;
		internal static void BeginFrame() { Host.Drawn.Clear(); }
		static bool Pressed(Rect r) { return Input.GetMouseButtonDown(0) && r.Contains(Input.mousePosition); }

		public static bool Button(Rect position, string text, GUIStyle style) { Host.Drawn.Add("button " + text + " " + position); return Pressed(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { Host.Drawn.Add("button " + (image != null ? image.name : "") + " " + position); return Pressed(position); }
		public static void Label(Rect position, string text, GUIStyle style) { Host.Drawn.Add("label " + text); }
		public static void DrawTexture(Rect position, Texture image) { Host.Drawn.Add("texture " + (image != null ? image.name : "") + " " + position); }
		// Returns what the host typed this frame (cut to maxLength), else the text given.
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			string result = typed ?? text;
			if (result.Length > maxLength) result = result.Substring(0, maxLength);
			Host.Drawn.Add("textfield " + result);
			return result;
		}
	}
}
