// Stand-in for the Unity engine's built-in components and services (renderers, 2D colliders, camera, audio,
// input, time, application, resources, UI text): not the real engine. Nothing is drawn or heard; each member
// keeps Unity's meaning so that the game's scripts run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Texture2D : Object
	{
		public int width, height;
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		/// <summary>
		/// Does nothing here; Unity's Apply uploads the pixels set before it to the graphics card.
		/// </summary>
		public void Apply() { }
	}

	public class GUIStyle
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	/// <summary>Marks a collider that moves: contacts are reported only where one side has a body.</summary>
	public class Rigidbody2D : Component
	{
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Rect WorldRect() { return new Rect(transform.position.x, transform.position.y, 0, 0); }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Rect WorldRect()
		{
			Vector3 s = transform.lossyScale, p = transform.position;
			float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
			return new Rect(p.x + offset.x * s.x - w / 2, p.y + offset.y * s.y - h / 2, w, h);
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>The nearest enabled, active collider along the ray; one holding the origin is hit at distance 0.
		/// With a zero direction, the topmost collider at the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D best = new RaycastHit2D();
			float bestDistance = float.MaxValue;
			foreach (Collider2D c in Engine.Colliders())
			{
				float d;
				if (Engine.RayHits(c.WorldRect(), origin, direction, out d) && d < bestDistance)
				{
					bestDistance = d;
					best = new RaycastHit2D { collider = c, distance = d };
				}
			}
			if (best.collider != null && bestDistance == 0)
				best.collider = Engine.Topmost(Engine.Colliders().Where(c => c.WorldRect().Contains(origin)));
			return best;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		/// <summary>Counts the plays; no sound is made.</summary>
		public int playCount;
		public void Play() { playCount++; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect = 1.5f;
		/// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (Transform t in Engine.All())
				{
					Camera c = t.gameObject.GetComponent<Camera>();
					if (c != null && c.enabled && t.gameObject.tag == "MainCamera" && t.gameObject.activeInHierarchy) return c;
				}
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z + c.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
		}
	}

	public static class Screen
	{
		public static int width = 980;
		public static int height = 640;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	/// <summary>
	/// Only three keys here, and their numeric values are not Unity's, whose KeyCode has a member
	/// for every key.
	/// </summary>
	public enum KeyCode { None, Escape, Menu }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButtonDown(int b) { return down[b]; }
		public static bool GetMouseButtonUp(int b) { return up[b]; }
		public static bool GetKey(KeyCode k) { return keys.Contains(k); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log.WriteLine(message); }
		public static void LogWarning(object message) { Engine.log.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Engine.log.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are lost when the process ends; Unity keeps PlayerPrefs
		/// on disk between runs. This stub holds ints alone.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		/// <summary>Set by the host and the tests.</summary>
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "escape-game");
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		/// <summary>Links asked for; they are printed, never opened.</summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested { get; internal set; }

		/// <summary>Loads at the end of the current frame, as Unity does.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void LoadLevel(int index) { LoadLevel(index >= 0 && index < Engine.sceneOrder.Count ? Engine.sceneOrder[index] : "#" + index); }
		/// <summary>
		/// Always 1, as if every scene were fully available; Unity reports how much of a streamed
		/// level has downloaded.
		/// </summary>
		public static float GetStreamProgressForLevel(string name) { return 1f; }
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL (not opened): " + url); }
		/// <summary>
		/// Only sets quitRequested for the host's loop to see; Unity's Quit shuts the player down.
		/// </summary>
		public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
	}

	public static class Resources
	{
		/// <summary>Placeholder sprites: one per PNG file in the resources folder's path, named after its file.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Engine.resourcesPath, path);
			// Any type other than Sprite gives an empty array here, whereas Unity loads assets of
			// the asked type.
			if (typeof(T) != typeof(Sprite) || !Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir, "*.png").OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => (T)(Object)new Sprite(Path.GetFileNameWithoutExtension(f))).ToArray();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class CanvasScaler : Behaviour
	{
		public float dynamicPixelsPerUnit = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Imported by the scripts, nothing used.</summary>
	internal static class SceneManagementNamespace { }
}

namespace UnityEngine.EventSystems
{
	/// <summary>Imported by the scripts, nothing used.</summary>
	internal static class EventSystemsNamespace { }
}
