/*
 * Drives level 7 end to end through Play and Engine. Build lays out Scene_07 and wires each
 * script's fields inside Play.Level. The static step methods each replay one puzzle: Cool, Card,
 * Swipe, Forceps and Cupboard. Each test rebuilds the scene and replays the chain up to what it
 * checks. The steps must run in this order, because each one spends what the previous one put in
 * the inventory. Intercom runs the whole chain and returns the dialled code, so the timer tests
 * can dial it again.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Level 7 (Scene_07): Scene3Camera registers the views, AutoIncrementCounter on the camera times the door.
/// Steps in the hint table's order; the hot scalpel's source (steps "Scissor", "Get knife") has no script of its own,
/// so a pickup in the room stands for it.</summary>
public class Level07Tests
{
	static void Build()
	{
		// The trailing numbers of the Register call pair with the five inventory items in turn,
		// and the tests read them back through Play.Hint. Picking the hot scalpel gives 2, the
		// cooled scalpel 3, the card 4 and the forceps 7.
		Play.Level("Scene_07", 7, (cam, all) =>
		{
			// Found order moves the hint: hot scalpel -> "Cool knife", scalpel -> "Access card", card -> "Open steriliser
			// machine", gloves -> "Forceps", forceps -> "Open cupboard" (the swipe and the cupboard set the others).
			Play.Register(cam, new[] { "Room", "SinkZoom", "SwipeZoom", "Sterilizer", "CupboardZoom", "InterComZoom", "PostOperative" },
				new[] { "Inventory_KnifeHot125", "Inventory_Knife", "Inventory_Card", "Inventory_Glove", "Inventory_Forceps" },
				new[] { "Hot Scalpel", "Scalpel", "Access Card", "Latex Glove", "Forceps" }, 2, 3, 4, 6, 7);
			GameObject room = Play.Sprite("Room", all);
			// Picking this loose scalpel is the first step of every chain; the Cool step then uses
			// the same inventory id.
			Play.Spot<AddingInventary>("HotKnife", room, -3.3f, 2).InventaryObj = "Inventory_KnifeHot125";
			string[] zooms = { "SinkZoom", "SwipeZoom", "Sterilizer", "CupboardZoom", "InterComZoom" };
			// Places five view buttons in a row at x = -3 + 1.5·i, that is at -3, -1.5, 0, 1.5 and
			// 3. Each button is named after its view plus "Btn", which is the name the step
			// methods click.
			for (int i = 0; i < zooms.Length; i++) Play.Go(zooms[i] + "Btn", room, -3 + 1.5f * i, 0, zooms[i]);
			// The door's button sits below the row at (3, -2) and is kept out of the loop because
			// its name does not follow its view's name.
			Play.Go("DoorBtn", room, 3, -2, "PostOperative");
			GameObject canvas = Play.Sprite("CanvasText", all);
			// One panel and one text line serve every message in the level; both the stuck card
			// and the sterilisation tray are given ScalpelText, which the tests read.
			GameObject panel = Play.Sprite("TextPanel", canvas), text = Play.Obj("ScalpelText", canvas, 0, 0, typeof(Text));

			GameObject sink = Play.Zoom("SinkZoom", all);
			Scene7_SinkZoom sz = sink.AddComponent<Scene7_SinkZoom>();
			// Both sink buttons call back into Scene7_SinkZoom on the sink view. Using the hot
			// scalpel on knifeinve shows the cooled scalpel with its collider still off. Tapping
			// tapOnCollider then shows Waterflow, after which the cooled scalpel can be picked.
			Play.Button("tapOnCollider", sink, -2, 1, sink, "Scene7_SinkZoom");
			Play.Button("knifeinve", sink, 0, -1, sink, "Scene7_SinkZoom");
			// The water and the cooled scalpel both start hidden, and the sink script holds both
			// so it can show them.
			sz.WaterflowGO = Play.Off(Play.Sprite("Waterflow", sink, -2, 0));
			AddingInventary cool = Play.Off(Play.Spot<AddingInventary>("CoolKnife", sink, 1.5f, -1));
			cool.InventaryObj = "Inventory_Knife";
			sz.knifeGameObj = cool.gameObject;

			GameObject swipe = Play.Zoom("SwipeZoom", all);
			// Using a scalpel on CardStuck either writes the refusal into the shared text line or
			// shows SwipeKnife. The Card step then drags SwipeKnife from y 0.5 down to -2 and
			// clicks it.
			S7_CardClick card = Play.Spot<S7_CardClick>("CardStuck", swipe, 0, 1.5f);
			S7_SwipeMachineZoom knife = Play.Spot<S7_SwipeMachineZoom>("SwipeKnife", swipe, 0, 0.5f);
			knife.CardStruck = new[] { Play.Sprite("Card0", swipe), Play.Sprite("Card1", swipe), Play.Sprite("Card2", swipe) };
			card.SwipeMachineKnife = knife.gameObject;
			card.ScalpelText = text; card.CanvasText = canvas; card.TextPanel = panel;

			GameObject steril = Play.Zoom("Sterilizer", all);
			S7SwipeMachineOpen machine = Play.Spot<S7SwipeMachineOpen>("SwipeMachine", steril, 2.5f, 0);
			Swipe sw = Play.Spot<Swipe>("SwipeCard", steril, 1, 0.5f);
			// The Swipe step drags the card from y 0.5 to y -2.5, which is past both -1.5 and -2.
			sw.MaxLimit = -2; sw.DragingPoint = -1.5f;
			sw.HideObj = Play.Sprite("SteriliserClosed", steril);
			// SwipeMachineOpenGo is at once what the swipe shows and the machine's open state. The
			// gloves and the tray are built under it, and the swipe test checks that it is shown
			// and SteriliserClosed hidden.
			sw.ShowObj = machine.SwipeOpen = Play.Sprite("SwipeMachineOpenGo", steril);
			machine.Card = sw.gameObject;
			Play.Spot<AddingInventary>("Gloves", sw.ShowObj, -2, 1.5f).InventaryObj = "Inventory_Glove";
			// Assumed: the hot tray wants the gloves, else it says "Tray is hot." (line 15).
			S7_SterilizationBox box = Play.Spot<S7_SterilizationBox>("SterilBox", sw.ShowObj, -0.5f, 1.5f);
			box.InventaryCondition = "Inventory_Glove"; box.DisplayText = 15; box.DestroyBoxCollider = true;
			// The forceps lie on ForcepsTray, which the box shows once the gloves are used on it.
			box.ShowGameObject = Play.Sprite("ForcepsTray", sw.ShowObj);
			Play.Spot<AddingInventary>("Forceps", box.ShowGameObject, -0.5f, -1).InventaryObj = "Inventory_Forceps";
			box.ScalpelText = text; box.CanvasText = canvas; box.TextPanel = panel;

			GameObject cup = Play.Zoom("CupboardZoom", all);
			// Using the forceps on the lock shows the tweezer. Swinging the tweezer swaps
			// CupboardClosed for CupboardOpen, which starts hidden.
			ShowSubLevelOnInventartCond cupLock = Play.Spot<ShowSubLevelOnInventartCond>("CupboardLock", cup, -1, 0);
			cupLock.InventaryCondition = "Inventory_Forceps"; cupLock.DestroyBoxCollider = true;
			S7_Tweezer tw = Play.Spot<S7_Tweezer>("Tweezer", cup, 1, 0);
			cupLock.ShowGameObject = tw.gameObject;
			tw.DoorClose = Play.Sprite("CupboardClosed", cup);
			tw.DoorOpen = Play.Off(Play.Sprite("CupboardOpen", cup));

			GameObject inter = Play.Zoom("InterComZoom", all);
			GameObject talk = Play.Sprite("ConverstationText", inter);
			// The keypad on InterCom reveals the conversation sprite when the right code is
			// pressed. Its pin is the one the book writes at load, which the first test finds to
			// be three digits long.
			PadKeyLocker pad = Play.Keypad(Play.Spot("InterCom", inter, 0, 0.5f), talk);
			S7Conversation conv = Play.Spot<S7Conversation>("Conversation", talk, 3, 1);
			Play.Obj("ConverstaionText", conv.gameObject, 0, 0, typeof(Text));
			S7_InterComText it = Play.Spot<S7_InterComText>("InterComBtn", inter, 0, 2);
			HideShowInsideSubLevel hs = it.gameObject.AddComponent<HideShowInsideSubLevel>();
			// Clicking InterComBtn hides the green light, shows the keypad and removes its own box
			// collider. The intercom script holds the same two objects, and after a timeout the
			// tests expect the green light back and the keypad hidden again.
			hs.HideGo = it.GreenLight = Play.Sprite("GreenLight", inter, 0, 2);
			hs.ShowGo = it.InterCom = pad.gameObject;
			hs.BoxColliderRemoval = true;
			it.InterComText = Play.Sprite("InterComText", inter);
			it.ConverstationText = talk;

			// The book draws the intercom code at load, before the camera hides the cupboard view it sits in.
			Engine.SetExecutionOrder(typeof(S7_BookOpenCode), -19);
			// The book lives in the cupboard view and is handed the keypad as InterComDial. Its
			// codeText reads "Post Operative = " followed by the code.
			S7_BookOpenCode book = Play.Sprite("BookOpen", cup, 0, 0, typeof(S7_BookOpenCode)).GetComponent<S7_BookOpenCode>();
			Play.Obj("codeText", book.gameObject, 0, 0, typeof(Text));
			book.InterComDial = pad.gameObject;
			// This spot lies inside the open cupboard and shows the book when clicked.
			Play.Spot<HideShowInsideSubLevel>("Book", tw.DoorOpen, -3, 1).ShowGo = book.gameObject;

			GameObject door = Play.Zoom("PostOperative", all, "PostOpBack");
			S7_PostOperative post = Play.Off(Play.Spot<S7_PostOperative>("PostOperativeDoor", door, 0, 0));
			// PrevBtn is this view's back button; the last test expects it hidden once the door
			// has been opened.
			post.PrevBtn = Play.Find("PostOpBack");
			AutoIncrementCounter ac = cam.GetComponent<AutoIncrementCounter>();
			// Assumed: unticked in the scene, since the conversation starts the countdown.
			ac.AutoIncrementStart = false;
			// The timer object and the door both start hidden. The end of the conversation shows
			// the timer, and the counter is given the door as DoorOpen. The timer test sees that
			// door go inactive when the count runs out.
			conv.AutoIncrementGo = Play.Off(Play.Sprite("DoorTimer", all));
			ac.TextObject = Play.Obj("DoorTimerText", conv.AutoIncrementGo, 0, 2.5f, typeof(Text));
			ac.TextPanel = Play.Sprite("DoorTimerPanel", conv.AutoIncrementGo, 0, 2.5f);
			ac.DoorOpen = post.gameObject;
		}, typeof(Scene3Camera), typeof(AutoIncrementCounter));
	}

	/// <summary>
	/// Needs the hot scalpel in the inventory. Uses it on knifeinve, runs the water, picks the
	/// cooled scalpel and returns to the room.
	/// </summary>
	static void Cool() { Play.Click("SinkZoomBtn"); Play.Use("Inventory_KnifeHot125", "knifeinve"); Play.Click("tapOnCollider"); Play.Click("CoolKnife"); Play.Click("Back"); }

	static void Card()
	{
		Play.Click("SwipeZoomBtn");
		Play.Use("Inventory_Knife", "CardStuck");
		// Drags from y 0.5 to y -2. The click that follows leaves only the card in the inventory.
		Engine.Drag(Play.Find("SwipeKnife"), new Vector3(0, -2, 0));
		Play.Click("SwipeKnife");
		Play.Click("Back");
	}

	/// <summary>
	/// The half-second wait lets the drag settle before the opened machine is checked.
	/// </summary>
	static void Swipe() { Play.Click("SterilizerBtn"); Play.Use("Inventory_Card", "SwipeMachine"); Engine.Drag(Play.Find("SwipeCard"), new Vector3(1, -2.5f, 0)); Play.Wait(0.5f); }

	/// <summary>
	/// The gloves must be picked from the opened steriliser before the tray accepts them.
	/// </summary>
	static void Forceps() { Play.Click("Gloves"); Play.Use("Inventory_Glove", "SterilBox"); Play.Click("Forceps"); Play.Click("Back"); }

	static void Cupboard()
	{
		Play.Click("CupboardZoomBtn");
		Play.Use("Inventory_Forceps", "CupboardLock");
		// Even i drags up and odd i drags down, giving y 2, -2, 2, -2, 2, so the tweezer swings up
		// three times.
		for (int i = 0; i < 5; i++) Engine.Drag(Play.Find("Tweezer"), new Vector3(1, i % 2 == 0 ? 2 : -2, 0));
		Play.Wait(0.5f);
	}

	/// <summary>Every step up to the cupboard, then the book's code read and dialled on the intercom.</summary>
	static string Intercom()
	{
		Build(); Play.Click("HotKnife"); Cool(); Card(); Swipe(); Forceps(); Cupboard();
		Play.Click("Book");
		// Splits on '=' and trims, so "Post Operative = 123" gives "123".
		string code = Play.Text("codeText").Split('=')[1].Trim();
		Play.Click("Back");
		Play.Click("InterComZoomBtn");
		// Clicks the green-light button first, then the keypad it reveals.
		Play.Click("InterComBtn");
		Play.Click("InterCom");
		Play.Press(code);
		return code;
	}

	/// <summary>
	/// Five clicks, 0.1 s apart, step the conversation to its end, which the timer tests expect to
	/// start the countdown.
	/// </summary>
	static void Talk() { for (int i = 0; i < 5; i++) Play.Click("Conversation", 0.1f); }

	[Fact]
	public void L7_hot_scalpel_cools_in_the_sink_under_running_water()
	{
		Build();
		// From the load: no door timer yet, and the intercom holds the book's code, not the keypad's default.
		Assert.False(Play.Shown("DoorTimer"));
		Assert.Equal(3, Play.Get<PadKeyLocker>("InterCom").Change_Pin_No.Length);
		Play.Click("HotKnife");
		Assert.Equal(2, Play.Hint);
		Play.Click("SinkZoomBtn");
		Play.Use("Inventory_KnifeHot125", "knifeinve");
		Assert.True(Play.Shown("CoolKnife"));
		// The cooled scalpel is shown at once but stays unpickable until the water runs.
		Assert.False(Play.Get<BoxCollider2D>("CoolKnife").enabled);
		Play.Click("tapOnCollider");
		Assert.True(Play.Shown("Waterflow"));
		Play.Click("CoolKnife");
		Assert.Equal(new[] { "Inventory_Knife" }, Play.IC.DisplayInventary);
		Assert.Equal(3, Play.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_card_refuses_the_hot_scalpel_and_the_cool_one_pulls_it_free()
	{
		Build();
		Play.Click("HotKnife");
		Play.Click("SwipeZoomBtn");
		Play.Use("Inventory_KnifeHot125", "CardStuck");
		Assert.Equal(Play.Line(44), Play.Text("ScalpelText"));
		// The refused hot scalpel stays in the inventory, since the later Cool step still uses it,
		// and SwipeKnife stays hidden.
		Assert.False(Play.Shown("SwipeKnife"));
		Play.Click("Inventory_KnifeHot125", 0.1f);
		Play.Click("Back");
		Cool();
		Card();
		Assert.Equal(new[] { "Inventory_Card" }, Play.IC.DisplayInventary);
		Assert.Equal(4, Play.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_card_swiped_down_opens_the_steriliser()
	{
		Build(); Play.Click("HotKnife"); Cool(); Card(); Swipe();
		Assert.True(Play.Shown("SwipeMachineOpenGo"));
		Assert.False(Play.Shown("SteriliserClosed"));
		// The card is spent on the machine and the scalpel was spent freeing it, so nothing is
		// left.
		Assert.Empty(Play.IC.DisplayInventary);
		Assert.Equal(5, Play.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_sterilisation_tray_is_hot_until_gloves_give_the_forceps()
	{
		Build(); Play.Click("HotKnife"); Cool(); Card(); Swipe();
		Play.Click("SterilBox");
		Assert.Equal(Play.Line(15), Play.Text("ScalpelText"));
		Assert.False(Play.Shown("Forceps"));
		Forceps();
		Assert.Equal(new[] { "Inventory_Forceps" }, Play.IC.DisplayInventary);
		// The gloves are spent on the tray, so only the forceps remain.
		Assert.Equal(7, Play.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_forceps_swung_up_three_times_open_the_cupboard()
	{
		Build(); Play.Click("HotKnife"); Cool(); Card(); Swipe(); Forceps(); Cupboard();
		Assert.True(Play.Shown("CupboardOpen"));
		Assert.False(Play.Shown("CupboardClosed"));
		Assert.Empty(Play.IC.DisplayInventary);
		// The forceps are spent on the lock, and opening the cupboard moves the hint to 8.
		Assert.Equal(8, Play.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L7_book_code_dialled_on_the_intercom_starts_the_call()
	{
		string code = Intercom();
		// The book's code is three digits, each from 0 to 8, exactly as written after the book's
		// label.
		Assert.Matches("^[0-8]{3}$", code);
		Assert.Equal("Post Operative = " + code, Play.Text("codeText"));
		Assert.False(Play.Shown("BookOpen"));
		Assert.True(Play.Shown("Conversation"));
		Assert.Equal(Play.Line(16), Play.Text("ConverstaionText"));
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
		// Nineteen seconds after the first reading the door is still active; two seconds more and
		// it is gone, with the green light back and the keypad hidden.
		Assert.True(Play.Find("PostOperativeDoor").activeSelf);
		Play.Wait(2);
		Assert.False(Play.Find("PostOperativeDoor").activeSelf);
		Assert.True(Play.Shown("GreenLight"));
		Assert.False(Play.Shown("InterCom"));
		// On a retry, the same code starts a different conversation line and a 30-second count,
		// whose first reading is 29.
		Play.Click("InterComBtn");
		Play.Click("InterCom");
		Play.Press(code);
		Assert.Equal(Play.Line(21), Play.Text("ConverstaionText"));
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
		// Clicking the door shows its open sprite and hides both the back button and the timer
		// text. Two more clicks load Scene_08 and set the controller to level 8.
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
