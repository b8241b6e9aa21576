// Stand-in for the engine's drawing side (not rebuilt): cameras, renderers, materials, blank textures, audio and animation keep the values set on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
		}
		// The screen's height spans 2 x orthographicSize world units around the camera; the ray looks along the camera's forward.
		public Ray ScreenPointToRay(Vector3 p)
		{
			// Every camera is treated as orthographic here, and fieldOfView and the orthographic
			// flag are ignored. Unity casts perspective rays from a camera whose orthographic flag
			// is false.
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 origin = transform.position + transform.right * ((p.x - Screen.width / 2f) * unit) + transform.up * ((p.y - Screen.height / 2f) * unit);
			return new Ray(origin, transform.forward);
		}
		internal Vector2 WorldToScreenPoint(Vector3 world)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 d = world - transform.position;
			return new Vector2(Screen.width / 2f + Vector3.Dot(d, transform.right) / unit, Screen.height / 2f + Vector3.Dot(d, transform.up) / unit);
		}
	}

	public sealed class GUILayer : Behaviour { }

	public class Shader : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { color = source.color; shader = source.shader; name = source.name; mainTexture = source.mainTexture; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 o) ? o : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		Material[] _materials;
		public Material sharedMaterial = new Material((Shader)null);
		// Reading material gives this renderer its own copy of the shared one.
		public Material material
		{
			get { return _material ?? (_material = new Material(sharedMaterial)); }
			set { _material = value; }
		}
		public Material[] materials
		{
			get { return _materials ?? (_materials = new[] { material }); }
			set { _materials = value; }
		}
	}
	public sealed class MeshRenderer : Renderer { }
	public sealed class SkinnedMeshRenderer : Renderer { }
	public sealed class SpriteRenderer : Renderer { }

	public class Texture : Object
	{
		public int width, height;
	}
	public enum TextureFormat { RGB24, RGBA32 }
	// A blank placeholder with a name and a size; its PNG form holds just that size.
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear) : this(width, height) { }
		/// <summary>
		/// Empty: no pixels are read or applied, where Unity copies screen pixels into the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		/// <summary>
		/// Writes only a marker and the size, not a real PNG image as Unity does, so LoadImage
		/// reads back only this form.
		/// </summary>
		public byte[] EncodeToPNG()
		{
			var ms = new MemoryStream();
			var w = new BinaryWriter(ms);
			w.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' });
			w.Write(width);
			w.Write(height);
			return ms.ToArray();
		}
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 12 || data[1] != 'P') return false;
			width = BitConverter.ToInt32(data, 4);
			height = BitConverter.ToInt32(data, 8);
			return true;
		}
	}
	public sealed class RenderTexture : Texture { }

	public sealed class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" }; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
	}

	public static class Graphics
	{
		/// <summary>
		/// Does nothing, where Unity renders source into dest through the material.
		/// </summary>
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public sealed class AudioClip : Object { }
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		// The delay is not kept: nothing is heard, only that it plays.
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class Animation : Behaviour
	{
		public string current;
		public void CrossFade(string animation) { current = animation; }
	}

	public sealed class Font : Object { }
}
