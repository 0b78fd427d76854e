// Stand-in for the Unity engine (UnityEngine): values, time, PlayerPrefs, input, IMGUI, WWW and the device's parts,
// which print what they do. Only the members that the game's scripts and the example call.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// Never reaches max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 here; Unity reports the real screen's size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class RenderSettings
	{
		public static Color fogColor;
	}

	public static class Debug
	{
		/// <summary>
		/// A null message throws here, while Unity logs "Null".
		/// </summary>
		public static void Log(object message) => Host.Print(message.ToString());
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => loadedLevel < 0 ? "" : Host.scenes[loadedLevel].name;
		public static void LoadLevel(int index) => Host.pendingLevel = index;
		public static void LoadLevel(string name) => Host.pendingLevel = Host.scenes.FindIndex(s => s.name == name);
		/// <summary>
		/// Only passes "quit" to Host.Print; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() => Host.Print("quit");
		public static void OpenURL(string url) => Host.Print("open url: " + url);
	}

	// Typed values, written to the host's file at each change.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t', 3)))
				values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
		}

		static T Get<T>(string key, T otherwise) => values.TryGetValue(key, out object v) && v is T t ? t : otherwise;

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => Get(key, 0);
		public static float GetFloat(string key) => Get(key, 0f);
		public static string GetString(string key) => Get(key, "");
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
	}

	public enum KeyCode { None, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static KeyCode down, up;
		public static Touch[] touches { get; internal set; } = new Touch[0];
		/// <summary>
		/// Only the single key that the host put in down reads as pressed; Unity reports each key
		/// pressed this frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => key == down;
		public static bool GetKeyUp(KeyCode key) => key == up;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The format and mipmap arguments are ignored; Unity builds the texture with them.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Light : Component
	{
		public float intensity;
	}

	public class Camera : Component
	{
		public Color backgroundColor;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// Prints the clip's name and plays no sound, unlike Unity.
		/// </summary>
		public void Play() => Host.Print("sound: " + clip.name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.Print("sound: " + clip.name);
	}

	public class Collider : Component { }

	// A box of this size around its object's position, in world axes.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider o)
		{
			Vector3 d = transform.position - o.transform.position, s = (size + o.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}
	}

	// A real HTTP GET through .NET's HttpClient, which takes its proxy from http_proxy.
	public class WWW
	{
		readonly Task<byte[]> download;

		public WWW(string url) => download = Get(url);

		static async Task<byte[]> Get(string url)
		{
			using HttpClient client = new HttpClient();
			HttpResponseMessage response = await client.GetAsync(url);
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsByteArrayAsync();
		}

		public bool isDone => download.IsCompleted;
		public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;
		public string text => Encoding.UTF8.GetString(download.Result);

		// The texture takes the PNG's size, from its IHDR chunk.
		public void LoadImageIntoTexture(Texture2D texture)
		{
			// Only the size is taken and no pixels are loaded, unlike Unity, which decodes the
			// image into the texture.
			texture.width = BinaryPrimitives.ReadInt32BigEndian(download.Result.AsSpan(16));
			texture.height = BinaryPrimitives.ReadInt32BigEndian(download.Result.AsSpan(20));
		}
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter }

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public TextAnchor alignment;
		public bool wordWrap;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), box = new GUIStyle();
	}

	// Immediate-mode GUI: each call of the frame is recorded in Host.Calls; a button takes the host's click of this frame.
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin = new GUISkin();
		internal static Vector2 offset;
		static bool inWindow;

		static Rect Record(string kind, Rect rect, string text, Texture image = null)
		{
			rect = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
			Host.Calls.Add(new GuiCall(kind, rect, text, image));
			return rect;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect rect = Record("Button", position, text);
			if (Host.click is not Vector2 p || !rect.Contains(p) || !inWindow && Host.windows.Any(w => w.Contains(p))) return false;
			Host.click = null;
			return true;
		}

		public static void Label(Rect position, string text) => Record("Label", position, text);
		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text);
		public static void Box(Rect position, string text) => Record("Box", position, text);
		public static void Box(Rect position, string text, GUIStyle style) => Record("Box", position, text);
		public static void Box(Rect position, Texture image, GUIStyle style) => Record("Box", position, null, image);
		public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", position, null, image);

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Record("Window", clientRect, text);
			inWindow = true;
			offset = new Vector2(clientRect.x, clientRect.y);
			func(id);
			offset = Vector2.zero;
			inWindow = false;
			return clientRect;
		}

		// A touch dragged across the view scrolls it, within the view's height.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Record("ScrollView", position, null);
			scrollPosition.y = Math.Clamp(scrollPosition.y - Host.drag.y, 0, Math.Max(0, viewRect.height - position.height));
			offset = new Vector2(position.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() => offset = Vector2.zero;
	}
}
