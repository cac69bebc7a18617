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

	public static GameObject Obj(string name, GameObject parent, float x, float y, params Type[] types) { return Scenes.Make(name, parent, x, y, types); }

	/// <summary>An object with a sprite and a box collider, that the pointer can press.</summary>
	public static GameObject Spot(string name, GameObject parent, float x, float y, params Type[] types)
	{
		return Obj(name, parent, x, y, new[] { typeof(SpriteRenderer), typeof(BoxCollider2D) }.Concat(types).ToArray());
	}

	/// <summary>A clickable object whose clicks CallingParentClass forwards by name to a script of target.</summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, GameObject target, string className, string method = "ObjectClick")
	{
		return Scenes.Button(name, parent, x, y, target, className, method);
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
