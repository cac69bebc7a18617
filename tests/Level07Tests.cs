using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Scene-building shorthands of the level 7 to 9 tests.</summary>
static class WardKit
{
	public static InventaryClass IC { get { return Camera.main.GetComponent<InventaryClass>(); } }
	public static int Hint { get { return GameController.controller.getHintVr(); } }
	public static string Line(int i) { return GameController.controller.LanguageColumn[i]; }

	public static GameObject O(string name, GameObject parent, float x = 0, float y = 0, params Type[] types)
	{
		return Play.Obj(name, parent, x, y, new[] { typeof(SpriteRenderer) }.Concat(types).ToArray());
	}

	public static T S<T>(string name, GameObject parent, float x, float y) where T : Component
	{
		return Play.Spot(name, parent, x, y, typeof(T)).GetComponent<T>();
	}

	public static T Off<T>(T c) where T : Component { c.gameObject.SetActive(false); return c; }

	public static GameObject Off(GameObject g) { g.SetActive(false); return g; }

	public static void Go(string name, GameObject room, float x, float y, string zoom) { S<NetxSubLevel>(name, room, x, y).NextSubLevelName = zoom; }

	/// <summary>A sub-scene with its back button.</summary>
	public static GameObject Zoom(string name, GameObject all, string back = "Back")
	{
		GameObject z = O(name, all);
		S<CloseBtn>(back, z, 4, -2.8f);
		return z;
	}

	/// <summary>Scene3Camera's inspector: sub-scenes (the first is the parent) and items; hint steps as the items' found order moves them.</summary>
	public static void Register(GameObject cam, string[] scenes, string[] items, string[] found, params int[] hints)
	{
		Scene3Camera s = cam.GetComponent<Scene3Camera>();
		s.parentSceneName = scenes[0];
		s.names = scenes;
		s.InventaryNames = items;
		s.InventaryFoundName = found;
		s.InventaryFoundGameObj = items.Select(i => "Found" + i).ToArray();
		Play.Items(items, s.InventaryFoundGameObj);
		cam.GetComponent<InventaryClass>().HintIndex = hints.ToList();
	}

	/// <summary>A keypad with pins named pin + "0".."9" two levels below it.</summary>
	public static PadKeyLocker Pad(string name, GameObject parent, float x, float y, GameObject open, string pin = "")
	{
		PadKeyLocker pad = S<PadKeyLocker>(name, parent, x, y);
		pad.NumberPanelGO = O(name + "Panel", pad.gameObject, 0, -y);
		pad.NumberPin = Enumerable.Range(0, 10).Select(i => Play.Spot(pin + i, pad.NumberPanelGO, -2.25f + 0.5f * i, -2, typeof(PadKeyPin))).ToArray();
		foreach (GameObject p in pad.NumberPin) p.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		pad.OpenGO = open;
		return pad;
	}

	public static void Use(string item, string target, float wait = 3) { Play.Click(item, 0.1f); Play.Click(target, wait); }

	public static void Dial(string code, string pin = "") { foreach (char c in code) Play.Click(pin + c, 0.1f); Play.Wait(0.2f); }
}

/// <summary>Level 7 (Scene_07): Scene3Camera registers the views, AutoIncrementCounter on the camera times the door.
/// Steps in the hint table's order; the hot scalpel's source (steps "Scissor", "Get knife") has no script of its own,
/// so a pickup in the room stands for it.</summary>
public class Level07Tests
{
	static void Build()
	{
		Play.Level("Scene_07", 7, (cam, all) =>
		{
			// Found order moves the hint: hot scalpel -> "Cool knife", scalpel -> "Access card", card -> "Open steriliser
			// machine", gloves -> "Forceps", forceps -> "Open cupboard" (the swipe and the cupboard set the others).
			WardKit.Register(cam, new[] { "Room", "SinkZoom", "SwipeZoom", "Sterilizer", "CupboardZoom", "InterComZoom", "PostOperative" },
				new[] { "Inventory_KnifeHot125", "Inventory_Knife", "Inventory_Card", "Inventory_Glove", "Inventory_Forceps" },
				new[] { "Hot Scalpel", "Scalpel", "Access Card", "Latex Glove", "Forceps" }, 2, 3, 4, 6, 7);
			GameObject room = WardKit.O("Room", all);
			WardKit.S<AddingInventary>("HotKnife", room, -3.3f, 2).InventaryObj = "Inventory_KnifeHot125";
			string[] zooms = { "SinkZoom", "SwipeZoom", "Sterilizer", "CupboardZoom", "InterComZoom" };
			for (int i = 0; i < zooms.Length; i++) WardKit.Go(zooms[i] + "Btn", room, -3 + 1.5f * i, 0, zooms[i]);
			WardKit.Go("DoorBtn", room, 3, -2, "PostOperative");
			GameObject canvas = WardKit.O("CanvasText", all);
			GameObject panel = WardKit.O("TextPanel", canvas), text = Play.Obj("ScalpelText", canvas, 0, 0, typeof(Text));

			GameObject sink = WardKit.Zoom("SinkZoom", all);
			Scene7_SinkZoom sz = sink.AddComponent<Scene7_SinkZoom>();
			Play.Button("tapOnCollider", sink, -2, 1, sink, "Scene7_SinkZoom");
			Play.Button("knifeinve", sink, 0, -1, sink, "Scene7_SinkZoom");
			sz.WaterflowGO = WardKit.Off(WardKit.O("Waterflow", sink, -2, 0));
			AddingInventary cool = WardKit.Off(WardKit.S<AddingInventary>("CoolKnife", sink, 1.5f, -1));
			cool.InventaryObj = "Inventory_Knife";
			sz.knifeGameObj = cool.gameObject;

			GameObject swipe = WardKit.Zoom("SwipeZoom", all);
			S7_CardClick card = WardKit.S<S7_CardClick>("CardStuck", swipe, 0, 1.5f);
			S7_SwipeMachineZoom knife = WardKit.S<S7_SwipeMachineZoom>("SwipeKnife", swipe, 0, 0.5f);
			knife.CardStruck = new[] { WardKit.O("Card0", swipe), WardKit.O("Card1", swipe), WardKit.O("Card2", swipe) };
			card.SwipeMachineKnife = knife.gameObject;
			card.ScalpelText = text; card.CanvasText = canvas; card.TextPanel = panel;

			GameObject steril = WardKit.Zoom("Sterilizer", all);
			S7SwipeMachineOpen machine = WardKit.S<S7SwipeMachineOpen>("SwipeMachine", steril, 2.5f, 0);
			Swipe sw = WardKit.S<Swipe>("SwipeCard", steril, 1, 0.5f);
			sw.MaxLimit = -2; sw.DragingPoint = -1.5f;
			sw.HideObj = WardKit.O("SteriliserClosed", steril);
			sw.ShowObj = machine.SwipeOpen = WardKit.O("SwipeMachineOpenGo", steril);
			machine.Card = sw.gameObject;
			WardKit.S<AddingInventary>("Gloves", sw.ShowObj, -2, 1.5f).InventaryObj = "Inventory_Glove";
			// Assumed: the hot tray wants the gloves, else it says "Tray is hot." (line 15).
			S7_SterilizationBox box = WardKit.S<S7_SterilizationBox>("SterilBox", sw.ShowObj, -0.5f, 1.5f);
			box.InventaryCondition = "Inventory_Glove"; box.DisplayText = 15; box.DestroyBoxCollider = true;
			box.ShowGameObject = WardKit.O("ForcepsTray", sw.ShowObj);
			WardKit.S<AddingInventary>("Forceps", box.ShowGameObject, -0.5f, -1).InventaryObj = "Inventory_Forceps";
			box.ScalpelText = text; box.CanvasText = canvas; box.TextPanel = panel;

			GameObject cup = WardKit.Zoom("CupboardZoom", all);
			ShowSubLevelOnInventartCond cupLock = WardKit.S<ShowSubLevelOnInventartCond>("CupboardLock", cup, -1, 0);
			cupLock.InventaryCondition = "Inventory_Forceps"; cupLock.DestroyBoxCollider = true;
			S7_Tweezer tw = WardKit.S<S7_Tweezer>("Tweezer", cup, 1, 0);
			cupLock.ShowGameObject = tw.gameObject;
			tw.DoorClose = WardKit.O("CupboardClosed", cup);
			tw.DoorOpen = WardKit.Off(WardKit.O("CupboardOpen", cup));

			GameObject inter = WardKit.Zoom("InterComZoom", all);
			GameObject talk = WardKit.O("ConverstationText", inter);
			PadKeyLocker pad = WardKit.Pad("InterCom", inter, 0, 0.5f, talk);
			S7Conversation conv = WardKit.S<S7Conversation>("Conversation", talk, 3, 1);
			Play.Obj("ConverstaionText", conv.gameObject, 0, 0, typeof(Text));
			S7_InterComText it = WardKit.S<S7_InterComText>("InterComBtn", inter, 0, 2);
			HideShowInsideSubLevel hs = it.gameObject.AddComponent<HideShowInsideSubLevel>();
			hs.HideGo = it.GreenLight = WardKit.O("GreenLight", inter, 0, 2);
			hs.ShowGo = it.InterCom = pad.gameObject;
			hs.BoxColliderRemoval = true;
			it.InterComText = WardKit.O("InterComText", inter);
			it.ConverstationText = talk;

			S7_BookOpenCode book = WardKit.O("BookOpen", all, 0, 0, typeof(S7_BookOpenCode)).GetComponent<S7_BookOpenCode>();
			Play.Obj("codeText", book.gameObject, 0, 0, typeof(Text));
			book.InterComDial = pad.gameObject;
			WardKit.S<HideShowInsideSubLevel>("Book", tw.DoorOpen, -3, 1).ShowGo = book.gameObject;

			GameObject door = WardKit.Zoom("PostOperative", all, "PostOpBack");
			S7_PostOperative post = WardKit.Off(WardKit.S<S7_PostOperative>("PostOperativeDoor", door, 0, 0));
			post.PrevBtn = Play.Find("PostOpBack");
			AutoIncrementCounter ac = cam.GetComponent<AutoIncrementCounter>();
			// Assumed: unticked in the scene, since the conversation starts the countdown.
			ac.AutoIncrementStart = false;
			conv.AutoIncrementGo = WardKit.O("DoorTimer", all);
			ac.TextObject = Play.Obj("DoorTimerText", conv.AutoIncrementGo, 0, 2.5f, typeof(Text));
			ac.TextPanel = WardKit.O("DoorTimerPanel", conv.AutoIncrementGo, 0, 2.5f);
			ac.DoorOpen = post.gameObject;
		}, typeof(Scene3Camera), typeof(AutoIncrementCounter));
	}

	static void Cool() { Play.Click("SinkZoomBtn"); WardKit.Use("Inventory_KnifeHot125", "knifeinve"); Play.Click("tapOnCollider"); Play.Click("CoolKnife"); Play.Click("Back"); }

	static void Card()
	{
		Play.Click("SwipeZoomBtn");
		WardKit.Use("Inventory_Knife", "CardStuck");
		Engine.Drag(Play.Find("SwipeKnife"), new Vector3(0, -2, 0));
		Play.Click("SwipeKnife");
		Play.Click("Back");
	}

	static void Swipe() { Play.Click("SterilizerBtn"); WardKit.Use("Inventory_Card", "SwipeMachine"); Engine.Drag(Play.Find("SwipeCard"), new Vector3(1, -2.5f, 0)); Play.Wait(0.5f); }

	static void Forceps() { Play.Click("Gloves"); WardKit.Use("Inventory_Glove", "SterilBox"); Play.Click("Forceps"); Play.Click("Back"); }

	static void Cupboard()
	{
		Play.Click("CupboardZoomBtn");
		WardKit.Use("Inventory_Forceps", "CupboardLock");
		for (int i = 0; i < 5; i++) Engine.Drag(Play.Find("Tweezer"), new Vector3(1, i % 2 == 0 ? 2 : -2, 0));
		Play.Wait(0.5f);
	}

	/// <summary>Every step up to the cupboard, then the book's code read and dialled on the intercom.</summary>
	static string Intercom()
	{
		Build(); Play.Click("HotKnife"); Cool(); Card(); Swipe(); Forceps(); Cupboard();
		Play.Click("Book");
		string code = Play.Text("codeText").Split('=')[1].Trim();
		Play.Click("Back");
		Play.Click("InterComZoomBtn");
		Play.Click("InterComBtn");
		Play.Click("InterCom");
		WardKit.Dial(code);
		return code;
	}

	static void Talk() { for (int i = 0; i < 5; i++) Play.Click("Conversation", 0.1f); }

	[Fact]
	public void L7_hot_scalpel_cools_in_the_sink_under_running_water()
	{
		Build();
		Play.Click("HotKnife");
		Assert.Equal(2, WardKit.Hint);
		Play.Click("SinkZoomBtn");
		WardKit.Use("Inventory_KnifeHot125", "knifeinve");
		Assert.True(Play.Shown("CoolKnife"));
		Assert.False(Play.Get<BoxCollider2D>("CoolKnife").enabled);
		Play.Click("tapOnCollider");
		Assert.True(Play.Shown("Waterflow"));
		Play.Click("CoolKnife");
		Assert.Equal(new[] { "Inventory_Knife" }, WardKit.IC.DisplayInventary);
		Assert.Equal(3, WardKit.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_card_refuses_the_hot_scalpel_and_the_cool_one_pulls_it_free()
	{
		Build();
		Play.Click("HotKnife");
		Play.Click("SwipeZoomBtn");
		WardKit.Use("Inventory_KnifeHot125", "CardStuck");
		Assert.Equal(WardKit.Line(44), Play.Text("ScalpelText"));
		Assert.False(Play.Shown("SwipeKnife"));
		Play.Click("Inventory_KnifeHot125", 0.1f);
		Play.Click("Back");
		Cool();
		Card();
		Assert.Equal(new[] { "Inventory_Card" }, WardKit.IC.DisplayInventary);
		Assert.Equal(4, WardKit.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_card_swiped_down_opens_the_steriliser()
	{
		Build(); Play.Click("HotKnife"); Cool(); Card(); Swipe();
		Assert.True(Play.Shown("SwipeMachineOpenGo"));
		Assert.False(Play.Shown("SteriliserClosed"));
		Assert.Empty(WardKit.IC.DisplayInventary);
		Assert.Equal(5, WardKit.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_sterilisation_tray_is_hot_until_gloves_give_the_forceps()
	{
		Build(); Play.Click("HotKnife"); Cool(); Card(); Swipe();
		Play.Click("SterilBox");
		Assert.Equal(WardKit.Line(15), Play.Text("ScalpelText"));
		Assert.False(Play.Shown("Forceps"));
		Forceps();
		Assert.Equal(new[] { "Inventory_Forceps" }, WardKit.IC.DisplayInventary);
		Assert.Equal(7, WardKit.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_forceps_swung_up_three_times_open_the_cupboard()
	{
		Build(); Play.Click("HotKnife"); Cool(); Card(); Swipe(); Forceps(); Cupboard();
		Assert.True(Play.Shown("CupboardOpen"));
		Assert.False(Play.Shown("CupboardClosed"));
		Assert.Empty(WardKit.IC.DisplayInventary);
		Assert.Equal(8, WardKit.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_book_code_dialled_on_the_intercom_starts_the_call()
	{
		string code = Intercom();
		Assert.Matches("^[0-8]{3}$", code);
		Assert.Equal("Post Operative = " + code, Play.Text("codeText"));
		Assert.True(Play.Shown("Conversation"));
		Assert.Equal(WardKit.Line(16), Play.Text("ConverstaionText"));
		Assert.False(Play.Shown("InterComPanel"));
		Play.NoErrors();
	}

	[Fact]
	public void L7_call_opens_the_door_for_20_seconds_and_a_timeout_gives_the_retry_with_30()
	{
		string code = Intercom();
		Talk();
		Assert.True(Play.Shown("DoorTimerText"));
		// The first tick shows the count already taken down: 19, held two seconds.
		Assert.Equal("The Door will close in 19 seconds", Play.Text("DoorTimerText"));
		Play.Wait(19);
		Assert.True(Play.Find("PostOperativeDoor").activeSelf);
		Play.Wait(2);
		Assert.False(Play.Find("PostOperativeDoor").activeSelf);
		Assert.True(Play.Shown("GreenLight"));
		Assert.False(Play.Shown("InterCom"));
		Play.Click("InterComBtn");
		Play.Click("InterCom");
		WardKit.Dial(code);
		Assert.Equal(WardKit.Line(21), Play.Text("ConverstaionText"));
		Talk();
		Assert.Equal("The Door will close in 29 seconds", Play.Text("DoorTimerText"));
		Assert.True(Play.Find("PostOperativeDoor").activeSelf);
		Play.NoErrors();
	}

	[Fact]
	public void L7_open_post_operative_door_stops_the_countdown_and_leads_to_level_8()
	{
		Intercom();
		Talk();
		Play.Click("Back", 0.5f);
		Play.Click("DoorBtn", 0.5f);
		Play.Click("PostOperativeDoor", 1.5f);
		Assert.Equal("PostOperativeDoorOpen2", Play.Get<SpriteRenderer>("PostOperativeDoor").sprite.name);
		Assert.False(Play.Shown("PostOpBack"));
		Assert.False(Play.Shown("DoorTimerText"));
		Play.Click("PostOperativeDoor", 0.5f);
		Play.Click("PostOperativeDoor", 0.5f);
		Assert.Equal("Scene_08", Application.loadedLevelName);
		Assert.Equal(8, GameController.controller.getCurrentLevel());
		Play.NoErrors();
	}
}
