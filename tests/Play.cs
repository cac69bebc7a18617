using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: a fresh stand-in with a save folder of the test's own, HomeScene booted as the start
/// does, and levels entered as level select does, each built as its scene would be.
/// </summary>
public static class Play
{
	public static string SaveFolder;

	/// <summary>Boots the home screen with the save folder given, else a new empty one.</summary>
	public static void Boot(string folder = null)
	{
		Engine.Reset();
		Soomla.Store.SoomlaStore.ResetForTest();
		Engine.log = TextWriter.Null;
		SaveFolder = folder ?? Path.Combine(Path.GetTempPath(), "escape-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(SaveFolder);
		Application.persistentDataPath = SaveFolder;
		Scenes.Register();
		Engine.LoadScene("HomeScene");
		Engine.Run(0.2f);
	}

	/// <summary>
	/// Boots anew, then enters the level as level select does. The scene holds the level's Main Camera
	/// (GameClass, InventaryClass, SoundClass and the given registration scripts, set up by build),
	/// and AllGameObject, which holds the inventory bar and found panel (they take game-wide sprites there) and which build fills.
	/// </summary>
	public static GameObject Level(string scene, int level, Action<GameObject, GameObject> build, params Type[] cameraScripts)
	{
		Boot();
		Engine.RegisterScene(scene, () =>
		{
			GameObject cam = Scenes.Camera(new[] { typeof(GameClass), typeof(InventaryClass), typeof(SoundClass) }.Concat(cameraScripts).ToArray());
			GameObject all = Obj("AllGameObject", null, 0, 0);
			Obj("InventaryBg", all, -4.4f, 0, typeof(SpriteRenderer));
			Obj("InventaryFound", all, 0, 0);
			Obj("InventorySelect", all, -4.4f, 0, typeof(SpriteRenderer));
			Obj("InventaryFoundBg", all, 0, 0, typeof(SpriteRenderer));
			Obj("InventaryFoundText", all, 0, -2, typeof(Text));
			build(cam, all);
		});
		// The camera's scripts come first, as the project's script execution order would keep them.
		Engine.SetExecutionOrder(typeof(GameClass), -20);
		Engine.SetExecutionOrder(typeof(InventaryClass), -19);
		foreach (Type t in cameraScripts) Engine.SetExecutionOrder(t, -18);
		GameController.controller.setCurrentLevel(level);
		GameController.controller.loadLevel(scene);
		Engine.Run(0.3f);
		return Find("AllGameObject");
	}

	/// <summary>Inventory slots (clicked to select) on the bar and their found images, by name.</summary>
	public static void Items(string[] slots, string[] found)
	{
		foreach (string s in slots) Obj(s, Find("InventaryBg"), 0, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(InventarySelect));
		foreach (string f in found) Obj(f, Find("InventaryFound"), 0, 0, typeof(SpriteRenderer));
	}

	/// <summary>Scene3Camera's inspector: sub-scenes (the first is the parent) and items, with their found names and hint
	/// steps; inventory slots already built keep their own scripts.</summary>
	public static void Register(GameObject cam, string[] scenes, string[] items, string[] found, params int[] hints)
	{
		Scene3Camera s = cam.GetComponent<Scene3Camera>();
		s.parentSceneName = scenes[0];
		s.names = scenes;
		s.InventaryNames = items;
		s.InventaryFoundName = found;
		s.InventaryFoundGameObj = items.Select(i => i + "Found").ToArray();
		cam.GetComponent<InventaryClass>().HintIndex = hints.ToList();
		Items(items.Where(i => Find(i) == null).ToArray(), s.InventaryFoundGameObj);
	}

	public static InventaryClass IC { get { return Camera.main.GetComponent<InventaryClass>(); } }

	public static bool Has(string item) { return IC.DisplayInventary.Contains(item); }

	public static int Hint { get { return GameController.controller.getHintVr(); } }

	public static string Line(int i) { return GameController.controller.LanguageColumn[i]; }

	public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, params Type[] types) { return Scenes.Make(name, parent, x, y, types); }

	/// <summary>An object with a sprite (no collider).</summary>
	public static GameObject Sprite(string name, GameObject parent, float x = 0, float y = 0, params Type[] types)
	{
		return Obj(name, parent, x, y, new[] { typeof(SpriteRenderer) }.Concat(types).ToArray());
	}

	/// <summary>An object with a sprite and a box collider, that the pointer can press.</summary>
	public static GameObject Spot(string name, GameObject parent, float x, float y, params Type[] types)
	{
		return Obj(name, parent, x, y, new[] { typeof(SpriteRenderer), typeof(BoxCollider2D) }.Concat(types).ToArray());
	}

	/// <summary>A pressable object with the script T, which is returned (after set, if given) for its inspector values.</summary>
	public static T Spot<T>(string name, GameObject parent, float x, float y, Action<T> set = null) where T : Component
	{
		T script = Spot(name, parent, x, y, typeof(T)).GetComponent<T>();
		if (set != null) set(script);
		return script;
	}

	/// <summary>A NetxSubLevel button (with the other scripts given) to the sub-scene named next.</summary>
	public static GameObject Go(string name, GameObject parent, float x, float y, string next, params Type[] types)
	{
		GameObject go = Spot(name, parent, x, y, types.Append(typeof(NetxSubLevel)).ToArray());
		go.GetComponent<NetxSubLevel>().NextSubLevelName = next;
		return go;
	}

	/// <summary>A sub-scene with its back button.</summary>
	public static GameObject Zoom(string name, GameObject all, string back = "Back")
	{
		GameObject zoom = Sprite(name, all);
		Spot<CloseBtn>(back, zoom, 4, -2.8f);
		return zoom;
	}

	public static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	public static T Off<T>(T script) where T : Component { script.gameObject.SetActive(false); return script; }

	/// <summary>A keypad (PadKeyLocker) on go: a number panel with pins named pin + "0".."9" in a row at y = -2 in the world.</summary>
	public static PadKeyLocker Keypad(GameObject go, GameObject open, string pin = "")
	{
		PadKeyLocker locker = go.AddComponent<PadKeyLocker>();
		locker.NumberPanelGO = Sprite(go.name + "Panel", go);
		locker.NumberPin = Enumerable.Range(0, 10).Select(i => Spot(pin + i, locker.NumberPanelGO, -2.25f + 0.5f * i - go.transform.position.x, -2 - go.transform.position.y, typeof(PadKeyPin))).ToArray();
		foreach (GameObject p in locker.NumberPin) p.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		locker.OpenGO = open;
		return locker;
	}

	/// <summary>Presses the pins pin + each digit of code, then waits.</summary>
	public static void Press(string code, string pin = "", float wait = 0.2f)
	{
		foreach (char c in code) Click(pin + c, 0.1f);
		if (wait > 0) Wait(wait);
	}

	/// <summary>Selects the item in the inventory bar, then clicks the target with it.</summary>
	public static void Use(string item, string target, float wait = 3) { Click(item, 0.1f); Click(target, wait); }

	/// <summary>A clickable object whose clicks CallingParentClass forwards by name to a script of target.</summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, GameObject target, string className, string method = "ObjectClick")
	{
		return Scenes.Button(name, parent, x, y, target, className, method);
	}

	/// <summary>A button whose drags (and releases, to the method given) go to the script on target.</summary>
	public static GameObject Drag(string name, GameObject parent, float x, float y, GameObject target, string className, string release = null)
	{
		CallingParentClass call = Button(name, parent, x, y, target, className).GetComponent<CallingParentClass>();
		call.MouseDragMethod = "ObjectDrag";
		if (release != null) call.MouseReleaseMethod = release;
		return call.gameObject;
	}

	public static GameObject Find(string name) { return Engine.FindAny(name); }

	public static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }

	/// <summary>Clicks the object and lets the tweens it starts run; returns the name of what took the press.</summary>
	public static string Click(string name, float wait = 3f)
	{
		GameObject hit = Engine.Click(Find(name));
		Engine.Run(wait);
		return ReferenceEquals(hit, null) ? null : hit.name;
	}

	public static void Wait(float seconds) { Engine.Run(seconds); }

	public static bool Shown(string name) { return Find(name) != null && Find(name).activeInHierarchy; }

	public static string Text(string name) { return Get<Text>(name).text; }

	/// <summary>No script threw while the job ran.</summary>
	public static void NoErrors() { Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors)); }
}
