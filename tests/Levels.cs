using System;
using System.Linq;
using UnityEngine;

/// <summary>Short scene-building calls shared by the level tests.</summary>
public static class Lv
{
	public static InventaryClass IC { get { return Camera.main.GetComponent<InventaryClass>(); } }

	/// <summary>A fresh boot, then the level entered as level select does.</summary>
	public static void Enter(string scene, int level, Action<GameObject, GameObject> build, params Type[] cameraScripts)
	{
		Play.Boot();
		Play.Level(scene, level, build, cameraScripts);
	}

	/// <summary>An object with a sprite (no collider).</summary>
	public static GameObject O(string name, GameObject parent, float x, float y, params Type[] types)
	{
		return Play.Obj(name, parent, x, y, new[] { typeof(SpriteRenderer) }.Concat(types).ToArray());
	}

	/// <summary>A pressable object with the script T, which is returned for its inspector values.</summary>
	public static T S<T>(string name, GameObject parent, float x, float y) where T : Component
	{
		return Play.Spot(name, parent, x, y, typeof(T)).GetComponent<T>();
	}

	/// <summary>A NetxSubLevel button to the sub-scene named next.</summary>
	public static void Go(string name, GameObject parent, float x, float y, string next)
	{
		S<NetxSubLevel>(name, parent, x, y).NextSubLevelName = next;
	}

	/// <summary>A button whose drags (and releases, when asked) go to the script on target.</summary>
	public static GameObject Drag(string name, GameObject parent, float x, float y, GameObject target, string script, bool release = false)
	{
		CallingParentClass call = Play.Button(name, parent, x, y, target, script).GetComponent<CallingParentClass>();
		call.MouseDragMethod = "ObjectDrag";
		if (release) call.MouseReleaseMethod = "ObjectRelease";
		return call.gameObject;
	}

	/// <summary>A keypad (PadKeyLocker) on go: a number panel with pins named "0".."9" below it.</summary>
	public static PadKeyLocker Keypad(GameObject go, GameObject open)
	{
		PadKeyLocker locker = go.AddComponent<PadKeyLocker>();
		locker.NumberPanelGO = O(go.name + "Panel", go, 0, 0);
		locker.NumberPin = Enumerable.Range(0, 10).Select(i => Play.Spot("" + i, locker.NumberPanelGO, -2.25f + 0.5f * i - go.transform.position.x, -2 - go.transform.position.y, typeof(PadKeyPin))).ToArray();
		foreach (GameObject pin in locker.NumberPin) pin.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		locker.OpenGO = open;
		return locker;
	}

	/// <summary>Opens the keypad and presses the digits of code.</summary>
	public static void Type(string keypad, string code)
	{
		Play.Click(keypad);
		foreach (char c in code) Play.Click("" + c, 0.1f);
		Play.Wait(0.2f);
	}
}
