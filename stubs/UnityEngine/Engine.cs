// Stand-in for the Unity player: the small host API with which the start program and the tests do what the
// player and a scene do (register how a named scene is built, load it, step frames, click, drag, press keys,
// set touches), and the frame loop behind it (Start, FixedUpdate, 2D trigger and collision enter, mouse
// events, Update, LeanTween, destroys, scene loads). It knows no game script or object name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
	public static class Engine
	{
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<UnityEngine.Object> destroyQueue = new List<UnityEngine.Object>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static GameObject mouseTarget;
		internal static bool building;
		internal static string pendingScene;

		/// <summary>Where Debug.Log writes; standard output unless a test says otherwise.</summary>
		public static TextWriter log = Console.Out;
		/// <summary>Exceptions thrown by the scripts' messages (Unity logs them and goes on).</summary>
		public static readonly List<string> errors = new List<string>();
		/// <summary>The folder Resources.LoadAll reads.</summary>
		public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public const float frameTime = 1f / 30f;

		/// <summary>Forgets every object, scene, input and saved setting, for a fresh start; the script execution
		/// order, a project setting, stays.</summary>
		public static void Reset()
		{
			foreach (Transform t in All().ToList()) { t.gameObject.destroyed = true; foreach (Component c in t.gameObject.components) c.destroyed = true; }
			roots.Clear(); destroyQueue.Clear(); pendingStart.Clear(); builders.Clear(); sceneOrder.Clear();
			touching.Clear(); errors.Clear(); PlayerPrefs.values.Clear();
			Application.openedURLs.Clear(); Application.quitRequested = false;
			Application.loadedLevelName = ""; Application.loadedLevel = -1;
			mouseTarget = null; pendingScene = null; building = false;
			Input.keys.Clear(); Input.touches = new Touch[0]; Input.mousePosition = Vector3.zero;
			for (int i = 0; i < 3; i++) Input.held[i] = Input.down[i] = Input.up[i] = false;
			Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
			LeanTween.reset();
		}

		/// <summary>Registers how a scene is built; the order of registration is the build index.</summary>
		public static void RegisterScene(string name, Action build)
		{
			if (!sceneOrder.Contains(name)) sceneOrder.Add(name);
			builders[name] = build;
		}

		/// <summary>Unity's Script Execution Order setting: lower runs first (Awake, OnEnable, Start, Update).</summary>
		public static void SetExecutionOrder(Type script, int order) { executionOrder[script] = order; }

		/// <summary>Unloads every object not kept by DontDestroyOnLoad, builds the scene, then Awake and OnEnable
		/// on its active objects and OnLevelWasLoaded on all; Start follows before the first Update.</summary>
		public static void LoadScene(string name)
		{
			foreach (Transform t in roots.ToList()) if (!t.gameObject.persistent) DestroyNow(t.gameObject);
			pendingStart.RemoveAll(m => m.destroyed);
			bool first = Application.loadedLevelName == "";
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			List<Transform> before = roots.ToList();
			Action build;
			if (builders.TryGetValue(name, out build))
			{
				building = true;
				try { build(); } finally { building = false; }
			}
			else Debug.Log("Scene " + name + " is not built by this host: it loads empty.");
			Wake(roots.Except(before).Where(t => t.gameObject.activeSelf).SelectMany(Walk));
			// As in Unity, the first scene gets no OnLevelWasLoaded.
			if (!first)
			foreach (MonoBehaviour mb in Ordered(All().Where(t => t.gameObject.activeInHierarchy)))
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Invoke(mb, "OnLevelWasLoaded", Application.loadedLevel, true);
		}

		/// <summary>One frame of the given length.</summary>
		public static void Step(float deltaTime = frameTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			RunStarts();
			foreach (MonoBehaviour mb in Running()) if (Live(mb)) Invoke(mb, "FixedUpdate", null, false);
			Contacts();
			MouseEvents();
			RunStarts();
			foreach (MonoBehaviour mb in Running()) if (Live(mb)) Invoke(mb, "Update", null, false);
			LeanTween.update(deltaTime);
			for (int i = 0; i < 3; i++) Input.down[i] = Input.up[i] = false;
			foreach (UnityEngine.Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		/// <summary>Steps frames until the given time has passed.</summary>
		public static void Run(float seconds, float deltaTime = frameTime)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Step(deltaTime);
		}

		/// <summary>Places the pointer on the object (its collider's centre), presses and releases it, a frame
		/// each, and one frame more. Returns the object that took the press: the topmost collider there.</summary>
		public static GameObject Click(GameObject go)
		{
			GameObject hit = PointerDown(Centre(go));
			PointerUp();
			Step();
			return hit;
		}

		/// <summary>Presses on the object, moves the pointer to the world point over the given frames, releases.</summary>
		public static GameObject Drag(GameObject go, Vector3 to, int frames = 10)
		{
			Vector3 from = Centre(go);
			GameObject hit = PointerDown(from);
			for (int i = 1; i <= frames; i++)
			{
				Input.mousePosition = ToScreen(from + (to - from) * ((float)i / frames));
				Step();
			}
			PointerUp();
			return hit;
		}

		public static GameObject PointerDown(Vector3 world)
		{
			Input.mousePosition = ToScreen(world);
			Input.held[0] = Input.down[0] = true;
			Step();
			return mouseTarget;
		}

		public static void PointerUp()
		{
			Input.held[0] = false;
			Input.up[0] = true;
			Step();
		}

		/// <summary>Holds a key for one frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.keys.Add(key);
			Step();
			Input.keys.Remove(key);
		}

		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		public static Vector3 Centre(GameObject go)
		{
			BoxCollider2D box = go.GetComponent<BoxCollider2D>();
			if (box == null) return go.transform.position;
			Rect r = box.WorldRect();
			return new Vector3(r.x + r.width / 2, r.y + r.height / 2, go.transform.position.z);
		}

		static Vector3 ToScreen(Vector3 world)
		{
			Camera cam = Camera.main;
			return cam != null ? cam.WorldToScreenPoint(world) : world;
		}

		static Vector3 ToWorld(Vector3 screen)
		{
			Camera cam = Camera.main;
			return cam != null ? cam.ScreenToWorldPoint(screen) : screen;
		}

		// ---- what the stand-in's own classes use ----

		/// <summary>As Unity's serialization leaves a new script: public strings empty, arrays and lists empty.</summary>
		internal static void Serialized(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null || f.IsInitOnly) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		/// <summary>The first object of that name, active or not.</summary>
		public static GameObject FindAny(string name)
		{
			Transform t = All().FirstOrDefault(x => x.name == name && x.gameObject.activeInHierarchy) ?? All().FirstOrDefault(x => x.name == name);
			return t == null ? null : t.gameObject;
		}

		internal static IEnumerable<Transform> Walk(Transform t)
		{
			yield return t;
			foreach (Transform c in t.children.ToList())
				foreach (Transform d in Walk(c)) yield return d;
		}

		internal static IEnumerable<Transform> All() { return roots.ToList().SelectMany(Walk); }

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static int Order(MonoBehaviour mb) { int o; return executionOrder.TryGetValue(mb.GetType(), out o) ? o : 0; }

		static List<MonoBehaviour> Ordered(IEnumerable<Transform> objects)
		{
			return objects.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).OrderBy(Order).ToList();
		}

		static List<MonoBehaviour> Running()
		{
			return Ordered(All().Where(t => t.gameObject.activeInHierarchy)).Where(m => m.started).ToList();
		}

		static void Wake(IEnumerable<Transform> objects)
		{
			foreach (MonoBehaviour mb in Ordered(objects.ToList()))
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
				{
					if (!mb.awoken) Awake(mb); else if (mb.enabled) Enable(mb);
				}
		}

		internal static void Awake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Invoke(mb, "Awake", null, false);
			if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Enable(mb);
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (mb.enableCalled) return;
			mb.enableCalled = true;
			if (!mb.started && !pendingStart.Contains(mb)) pendingStart.Add(mb);
			Invoke(mb, "OnEnable", null, false);
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.enableCalled) return;
			mb.enableCalled = false;
			Invoke(mb, "OnDisable", null, false);
		}

		internal static void Activate(GameObject go) { Wake(Walk(go.transform).Where(t => t.gameObject.activeInHierarchy)); }

		internal static void Deactivate(GameObject go)
		{
			foreach (Transform t in Walk(go.transform).ToList())
				foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Disable(mb);
		}

		static void RunStarts()
		{
			while (true)
			{
				List<MonoBehaviour> ready = pendingStart.Where(Live).OrderBy(Order).ToList();
				if (ready.Count == 0) return;
				foreach (MonoBehaviour mb in ready)
				{
					pendingStart.Remove(mb);
					if (mb.started || !Live(mb)) continue;
					mb.started = true;
					Invoke(mb, "Start", null, false);
				}
			}
		}

		static void DestroyNow(UnityEngine.Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) Deactivate(go);
				foreach (Transform t in Walk(go.transform).ToList())
				{
					foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().Where(m => m.awoken)) Invoke(mb, "OnDestroy", null, false);
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components) c.destroyed = true;
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform); else roots.Remove(go.transform);
				return;
			}
			Component comp = (Component)o;
			if (comp is MonoBehaviour) Disable((MonoBehaviour)comp);
			if (comp is MonoBehaviour && ((MonoBehaviour)comp).awoken) Invoke((MonoBehaviour)comp, "OnDestroy", null, false);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		internal static void MakeRect(GameObject go)
		{
			Transform old = go.transform;
			RectTransform rt = new RectTransform { localPosition = old.localPosition, localScale = old.localScale, localEulerAngles = old.localEulerAngles };
			rt.go = go;
			rt.parentTr = old.parentTr;
			List<Transform> siblings = old.parentTr != null ? old.parentTr.children : roots;
			siblings[siblings.IndexOf(old)] = rt;
			foreach (Transform c in old.children) { c.parentTr = rt; rt.children.Add(c); }
			go.SwapTransform(rt);
		}

		/// <summary>Calls the named method of the script, with the value when it takes one. False when it has none.</summary>
		internal static bool Invoke(MonoBehaviour mb, string name, object value, bool withValue)
		{
			MethodInfo m = Method(mb.GetType(), name, withValue);
			if (m == null) return false;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object arg = value;
				if (ps.Length == 1 && arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
				m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e, mb.GetType().Name + "." + name + " (" + mb.name + ")");
			}
			return true;
		}

		/// <summary>Records and logs an exception a script threw, as Unity's player does, and lets the frame go on.</summary>
		internal static void Report(Exception inner, string where)
		{
			string message = inner.GetType().Name + " in " + where + ": " + inner.Message;
			errors.Add(message + "\n" + inner.StackTrace);
			Debug.LogError(message);
		}

		static MethodInfo Method(Type type, string name, bool withValue)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name, withValue), out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).ToArray();
				found = ms.FirstOrDefault(x => x.GetParameters().Length == (withValue ? 1 : 0)) ?? ms.FirstOrDefault();
			}
			methods[(type, name, withValue)] = found;
			return found;
		}

		internal static List<Collider2D> Colliders()
		{
			return All().Where(t => t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		/// <summary>Nearest to the camera (lowest z), then the higher sorting order, then the later in the hierarchy.</summary>
		internal static Collider2D Topmost(IEnumerable<Collider2D> candidates)
		{
			List<Transform> order = All().ToList();
			return candidates.OrderBy(c => c.transform.position.z)
				.ThenByDescending(c => { SpriteRenderer r = c.GetComponent<SpriteRenderer>(); return r != null ? r.sortingOrder : 0; })
				.ThenByDescending(c => order.IndexOf(c.transform)).FirstOrDefault();
		}

		internal static bool RayHits(Rect r, Vector2 o, Vector2 d, out float distance)
		{
			distance = 0;
			if (r.Contains(o)) return true;
			if (d == Vector2.zero) return false;
			float len = d.magnitude, dx = d.x / len, dy = d.y / len, tmin = 0, tmax = float.MaxValue;
			if (!Slab(o.x, dx, r.xMin, r.xMax, ref tmin, ref tmax) || !Slab(o.y, dy, r.yMin, r.yMax, ref tmin, ref tmax)) return false;
			distance = tmin;
			return true;
		}

		static bool Slab(float o, float d, float min, float max, ref float tmin, ref float tmax)
		{
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			tmin = Math.Max(tmin, Math.Min(t1, t2));
			tmax = Math.Min(tmax, Math.Max(t1, t2));
			return tmin <= tmax;
		}

		static bool HasBody(Collider2D c) { return c.GetComponentInParent<Rigidbody2D>() != null; }

		/// <summary>Trigger and collision enter between overlapping colliders, one of them on a Rigidbody2D.</summary>
		static void Contacts()
		{
			List<Collider2D> all = Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in all.Where(HasBody))
				foreach (Collider2D b in all)
				{
					if (a == b || a.gameObject == b.gameObject || now.Contains((b, a)) || !a.WorldRect().Overlaps(b.WorldRect())) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
					Contact(a, b);
					Contact(b, a);
				}
			touching = now;
		}

		static void Contact(Collider2D self, Collider2D other)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			// As in Unity, a disabled script still hears of contacts.
			foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed)
				{
					if (trigger) Invoke(mb, "OnTriggerEnter2D", other, true);
					else Invoke(mb, "OnCollisionEnter2D", new Collision2D { collider = other }, true);
				}
		}

		/// <summary>OnMouseDown on the topmost collider under the pointer, OnMouseDrag while held, OnMouseUp on release.</summary>
		static void MouseEvents()
		{
			if (Input.down[0])
			{
				Vector3 p = ToWorld(Input.mousePosition);
				Collider2D hit = Topmost(Colliders().Where(c => c.WorldRect().Contains(p)));
				mouseTarget = hit != null ? hit.gameObject : null;
				Send(mouseTarget, "OnMouseDown");
			}
			else if (Input.held[0]) Send(mouseTarget, "OnMouseDrag");
			else if (Input.up[0])
			{
				Send(mouseTarget, "OnMouseUp");
				mouseTarget = null;
			}
		}

		/// <summary>As Unity's mouse messages: to every script of an active object, disabled ones too.</summary>
		static void Send(GameObject go, string message)
		{
			if (go == null || !go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed) Invoke(mb, message, null, false);
		}
	}
}
