using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// The shared level mechanics (G4-G9, G15) on a small generic level registered by Scene3Camera:
/// rooms Room (parent), Zoom and Hall, a key to pick up, inventory slots Key, Card and Note.
/// </summary>
public class MechanicsTests
{
	static InventaryClass IC { get { return Camera.main.GetComponent<InventaryClass>(); } }
	static GameClass GC { get { return Camera.main.GetComponent<GameClass>(); } }

	/// <summary>An object with a sprite, a collider and script T, whose inspector values set gives.</summary>
	static GameObject Spot<T>(string name, GameObject parent, float x, float y, Action<T> set = null) where T : Component
	{
		GameObject go = Play.Spot(name, parent, x, y, typeof(T));
		if (set != null) set(go.GetComponent<T>());
		return go;
	}

	/// <summary>Boots (in the language given), then enters the generic level; more adds the test's own objects.</summary>
	static void Level(Action<GameObject, GameObject> more = null, int language = 0, string scene = "Scene_08", int level = 8, params Type[] scripts)
	{
		Play.Boot();
		GameController.controller.changeLanguage(language);
		Play.Level(scene, level, (cam, all) =>
		{
			GameObject room = Play.Obj("Room", all, 0, 0), zoom = Play.Obj("Zoom", all, 0, 0), hall = Play.Obj("Hall", all, 0, 0);
			Play.Obj("NoteZoom", all, 0, 0);
			Spot<NetxSubLevel>("ZoomSpot", room, -3, 1, s => s.NextSubLevelName = "Zoom");
			Spot<AddingInventary>("KeyPick", room, -1, 1, s => s.InventaryObj = "Key");
			Spot<CloseBtn>("ZoomBack", zoom, 3, -2.5f);
			Play.Items(new[] { "Key", "Card" }, new[] { "KeyFound", "CardFound", "NoteFound" });
			Spot<InventaryZoomClick>("Note", Play.Find("InventaryBg"), 0, 0, s => s.NextSubLevelName = "NoteZoom");
			Scene3Camera reg = cam.GetComponent<Scene3Camera>();
			reg.parentSceneName = "Room";
			reg.names = new[] { "Room", "Zoom", "Hall", "NoteZoom" };
			reg.InventaryNames = new[] { "Key", "Card", "Note" };
			reg.InventaryFoundName = new[] { "Key", "Access Card", "Crumpled Paper" };
			reg.InventaryFoundGameObj = new[] { "KeyFound", "CardFound", "NoteFound" };
			cam.GetComponent<InventaryClass>().HintIndex = new List<int> { 2, 3, 3 };
			if (more != null) more(cam, all);
		}, new[] { typeof(Scene3Camera) }.Concat(scripts).ToArray());
	}

	static bool Enabled(string name) { return Play.Get<BoxCollider2D>(name) != null && Play.Get<BoxCollider2D>(name).enabled; }

	[Fact]
	public void G4_level_set_up_scales_gives_sprites_by_name_and_pairs_and_shows_the_parent_room()
	{
		Level((cam, all) =>
		{
			cam.GetComponent<GameClass>().ResolutionType = "MDPI";
			foreach (string n in new[] { "BlueBulbBig1", "PinkBulbBig1", "GreenBulbBig1", "PaperInventory 1", "PaperInventory", "RedBg" })
				Play.Obj(n, all, 2, 2, typeof(SpriteRenderer));
		}, 0, "Scene_03", 3, typeof(Scene3Script));
		Assert.Equal(1.6f, Camera.main.orthographicSize, 3);
		Assert.Equal(new Vector3(-1.5f, 0.5f, 0), Play.Find("ZoomSpot").transform.localPosition);
		Assert.Equal(new Vector2(0.5f, 0.5f), Play.Get<BoxCollider2D>("ZoomSpot").size);
		Assert.Equal("PaperInventory", Play.Get<SpriteRenderer>("PaperInventory").sprite.name);
		Assert.Same(GameController.controller.getGameSprite("RedBg"), Play.Get<SpriteRenderer>("RedBg").sprite);
		Assert.Equal("PaperInventory", Play.Get<SpriteRenderer>("PaperInventory 1").sprite.name);
		Assert.Equal("BlueBulbBig", Play.Get<SpriteRenderer>("BlueBulbBig1").sprite.name);
		Assert.True(Play.Shown("Room") && Play.Shown("KeyPick"));
		Assert.False(Play.Shown("Zoom") || Play.Shown("Hall") || Play.Shown("Key") || Play.Shown("KeyFound"));
		Play.NoErrors();
	}

	[Fact]
	public void G5_room_navigation_by_zoom_close_change_parent_inside_swap_and_item_zoom()
	{
		Level((cam, all) =>
		{
			GameObject room = Play.Find("Room"), hall = Play.Find("Hall");
			Spot<ChangeParent>("HallDoor", room, 1, 1, s => s.ParentSceneName = "Hall").AddComponent<NetxSubLevel>().NextSubLevelName = "Hall";
			Spot<NetxSubLevel>("HallZoomSpot", hall, 1, -1, s => s.NextSubLevelName = "Zoom");
			Spot<AddingInventary>("NotePick", hall, -1, -1, s => s.InventaryObj = "Note");
			GameObject curtain = Play.Obj("CurtainClosed", hall, 2, 0, typeof(SpriteRenderer)), open = Play.Obj("CurtainOpen", hall, 2, 0, typeof(SpriteRenderer));
			Spot<HideShowInsideSubLevel>("Curtain", hall, 2, 0, s => { s.HideGo = curtain; s.ShowGo = open; s.BoxColliderRemoval = true; });
			Spot<CloseCurrentSubLevel>("NoteBack", Play.Find("NoteZoom"), 3, -2.5f, s => s.ParentGo = Play.Find("Note"));
		});
		Play.Click("ZoomSpot");
		Assert.True(Play.Shown("Zoom") && !Play.Shown("Room"));
		Assert.Same(GameController.controller.getGameSprite("BackBtn"), Play.Get<SpriteRenderer>("ZoomBack").sprite);
		Play.Click("ZoomBack");
		Assert.True(Play.Shown("Room") && !Play.Shown("Zoom"));
		Play.Click("HallDoor");
		Assert.True(Play.Shown("Hall") && !Play.Shown("Room"));
		Play.Click("HallZoomSpot");
		Play.Click("ZoomBack");
		Assert.True(Play.Shown("Hall") && !Play.Shown("Room") && !Play.Shown("Zoom"));
		Assert.False(Play.Shown("CurtainOpen"));
		Play.Click("Curtain");
		Assert.True(Play.Shown("CurtainOpen") && !Play.Shown("CurtainClosed") && !Enabled("Curtain"));
		Play.Click("NotePick", 4);
		Play.Click("Note");
		Assert.True(Play.Shown("NoteZoom") && !Play.Shown("Hall"));
		Play.Click("NoteBack");
		Assert.True(Play.Shown("Hall") && !Play.Shown("NoteZoom"));
		Play.NoErrors();
	}

	[Fact]
	public void G5_CallingParentClass_routes_press_drag_and_release_by_name()
	{
		Level((cam, all) =>
		{
			GameObject mortar = Play.Obj("Mortar", Play.Find("Room"), 0, 0, typeof(Mortar));
			Play.Obj("MortarPartOpen", mortar, 2, 0, typeof(SpriteRenderer));
			CallingParentClass call = Play.Button("Pestle", mortar, 2, 1.5f, mortar, "Mortar").GetComponent<CallingParentClass>();
			call.MouseDragMethod = "ObjectDrag";
			call.MouseReleaseMethod = "ObjectRelease";
		});
		for (int lift = 1; lift <= 4; lift++)
		{
			Engine.Drag(Play.Find("Pestle"), new Vector3(2, 3, 0));
			Assert.True(Play.Find("Pestle").transform.position.y > 2.1f, "y " + Play.Find("Pestle").transform.position.y);
			Play.Wait(1);
			Assert.Equal(1.5f, Play.Find("Pestle").transform.position.y, 3);
			Assert.Equal(lift == 4, Play.Shown("MortarPartOpen"));
		}
		Play.NoErrors();
	}

	[Fact]
	public void G6_pick_up_shows_the_found_panel_in_the_language_blocks_clicks_then_select_use_and_remove()
	{
		Level((cam, all) =>
		{
			GameObject room = Play.Find("Room"), chain = Play.Obj("Chain", room, 1, 1, typeof(SpriteRenderer));
			Spot<AddingAndDestroy>("Chest", room, 1, 1, s => { s.DGO = chain; s.inventarySelect = "Key"; s.InventaryObj = "Card"; });
			GameObject open = Play.Obj("DoorOpen", room, 3, -1, typeof(SpriteRenderer));
			Spot<ShowSubLevelOnInventartCond>("Door", room, 3, -1, s => { s.InventaryCondition = "Card"; s.ShowGameObject = open; });
		}, 5);
		Play.Click("KeyPick", 0.5f);
		Assert.True(Play.Shown("InventaryFoundBg") && Play.Shown("KeyFound"));
		Assert.Equal("Schlüssel", Play.Text("InventaryFoundText"));
		Assert.False(Enabled("ZoomSpot") || Enabled("Chest"));
		Play.Wait(3);
		Assert.True(Enabled("ZoomSpot") && Enabled("Chest") && Enabled("Key"));
		Assert.False(Play.Shown("InventaryFoundBg") || Play.Shown("KeyFound") || Play.Shown("KeyPick"));
		Assert.True(Play.Shown("Key"));
		Assert.Equal(2.5f, Play.Find("Key").transform.position.y);
		Assert.Equal(2, GameController.controller.getHintVr());
		Play.Click("Key");
		Assert.True(Play.Get<SpriteRenderer>("InventorySelect").enabled);
		Assert.Equal(Play.Find("Key").transform.position, Play.Find("InventorySelect").transform.position);
		Play.Click("Key");
		Assert.False(Play.Get<SpriteRenderer>("InventorySelect").enabled);
		Play.Click("Chest");
		Assert.True(Play.Shown("Chain"));
		Play.Click("Key");
		Play.Click("Chest", 4);
		Assert.Null(Play.Find("Chain"));
		Assert.False(Play.Shown("Key"));
		Assert.True(Play.Shown("Card"));
		Assert.Equal(2.5f, Play.Find("Card").transform.position.y);
		Assert.Equal(new[] { "Card" }, IC.DisplayInventary);
		Play.Click("Door");
		Assert.False(Play.Shown("DoorOpen"));
		Play.Click("Card");
		Play.Click("Door");
		Assert.True(Play.Shown("DoorOpen") && !Play.Shown("Card"));
		Assert.Empty(IC.DisplayInventary);
		Play.NoErrors();
	}
}
