/*
 * Drives level 8 end to end. Build lays out Scene_08 under Play.Level, and the step methods replay
 * the puzzles in order: the nurse's tray, the magnet, the computer, the medicine drawer and the
 * magnified paper. Each test rebuilds and replays up to what it checks. Computer reads which order
 * picture the screen drew, and Drawer dials that order into the medicine box. Cupboard chains
 * every step and returns the magnified code it pressed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Level 8 (Scene_08): Scene3Camera registers the views, S8Camera carries the magnet's signal. The exit is
/// in no script of its own: the key from the capsule box opens the door by ShowSubLevelOnInventartCond, and its
/// NextLevel leads on.</summary>
public class Level08Tests
{
	/// <summary>What each computer picture shows (its art): the medicine order, by the number in "Med1".."Med6".</summary>
	static readonly Dictionary<string, string> Orders = new Dictionary<string, string> { { "ComputerMedCode", "16425" }, { "ComputerMedCode2", "64152" }, { "ComputerMedCode3", "65214" } };
	/// <summary>Assumed: the colours the cupboard's book shows, capsule by capsule.</summary>
	static readonly string[] Colours = { "red", "green", "blue", "yellow" };

	static void Build()
	{
		// Register lists eight views and two items with hints 3 and 5; the final test reads 5 back
		// after picking the key.
		Play.Level("Scene_08", 8, (cam, all) =>
		{
			// Execution order: the computer and the paper draw the drawer's order and the cupboard's code before Scene3Camera hides their views.
			Engine.SetExecutionOrder(typeof(S8_ComputerMedCode), -19);
			Engine.SetExecutionOrder(typeof(Scene8_PaperZoom), -19);
			// Assumed: the magnifier leads to "Open cupboard", the key to "Open the door".
			Play.Register(cam, new[] { "Room", "NurseStation", "MagnetZoom", "ComputerZoom", "DrawerZoom", "PaperZoom", "CupboardZoom", "CapsuleZoom" },
				new[] { "Inventory_Magnifier", "Inventory_Key" }, new[] { "Magnifying Glass", "Key" }, 3, 5);
			GameObject room = Play.Sprite("Room", all);
			string[] zooms = { "NurseStation", "MagnetZoom", "CupboardZoom", "CapsuleZoom" };
			// Places four view buttons at x -3, -1.5, 0 and 1.5. The computer and drawer views are
			// reached from the nurse station instead.
			for (int i = 0; i < zooms.Length; i++) Play.Go(zooms[i] + "Btn", room, -3 + 1.5f * i, 0, zooms[i]);
			// The sticky paper is a button into the paper view, placed at (2, -2). The magnet test
			// expects it hidden at first and back at y -2 after the pull.
			Play.Go("StickyPaper", room, 2, -2, "PaperZoom");
			Play.Sprite("PaperDrop", room, 0, 2, typeof(S8PaperScirpt)).GetComponent<S8PaperScirpt>().paper = Play.Find("StickyPaper");
			ShowSubLevelOnInventartCond exit = Play.Spot<ShowSubLevelOnInventartCond>("ExitDoor", room, -2, -2);
			exit.InventaryCondition = "Inventory_Key"; exit.DestroyBoxCollider = true;
			// The open exit is a NextLevel spot on the door's own place, shown once the key is
			// used on ExitDoor.
			exit.ShowGameObject = Play.Spot<NextLevel>("ExitOpen", room, -2, -2).gameObject;

			NurseStation ns = Play.Zoom("NurseStation", all).AddComponent<NurseStation>();
			foreach (string n in new[] { "ManActive", "ManAlpha", "NurseAlpha", "NurseActive" }) Play.Sprite(n, ns.gameObject);
			GameObject talk = Play.Sprite("ConversationCanvas", ns.gameObject);
			Play.Obj("ConversationText", talk, 0, -2, typeof(Text));
			// NurseTalk sits under the conversation canvas and calls back into NurseStation. Nurse
			// clicks it twice before the tray is set and once after.
			Play.Button("NurseTalk", talk, 0, -2.5f, ns.gameObject, "NurseStation");
			ns.NurseWalk = Play.Sprite("NurseWalk", ns.gameObject);
			// Builds the computer and drawer buttons at x -1 and 1 inside the nurse station and
			// hands them to NurseStation. The nurse test expects both shown and clickable once the
			// tray is set.
			ns.ColliderArray = new[] { "ComputerZoom", "DrawerZoom" }.Select((z, i) => { Play.Go(z + "Btn", ns.gameObject, -1 + 2 * i, 1.5f, z); return Play.Find(z + "Btn"); }).ToArray();
			ns.Tray = Play.Sprite("Tray", ns.gameObject);
			S8TrayDrop drop = Play.Spot<S8TrayDrop>("TrayDrop", ns.Tray, 0.6f, -1.5f);
			// Unity reports 2D trigger contacts only when a Rigidbody2D is involved. Here it sits
			// on the 1.5-square trigger at (0.6, -1.5), the point Nurse drops both instruments on.
			drop.gameObject.AddComponent<Rigidbody2D>();
			drop.GetComponent<BoxCollider2D>().isTrigger = true;
			drop.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
			drop.Circle = Play.Sprite("Circle", ns.Tray, 0.3f, -1.9f);
			foreach (string n in new[] { "SphygmomanometerOnTray", "ThermometerOnTray" })
			{
				// The name's first letter picks the start height: the sphygmomanometer at y 1, the
				// thermometer at y -1. Both get x bounds of ±4 and y bounds of ±3.
				S8_ObjectDrag d = Play.Spot<S8_ObjectDrag>(n, ns.Tray, -2.5f, n[0] == 'S' ? 1 : -1);
				d.minXValue = -4; d.maxXValue = 4; d.minYValue = -3; d.maxYValue = 3;
			}
			// The thermometer starts hidden and the drop area holds it, which is why Nurse drops
			// the sphygmomanometer first.
			drop.ThermometerOnTray = Play.Off(Play.Find("ThermometerOnTray"));

			GameObject magnet = Play.Zoom("MagnetZoom", all);
			// Magnet drags the magnet from x -1 to 1, away from PaperBehind.
			Play.Spot<MagnetScript>("Magnet", magnet, -1, 0).Paper = Play.Sprite("PaperBehind", magnet, -1, 1);

			GameObject desk = Play.Zoom("ComputerZoom", all);
			// Computer drags the mouse from x 1.5 to 2.5, which shows ScreenOpen and the screen
			// built under it.
			S8MouseClick mouse = Play.Spot<S8MouseClick>("Mouse", desk, 1.5f, -1);
			mouse.ScreenOpen = Play.Sprite("ScreenOpen", desk);
			S8_ComputerMedCode screen = Play.Sprite("ComputerScreen", mouse.ScreenOpen, 0, 1, typeof(S8_ComputerMedCode)).GetComponent<S8_ComputerMedCode>();

			S8_Drawer2BOpen drawer = Play.Zoom("DrawerZoom", all).AddComponent<S8_Drawer2BOpen>();
			CheckingClickChange box = Play.Sprite("Drawer2BoxZoom", drawer.gameObject, 0, 0, typeof(CheckingClickChange)).GetComponent<CheckingClickChange>();
			// Assumed: each dial turns through the six medicines.
			box.ChangeSpriteGO = Enumerable.Range(0, 5).Select(i => Play.Spot<ClickChangeCode>("Dial" + i, box.gameObject, -2 + i, 0.5f)).Select(c => { c.spriteMethod = 2; c.spriteNameArr = Enumerable.Range(1, 6).Select(m => "Med" + m).ToArray(); return c.gameObject; }).ToArray();
			// The five dials each cycle through Med1..Med6. Drawer gives dial i one click fewer
			// than its digit, so for the digit d it turns from Med1 to Med<d>.
			box.CurrentGameObjectActivate = true;
			box.OpenGameObj = Play.Sprite("Drawer2Open", drawer.gameObject);
			Play.Spot<AddingInventary>("Magnifier", box.OpenGameObj, 0, -1.5f).InventaryObj = "Inventory_Magnifier";
			// The drawer view and the computer screen share one dial box, whose CorrectAnswer the
			// computer test reads after the screen has drawn.
			drawer.Drawer2Med = screen.Drawer2BoxZoom = box.gameObject;

			GameObject paper = Play.Zoom("PaperZoom", all);
			GameObject cup = Play.Zoom("CupboardZoom", all);
			Scene8_PaperZoom pz = Play.Spot<Scene8_PaperZoom>("PaperClose", paper, 0, 0);
			pz.InventaryCondition = "Inventory_Magnifier";
			pz.ShowGameObject = Play.Sprite("Magnified", paper);
			pz.MagnifierText = Play.Obj("MagnifierText", pz.ShowGameObject, 0, 1, typeof(Text));
			// Using the magnifier on PaperClose shows the magnified paper and its code. The same
			// script holds the cupboard keypad, which reveals CupboardOpen with the colour book
			// inside.
			pz.GameLocker = Play.Keypad(Play.Spot("Cupboard", cup, 0, 1), Play.Sprite("CupboardOpen", cup)).gameObject;
			Play.Sprite("ColorBook", Play.Find("CupboardOpen"));

			Scene8_CapsuleVerfiy caps = Play.Zoom("CapsuleZoom", all).AddComponent<Scene8_CapsuleVerfiy>();
			// The four capsules start grey and are checked against Colours in order; keyGO is the
			// key the final test expects shown once all four match.
			caps.CapsuleArray = Enumerable.Range(0, 4).Select(i => Play.Spot<Scene8_CapsuleColor>("Capsule" + i, caps.gameObject, -1.5f + i, 1)).Select(c => { c.initColor = "grey"; return c.gameObject; }).ToArray();
			caps.AnswerArray = Colours;
			caps.keyGO = Play.Spot<AddingInventary>("Key", caps.gameObject, 0, -1.5f).gameObject;
			caps.keyGO.GetComponent<AddingInventary>().InventaryObj = "Inventory_Key";
		}, typeof(Scene3Camera), typeof(S8Camera));
	}

	/// <summary>
	/// Builds, talks to the nurse twice, drops both instruments on the drop area with 0.2 s
	/// between, then talks once more.
	/// </summary>
	static void Nurse()
	{
		Build();
		Play.Click("NurseStationBtn");
		Play.Click("NurseTalk");
		Play.Click("NurseTalk");
		Engine.Drag(Play.Find("SphygmomanometerOnTray"), new Vector3(0.6f, -1.5f, 0));
		Play.Wait(0.2f);
		Engine.Drag(Play.Find("ThermometerOnTray"), new Vector3(0.6f, -1.5f, 0));
		Play.Wait(0.2f);
		Play.Click("NurseTalk", 7);
	}

	/// <summary>
	/// Starts from the nurse station, hence the Back.
	/// </summary>
	static void Magnet() { Play.Click("Back"); Play.Click("MagnetZoomBtn"); Engine.Drag(Play.Find("Magnet"), new Vector3(1, 0, 0)); Play.Wait(1); }

	static string Computer()
	{
		Play.Click("NurseStationBtn");
		Play.Click("ComputerZoomBtn");
		Engine.Drag(Play.Find("Mouse"), new Vector3(2.5f, -1, 0));
		Play.Wait(0.5f);
		// The screen's sprite name selects the order; for example, ComputerMedCode2 gives "64152".
		return Orders[Play.Get<SpriteRenderer>("ComputerScreen").sprite.name];
	}

	static void Drawer(string order)
	{
		Play.Click("Back");
		Play.Click("NurseStationBtn");
		Play.Click("DrawerZoomBtn");
		// For "16425", dial 0 gets no clicks, dial 1 gets five, dial 2 three, dial 3 one and dial
		// 4 four.
		for (int i = 0; i < 5; i++) for (int t = 1; t < order[i] - '0'; t++) Play.Click("Dial" + i, 0.1f);
		Play.Wait(0.5f);
	}

	static string Cupboard()
	{
		Nurse(); Magnet(); Drawer(Computer());
		// The magnifier lies in the open drawer. Using it on the close-up paper fills
		// MagnifierText, which is then pressed on the cupboard keypad.
		Play.Click("Magnifier");
		Play.Click("Back");
		Play.Click("StickyPaper");
		Play.Use("Inventory_Magnifier", "PaperClose");
		string code = Play.Text("MagnifierText");
		Play.Click("Back");
		Play.Click("CupboardZoomBtn");
		Play.Click("Cupboard");
		Play.Press(code);
		return code;
	}

	[Fact]
	public void L8_nurse_asks_for_the_tray_and_leaves_the_desk_once_it_is_set()
	{
		Nurse();
		// Both instruments end at fixed spots near the circle, not at (0.6, -1.5) where they were
		// released.
		Assert.Equal(new Vector3(0.84f, -1.39f, 0), Play.Find("SphygmomanometerOnTray").transform.position);
		Assert.Equal(new Vector3(0.33f, -1.87f, 0), Play.Find("ThermometerOnTray").transform.position);
		Assert.False(Play.Shown("Circle"));
		Assert.Equal(Play.Line(28), Play.Text("ConversationText"));
		Assert.False(Play.Shown("Tray"));
		Assert.False(Play.Shown("NurseWalk"));
		Assert.True(Play.Shown("ComputerZoomBtn"));
		Assert.True(Play.Get<BoxCollider2D>("DrawerZoomBtn").enabled);
		Play.NoErrors();
	}

	[Fact]
	public void L8_magnet_pulled_off_drops_the_sticky_paper_into_the_room()
	{
		Build();
		Play.Click("MagnetZoomBtn");
		Assert.False(Play.Shown("StickyPaper"));
		Engine.Drag(Play.Find("Magnet"), new Vector3(1, 0, 0));
		Play.Wait(1);
		// The pull returns the game to the room with no click.
		Assert.True(Play.Shown("Room"));
		Assert.True(Play.Shown("StickyPaper"));
		Assert.Equal(-2f, Play.Find("StickyPaper").transform.position.y, 3);
		Play.NoErrors();
	}

	[Fact]
	public void L8_mouse_slid_wakes_the_computer_showing_the_drawer_order()
	{
		Nurse(); Magnet();
		string order = Computer();
		Assert.True(Play.Shown("ScreenOpen"));
		// The answer is the order spelt as sprite names, so "16425" gives Med1, Med6, Med4, Med2
		// and Med5.
		Assert.Equal(order.Select(c => "Med" + c), Play.Get<CheckingClickChange>("Drawer2BoxZoom").CorrectAnswer);
		Assert.Equal(3, Play.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L8_medicine_dials_set_to_the_order_open_the_drawer_again_on_return()
	{
		Nurse(); Magnet(); Drawer(Computer());
		Assert.True(Play.Shown("Drawer2Open"));
		// The solved dials lose their colliders. Revisiting the drawer still shows the box, and
		// the magnifier can still be taken.
		Assert.False(Play.Get<BoxCollider2D>("Dial0").enabled);
		Play.Click("Back");
		Play.Click("NurseStationBtn");
		Play.Click("DrawerZoomBtn");
		Assert.True(Play.Shown("Drawer2BoxZoom"));
		Play.Click("Magnifier");
		Assert.Equal(new[] { "Inventory_Magnifier" }, Play.IC.DisplayInventary);
		Play.NoErrors();
	}

	[Fact]
	public void L8_drawer_and_cupboard_visited_before_their_clues_stay_shut()
	{
		Nurse();
		Play.Click("DrawerZoomBtn", 0.5f);
		Assert.False(Play.Shown("Drawer2Open"));
		Play.Click("Back");
		Play.Click("CupboardZoomBtn");
		Play.Click("Cupboard");
		Play.Press("85416");
		// The cupboard code is drawn at load, so the arbitrary 85416 opens the cupboard only if it
		// happens to equal that code, and the test asserts exactly that equality.
		Assert.Equal(Play.Text("MagnifierText") == "85416", Play.Shown("CupboardOpen"));
		Play.NoErrors();
	}

	[Fact]
	public void L8_magnified_paper_code_opens_the_cupboard()
	{
		string code = Cupboard();
		Assert.Matches("^[0-8]{5}$", code);
		Assert.True(Play.Shown("CupboardOpen"));
		Assert.True(Play.Shown("ColorBook"));
		Play.NoErrors();
	}

	[Fact]
	public void L8_capsules_coloured_as_the_book_drop_the_key_that_opens_the_door_to_level_9()
	{
		Cupboard();
		Play.Click("Back");
		Play.Click("CapsuleZoomBtn");
		string[] cycle = { "green", "yellow", "blue", "red" };
		// Capsule i gets one click more than its colour's index in the cycle, starting from grey:
		// red needs 4, green 1, blue 3 and yellow 2.
		for (int i = 0; i < 4; i++) for (int t = 0; t <= System.Array.IndexOf(cycle, Colours[i]); t++) Play.Click("Capsule" + i, 0.1f);
		Play.Wait(0.5f);
		Assert.True(Play.Shown("Key"));
		Assert.False(Play.Get<BoxCollider2D>("Capsule0").enabled);
		Play.Click("Key");
		Assert.Equal(5, Play.Hint);
		Play.Click("Back");
		// The key opens ExitDoor and shows ExitOpen, whose click loads Scene_09.
		Play.Use("Inventory_Key", "ExitDoor");
		Play.Click("ExitOpen");
		Assert.Equal("Scene_09", Application.loadedLevelName);
		Assert.Equal("Level9", Play.Text("LevelText"));
		Play.NoErrors();
	}
}
