/*
 * Builds level 11's two scenes and plays them through xUnit facts. Build11 sets up Scene_11: the
 * MRI room draws a pattern, and the door code box must be set to that pattern before it opens the
 * way to Scene_11_A. BuildA sets up Scene_11_A: the consultation room leads to eight views, and
 * their puzzles feed one another. The BP code opens the drawer with the X-ray, the X-ray's numbers
 * set the locker, and the bandage clue opens the drawer pins that give the symbol for the
 * cupboard. The static fields carry values read in one step into a later step, so the stepsA
 * entries must run in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using EscapeGame;
using Xunit;
using static Play;

/// <summary>
/// Level 11: Scene_11 (remember the pattern, door code box) and Scene_11_A (BP, drawer, X-ray, symbol,
/// cupboard, locker, door). Assumed where the code leaves it open: S11_AllGameObj and S11_MRIRoom sit on
/// AllGameObject (they search the rooms below it), and Scene_11 also holds the consultation rooms that
/// S11_AllGameObj looks up; the pattern shows on the red-button view; Scene_11_A registers its rooms with
/// Scene3Camera under DoctorConsultation; the X-ray lies in the keypad drawer (hint 3 when found), the
/// symbol gives hint 5, the key lies in the locker (hint 7) and opens the door (ShowSubLevelOnInventartCond)
/// to a NextLevel exit; each view has a CloseBtn back to the consultation room.
/// </summary>
public class Level11Tests
{

	/// <summary>
	/// The order matters: BuildA pairs these names by index with its script list and with r[0] to
	/// r[8]. The consultation room comes first, because it alone gets no Back button, and Door
	/// comes last, because it has no script.
	/// </summary>
	static readonly string[] roomsA = { "DoctorConsultation", "BandageTray", "Drawer2", "Cupboard", "LockerZoom", "Drawer", "XRay", "BP", "Door" };

	static void Build11()
	{
		// Unity's execution order as the scene needs it: the MRI room draws the pattern that the door code box reads.
		Engine.SetExecutionOrder(typeof(S11_MRIRoom), -17);
		Level("Scene_11", 11, (cam, all) =>
		{
			// Both scripts sit on AllGameObject itself, so their handlers are reached by passing
			// all as the parent to the buttons below.
			all.AddComponent<S11_AllGameObj>();
			all.AddComponent<S11_MRIRoom>();
			GameObject room = Obj("MRIRoom", all, 0, 0), inside = Obj("MRIInside", all, 0, 0), red = Obj("RedButtonBg", all, 0, 0),
				small = Obj("SmallRoom", all, 0, 0), door = Obj("SmallRoomDoor", all, 0, 0, typeof(S11_DoorCodeBoxZoom));
			foreach (string n in new[] { "MRIBed", "Wheelchair", "NurseTakingManWheelchair", "NurseWithMan", "ManOnMachine" }) Sprite(n, room);
			GameObject canvas = Obj("ConversationCanvas", room, 0, 0);
			Obj("ConversationText", canvas, 0, -2, typeof(Text));
			Button("StripForText", canvas, 0, -2.5f, all, "S11_MRIRoom");
			Obj("MRIConversationText", inside, 0, -2, typeof(Text));
			Button("puzzleCollider", inside, 1, 1, all, "S11_MRIRoom");
			for (int i = 1; i <= 3; i++) Sprite("MRIPuzzle" + i, red);
			Button("RedButtonBgCollider", red, 1, -1, all, "S11_MRIRoom");
			Button("PrevScene", red, 3, -2.5f, all, "S11_MRIRoom");
			foreach (string n in new[] { "SmallRoomDoorClose", "SmallRoomDoorOpen1", "SmallRoomDoorOpen2", "SmallRoomDoorOpen3", "ManOnWheelchair1", "NurseTakingManWheelchair1" }) Sprite(n, small);
			Button("SmallRoomDoorCollider", small, 2, 0, all, "S11_MRIRoom");
			Button("DoorCodeBoxCollider", door, -3, 0, door, "S11_DoorCodeBoxZoom");
			GameObject box = Obj("DoorCodeBoxZoom", door, 0, 0);
			// Nine pins named "1" to "9" form a 3×3 grid at x = i % 3 - 1, y = 1 - i / 3: pin 1 at
			// (-1, 1), pin 9 at (1, -1). Pin i + 1 is therefore index i of the row-by-row pattern
			// strings.
			for (int i = 0; i < 9; i++) Button("" + (i + 1), box, i % 3 - 1, 1 - i / 3, door, "S11_DoorCodeBoxZoom");
			Button("SmallRoomDoorZoomOpen", door, 3, 0, door, "S11_DoorCodeBoxZoom");
			door.GetComponent<S11_DoorCodeBoxZoom>().MRIRoom = all;
			// These empty rooms bring the registered count to 14: five MRI-side rooms plus the
			// nine in roomsA.
			foreach (string n in roomsA) Obj(n, all, 0, 0);
		}, typeof(Scene11Script));
	}

	/// <summary>Plays the MRI scene up to the door code box; returns the pattern shown on the red-button view.</summary>
	static int PatternShown()
	{
		Build11();
		Click("StripForText", 7);
		Click("puzzleCollider");
		// Single throws unless exactly one of the three pattern pictures is shown, so it checks
		// that one pattern was chosen as well as reading which.
		int shown = new[] { 1, 2, 3 }.Single(i => Shown("MRIPuzzle" + i));
		Click("RedButtonBgCollider");
		Click("StripForText", 7);
		Click("SmallRoomDoorCollider");
		return shown;
	}

	[Fact]
	public void L11_S11_AllGameObj_registers_the_rooms_with_GameClass_and_shows_MRIRoom()
	{
		Build11();
		GameClass gc = Get<GameClass>("Main Camera");
		Assert.Equal(14, gc.GameSubScenes.Count);
		Assert.Equal("MRIRoom", gc.ParentSceneName);
		Assert.True(Shown("MRIRoom"));
		// Every registered room after the first is hidden at start, leaving the MRI room as the
		// only one shown.
		Assert.DoesNotContain(gc.GameSubScenes.Skip(1), r => r.activeSelf);
		NoErrors();
	}

	[Fact]
	public void L11_MRI_scan_shows_the_pattern_and_leads_to_the_small_room_door()
	{
		int shown = PatternShown();
		Assert.Equal("" + shown, Get<S11_MRIRoom>("AllGameObject").puzzleNumber);
		Assert.True(Shown("SmallRoomDoor") && Shown("DoorCodeBoxCollider"));
		NoErrors();
	}

	[Fact]
	public void L11_door_code_box_set_to_the_pattern_opens_the_way_to_Scene_11_A()
	{
		// The three pattern pictures, row by row (Round/Square), and the box's starting pins.
		string[] patterns = { "SRSRRSRSR", "RRSSRRSRS", "SSSRSRSRR" };
		// Only pins that differ from the start are clicked, so each click must flip one pin. For
		// pattern 1, "SRSRRSRSR" against "RSSRSRRSS" differs at indexes 0, 1, 4, 5 and 8, so pins
		// 1, 2, 5, 6 and 9 are clicked.
		string pattern = patterns[PatternShown() - 1], start = "RSSRSRRSS";
		Click("DoorCodeBoxCollider");
		for (int i = 0; i < 9; i++) if (pattern[i] != start[i]) Click("" + (i + 1), 0.1f);
		Assert.True(Shown("SmallRoomDoorZoomOpen"));
		// The next scene must be registered before the open door is clicked; it holds only a
		// GameClass camera and an empty AllGameObject.
		Engine.RegisterScene("Scene_11_A", () => { Scenes.Camera(typeof(GameClass)); Obj("AllGameObject", null, 0, 0); });
		Click("SmallRoomDoorZoomOpen");
		Assert.Equal("Scene_11_A", Application.loadedLevelName);
		Assert.Equal(1, Hint); // set up, Scene_11_A goes on at "Check your BP"
		NoErrors();
	}

	static void BuildA(string screen = "XDPI")
	{
		Level("Scene_11_A", 11, (cam, all) =>
		{
			// The screen type chosen here is what scales the locker's slot heights in the MDPI
			// fact.
			cam.GetComponent<GameClass>().ResolutionType = screen;
			// Unity's execution order as the scene needs it: the BP code and the X-ray numbers are drawn before
			// the drawer keypad and the locker read them, all before the room registration hides their rooms.
			Engine.SetExecutionOrder(typeof(Scene3Camera), -10);
			foreach (Type t in new[] { typeof(S11_BP), typeof(S11_XRay) }) Engine.SetExecutionOrder(t, -17);
			foreach (Type t in new[] { typeof(S11_DrawerXRay), typeof(S11_Locker) }) Engine.SetExecutionOrder(t, -16);
			Type[] scripts = { typeof(S11_DoctorConsultation), typeof(S11_BandageTray), typeof(S11_DrawerScript), typeof(S11_CupBoard), typeof(S11_Locker), typeof(S11_DrawerXRay), typeof(S11_XRay), typeof(S11_BP), null };
			// A null entry gives an empty type list, so Door becomes a plain object holding only
			// the lock and the exit.
			GameObject[] r = roomsA.Select((n, i) => Obj(n, all, 0, 0, scripts[i] == null ? new Type[0] : new[] { scripts[i] })).ToArray();
			// Every view except the consultation room gets a Back button at the same corner, so
			// steps can start with Back from any view.
			foreach (GameObject g in r.Skip(1)) Spot("Back", g, 3.5f, -2.7f, typeof(CloseBtn));
			GameObject dc = r[0], bandage = r[1], d2 = r[2], cup = r[3], lz = r[4], dr = r[5], xr = r[6], bp = r[7];
			Sprite("CurtainMove", dc, -3, 1);
			string[] cols = { "CurtainMoveCollider", "BandageTrayCollider", "Drawer2Collider", "xRayCollider", "GoBackCollider", "CupBoardCollider", "DrawerCollider", "BpCollider" };
			// The first two colliders share x = -3, with the bandage tray's one below at y = -1;
			// the rest run along y = 1 at x = i - 4. For example, BpCollider (i = 7) sits at (3,
			// 1).
			for (int i = 0; i < cols.Length; i++) Button(cols[i], dc, i < 2 ? -3 : i - 4, i == 1 ? -1 : 1, dc, "S11_DoctorConsultation");

			// The bandage room itself gets a renderer and a collider, because the bandage step
			// clicks "BandageTray" directly.
			bandage.AddComponent<SpriteRenderer>(); bandage.AddComponent<BoxCollider2D>();
			Sprite("BandageZoom", bandage);

			GameObject pins = Obj("Drawer2PuzzleZoom", d2, 0, 0);
			// Twenty-four pins in four rows of six at x = i % 6 - 2.5, y = 1.5 - i / 6: pin 1 at
			// (-2.5, 1.5) and pin 24 at (2.5, -1.5).
			for (int i = 0; i < 24; i++) Button("" + (i + 1), pins, i % 6 - 2.5f, 1.5f - i / 6, d2, "S11_DrawerScript");
			Button("Drawer2ZoomCollider", d2, -3.5f, 2, d2, "S11_DrawerScript");
			Button("Drawer2Symbol", Sprite("Drawer2Open", d2), 0, 0, d2, "S11_DrawerScript");

			Sprite("ManWithCoat", cup);
			Button("CupboardBg", cup, 0, 0, cup, "S11_CupBoard");
			Button("CupboardMedicalSymbol", cup, 1, 0, cup, "S11_CupBoard");
			Button("CoatInCupboard", Sprite("CupboardOpen", cup), -1, 0, cup, "S11_CupBoard");
			Button("LockerZoomCollider", cup, 2, 1, cup, "S11_CupBoard");

			GameObject[] arrows = { Drag("LockerRedArrow1", lz, -1, 2.04f, lz, "S11_Locker", "ObjectRelease"), Drag("LockerRedArrow2", lz, 1, 2.04f, lz, "S11_Locker", "ObjectRelease") };
			// The locker script gets both arrows; after the cupboard step the fifth fact expects
			// its sprite to be the one named "Numbers".
			Obj("LockerNumbers", lz, 0, 0, typeof(SpriteRenderer), typeof(Scene11LockerScript)).GetComponent<Scene11LockerScript>().gameObjArr = arrows;
			Sprite("LockerZoom1", lz);
			Spot("DoorKey", Sprite("LockerOpen", lz), 2.5f, 1, typeof(AddingInventary)).GetComponent<AddingInventary>().InventaryObj = "11InventoryDCKey";
			// The locker reads the X-ray room, which is why S11_XRay is ordered one slot ahead of
			// S11_Locker above.
			lz.GetComponent<S11_Locker>().XRayGo = xr;

			Spot("XRayFilm", Sprite("DrawerOpen", dr), 0, 2, typeof(AddingInventary)).GetComponent<AddingInventary>().InventaryObj = "11InventoryXRay";
			Button("DrawerZoom", dr, -3, 1, dr, "S11_DrawerXRay");
			GameObject keys = Obj("LockerPin", dr, 0, 0);
			// Ten keys named "0" to "9" in two rows of five, typed in by the characters of bpCode.
			for (int i = 0; i < 10; i++) Button("" + i, keys, i % 5 - 2, -i / 5, dr, "S11_DrawerXRay");
			dr.GetComponent<S11_DrawerXRay>().Bp = bp;

			Obj("LeftXRay", xr, -1, 0, typeof(Text)); Obj("RightXRay", xr, 1, 0, typeof(Text));
			foreach (string n in new[] { "XRayBoardZoom", "XRayLightOff", "XRayLightOn" }) Button(n, xr, n == "XRayBoardZoom" ? 0 : 2, n == "XRayBoardZoom" ? 1 : -1, xr, "S11_XRay");

			Obj("BpCodeText", Sprite("CallOutForBpMachine", bp), 0, 2, typeof(Text));
			foreach (string n in new[] { "BpMan", "BpPump2", "BpPump3", "Band1", "Band2", "Band3", "StatoscopeOnMan", "Mercury" }) Sprite(n, bp);
			Drag("BandInBpMachine", bp, 0, 0, bp, "S11_BP", "ObjectRelease");
			Drag("StatoscopeOnTable", bp, 1, -1, bp, "S11_BP", "ObjectRelease");
			Button("BpPump1", bp, 2, 1, bp, "S11_BP");
			Button("BpRelease", bp, 3, 1, bp, "S11_BP");

			GameObject open = Spot("DoorOpen", r[8], 1, 0, typeof(NextLevel));
			// The lock gives way only to the key item, and then shows DoorOpen, whose NextLevel
			// leads to Scene_12.
			ShowSubLevelOnInventartCond lockDoor = Spot<ShowSubLevelOnInventartCond>("DoorLock", r[8], -1, 0);
			lockDoor.InventaryCondition = "11InventoryDCKey";
			lockDoor.ShowGameObject = open;

			// Found images under AllGameObject, where Scene11AScript pairs their sprites.
			string[] items = { "11InventoryXRay", "11InventoryMSymbol", "11InventoryDCKey" };
			foreach (string n in items) Sprite(n + "Found", all);
			Items(items, new string[0]);
			Scene3Camera reg = cam.GetComponent<Scene3Camera>();
			reg.parentSceneName = "DoctorConsultation";
			reg.names = roomsA;
			reg.InventaryNames = items;
			reg.InventaryFoundName = new[] { "XRay", "Symbol", "Key" };
			reg.InventaryFoundGameObj = items.Select(n => n + "Found").ToArray();
			// Paired by position with the items: the X-ray gives hint 3, the symbol 5 and the key
			// 7, the values the step facts assert.
			cam.GetComponent<InventaryClass>().HintIndex = new List<int> { 3, 5, 7 };
		}, typeof(Scene3Camera), typeof(Scene11AScript));
	}

	/// <summary>
	/// Set by the BP step and typed by the drawer step.
	/// </summary>
	static string bpCode;
	/// <summary>
	/// Read from the X-ray board in the third step and used as slot numbers by the locker step; the
	/// X-ray fact expects each in 1 to 4.
	/// </summary>
	static int left, right;
	/// <summary>
	/// Slot heights indexed by number minus one: number 3 drops an arrow at y = 1.45.
	/// </summary>
	static readonly float[] slots = { 2.2f, 1.78f, 1.45f, 1.07f, 0.74f };

	/// <summary>Scene_11_A's steps in hint order; a test plays the first n of them on a fresh scene.</summary>
	static readonly Action[] stepsA =
	{
		() =>
		{
			Click("BpCollider");
			Engine.Drag(Find("BandInBpMachine"), new Vector3(-2, 0, 0));
			Engine.Drag(Find("StatoscopeOnTable"), new Vector3(-3, -1, 0));
			for (int i = 0; i < 3; i++) Click("BpPump1", 1.5f);
			// The gauge shows the code in halves, each read just after a release; the BP fact
			// checks that the two texts joined equal CodeNumber.
			Click("BpRelease", 0.2f); bpCode = Text("BpCodeText"); Wait(1.5f);
			Click("BpRelease", 0.2f); bpCode += Text("BpCodeText"); Wait(1.5f);
		},
		() => { Click("Back"); Click("DrawerCollider"); Click("DrawerZoom"); foreach (char d in bpCode) Click("" + d, 0.1f); Click("XRayFilm"); },
		() =>
		{
			// The X-ray is chosen from the inventory before the board is clicked, and the light is
			// then switched to show the numbers.
			Click("Back"); Click("xRayCollider"); Click("11InventoryXRay"); Click("XRayBoardZoom"); Click("XRayLightOff");
			// int.Parse throws if either text is not a whole number, failing the step rather than
			// passing a wrong slot.
			left = int.Parse(Text("LeftXRay")); right = int.Parse(Text("RightXRay"));
		},
		() =>
		{
			Click("Back"); Click("CurtainMoveCollider"); Click("BandageTrayCollider"); Click("BandageTray");
			// The pins the bandage clue shows lit (assumed to be what S11_DrawerScript.CorrectAnswer holds).
			string lit = "010110101001100110011001";
			Click("Back"); Click("Drawer2Collider"); Click("Drawer2ZoomCollider");
			// Each '1' at index i clicks pin i + 1; for example, the '1' at index 1 clicks pin
			// "2".
			for (int i = 0; i < 24; i++) if (lit[i] == '1') Click("" + (i + 1), 0.1f);
			Click("Drawer2Symbol");
		},
		() => { Click("Back"); Click("CupBoardCollider"); Click("11InventoryMSymbol"); Click("CupboardBg"); Click("CupboardMedicalSymbol"); Click("CoatInCupboard"); Click("LockerZoomCollider"); },
		() =>
		{
			// Each arrow is dropped at its slot's height while keeping its own x, -1 for the left
			// and 1 for the right.
			Engine.Drag(Find("LockerRedArrow1"), new Vector3(-1, slots[left - 1], 0));
			Engine.Drag(Find("LockerRedArrow2"), new Vector3(1, slots[right - 1], 0));
			Wait(0.2f); Click("DoorKey");
		},
		() => { Click("Back"); Click("GoBackCollider"); Click("11InventoryDCKey"); Click("DoorLock"); Click("DoorOpen"); },
	};

	static void PlayA(int n, string screen = "XDPI") { BuildA(screen); foreach (Action s in stepsA.Take(n)) s(); }

	static List<string> Inventory() { return IC.DisplayInventary; }

	[Fact]
	public void L11_A_consultation_room_opens_each_view_and_the_curtain_uncovers_the_bandage_tray()
	{
		BuildA();
		string[] cols = { "Drawer2Collider", "xRayCollider", "GoBackCollider", "CupBoardCollider", "DrawerCollider", "BpCollider" };
		// The collider and view arrays line up by index, and each view is closed before the next
		// collider is clicked.
		for (int i = 0; i < cols.Length; i++) { Click(cols[i], 0.1f); Assert.True(Shown(new[] { "Drawer2", "XRay", "Door", "Cupboard", "Drawer", "BP" }[i])); Click("Back", 0.1f); }
		Assert.False(Shown("BandageTrayCollider"));
		Click("CurtainMoveCollider");
		Click("BandageTrayCollider");
		Assert.True(Shown("BandageTray"));
		NoErrors();
	}

	[Fact]
	public void L11_A_pumped_BP_gauge_shows_a_six_digit_code_in_two_halves()
	{
		PlayA(1);
		Assert.Equal(Get<S11_BP>("BP").CodeNumber, bpCode);
		Assert.False(Shown("BandInBpMachine") || Shown("StatoscopeOnTable"));
		NoErrors();
	}

	[Fact]
	public void L11_A_BP_code_on_the_drawer_keypad_gives_the_X_ray()
	{
		PlayA(2);
		Assert.True(Shown("DrawerOpen"));
		Assert.Contains("11InventoryXRay", Inventory());
		Assert.Equal(3, GameController.controller.getHintVr());
		NoErrors();
	}

	[Fact]
	public void L11_A_X_ray_on_the_lit_board_shows_the_locker_numbers()
	{
		PlayA(3);
		Assert.True(Shown("XRayLightOn"));
		// Using the X-ray on the board takes it out of the inventory.
		Assert.DoesNotContain("11InventoryXRay", Inventory());
		Assert.InRange(left, 1, 4);
		Assert.InRange(right, 1, 4);
		NoErrors();
	}

	[Fact]
	public void L11_A_bandage_clue_on_the_drawer_pins_gives_the_symbol()
	{
		PlayA(4);
		Assert.True(Shown("Drawer2Open"));
		Assert.Contains("11InventoryMSymbol", Inventory());
		Assert.Equal(5, GameController.controller.getHintVr());
		NoErrors();
	}

	[Fact]
	public void L11_A_symbol_opens_the_cupboard_and_the_coat_opens_the_way_to_the_locker()
	{
		PlayA(5);
		Assert.True(Shown("LockerZoom"));
		Assert.Null(Find("CoatInCupboard"));
		Assert.DoesNotContain("11InventoryMSymbol", Inventory());
		Assert.Equal("Numbers", Get<SpriteRenderer>("LockerNumbers").sprite.name);
		NoErrors();
	}

	[Fact]
	public void L11_A_locker_sliders_set_to_the_X_ray_numbers_give_the_key()
	{
		PlayA(6);
		Assert.True(Shown("LockerOpen"));
		Assert.Contains("11InventoryDCKey", Inventory());
		Assert.Equal(7, GameController.controller.getHintVr());
		NoErrors();
	}

	[Fact]
	public void L11_A_locker_slots_are_scaled_with_the_screen()
	{
		// On a half-size screen the slots' heights are halved too: 0.89 lies in the second slot.
		PlayA(5, "MDPI");
		Assert.True(Shown("LockerZoom"));
		Engine.Drag(Find("LockerRedArrow1"), new Vector3(-0.5f, 0.89f, 0));
		// The drop at 0.89 counts as slot 2, and the arrow snaps to 0.865 rather than staying
		// where it was dropped.
		Assert.Equal(2, Get<S11_Locker>("LockerZoom").LeftCount);
		Assert.Equal(0.865f, Find("LockerRedArrow1").transform.localPosition.y, 3);
		NoErrors();
	}

	[Fact]
	public void L11_A_key_opens_the_door_to_level_12()
	{
		// All seven steps run, ending with the key in the lock and a click on the open door.
		PlayA(7);
		Assert.Equal("Scene_12", Application.loadedLevelName);
		Assert.Equal(12, GameController.controller.getCurrentLevel());
		NoErrors();
	}
}
