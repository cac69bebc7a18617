// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): not the real engine; hierarchy, components and lifecycle messages with Unity's meaning,
// driven by UnityStandIn.Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Removed at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object o) { if (Alive(o)) Engine.destroyQueue.Add(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			// As in Unity, only a root object is kept.
			if (go != null && go.transform.parent == null) go.persistent = true;
			else Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects.");
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : class { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() where T : class { return go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && go.activeInHierarchy && !Engine.building)
				{
					if (value) Engine.Enable(mb); else Engine.Disable(mb);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled;
		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			tr = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.roots.Add(tr);
			foreach (Type t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a tag not defined in the
		/// project is set.
		/// </summary>
		public string tag = "Untagged";
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return tr; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (Engine.building || destroyed) return;
			if (!was && activeInHierarchy) Engine.Activate(this);
			else if (was && !activeInHierarchy) Engine.Deactivate(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (!c.destroyed && c is T) return c as T;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			// As in Unity, inactive children are left out unless asked for.
			List<T> found = new List<T>();
			foreach (Transform t in Engine.Walk(tr))
				if (includeInactive || t.gameObject.activeInHierarchy)
					foreach (Component c in t.gameObject.components) if (!c.destroyed && c is T) found.Add(c as T);
			return found.ToArray();
		}
		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = tr; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			if (c is MonoBehaviour) Engine.Serialized(c);
			// UI graphics require a RectTransform, as in Unity.
			if (c is UI.Graphic && !(tr is RectTransform)) Engine.MakeRect(this);
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !Engine.building && activeInHierarchy) Engine.Awake(mb);
			return c;
		}
		internal void SwapTransform(Transform t) { components[components.IndexOf(tr)] = t; tr = t; }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			// As in Unity, an inactive object receives nothing, and a message nobody takes is an error.
			bool taken = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) taken |= Engine.Invoke((MonoBehaviour)c, methodName, value, true);
			if (!taken) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		/// <summary>Active objects only, as in Unity; "A/B" paths name a child under its parent.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (Transform t in Engine.All())
			{
				if (!t.gameObject.activeInHierarchy || t.name != path[path.Length - 1]) continue;
				Transform p = t;
				int i = path.Length - 1;
				// A leading '/' yields an empty first part that no parent matches, so "/A" finds
				// nothing here, whereas Unity takes it as the root object A.
				while (i > 0 && p.parent != null && p.parent.name == path[i - 1]) { p = p.parent; i--; }
				if (i == 0) return t.gameObject;
			}
			return null;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 localAngles;
		// As in Unity, angles read back between 0 and 360.
		public Vector3 localEulerAngles { get { return localAngles; } set { localAngles = new Vector3(Angle(value.x), Angle(value.y), Angle(value.z)); } }
		static float Angle(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

		public Transform parent
		{
			get { return parentTr; }
			set { SetParent(value); }
		}
		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			if (parentTr != null) parentTr.children.Remove(this); else Engine.roots.Remove(this);
			parentTr = p;
			if (p != null) p.children.Add(this); else Engine.roots.Add(this);
			position = pos;
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public Transform FindChild(string n) { return Find(n); }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		// Positions and angles add up along the parents (scale and rotation are not applied to children).
		public Vector3 position
		{
			get { return parentTr == null ? localPosition : parentTr.position + localPosition; }
			set { localPosition = parentTr == null ? value : value - parentTr.position; }
		}
		public Vector3 eulerAngles
		{
			get { if (parentTr == null) return localEulerAngles; Vector3 a = parentTr.eulerAngles + localEulerAngles; return new Vector3(Angle(a.x), Angle(a.y), Angle(a.z)); }
			set { localEulerAngles = parentTr == null ? value : value - parentTr.eulerAngles; }
		}
		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentTr == null ? Vector3.one : parentTr.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}
		/// <summary>
		/// Only the z angle is used, so right and up ignore x and y rotation, unlike Unity, which
		/// turns the axis by the full rotation.
		/// </summary>
		public Vector3 right { get { float a = eulerAngles.z * Mathf.Deg2Rad; return new Vector3(Mathf.Cos(a), Mathf.Sin(a), 0); } }
		public Vector3 up { get { float a = eulerAngles.z * Mathf.Deg2Rad; return new Vector3(-Mathf.Sin(a), Mathf.Cos(a), 0); } }
	}

	/// <summary>
	/// Empty here: none of the anchors, pivot or size of Unity's RectTransform; it only marks an
	/// object for UI graphics.
	/// </summary>
	public class RectTransform : Transform
	{
	}
}
