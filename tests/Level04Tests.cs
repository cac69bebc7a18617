/*
 * Builds the level 4 scene in code and drives it with simulated clicks, drags and elapsed time to
 * check each puzzle in turn. Scene creates the views, wires the fields the level scripts read, and
 * registers the views and inventory items with the camera. The step helpers Talk, Computer,
 * Screws, Wires, Monitor and Knobs each call the one before, so a test calls Scene() and then the
 * deepest step it needs. Items is shared by the builder, the helpers and the assertions. C, Pick
 * and Pad are internal so the level 5 and 6 tests can reuse them through using static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;
using static Play;

/// <summary>
/// Level 4 as HelpScript's hints order it: the guard's talk and countdown, card code behind the computer,
/// computer keypad (drawer with the screwdriver), screws, cupboard keypad (tape), wires and tape, CCTV
/// monitor, knobs (ID card), staff room door. Assumed where the scene is open: hint steps of the items
/// (card code 1, screwdriver 2, tape none, ID card 6); the ID card shown in the door carries NextLevel and
/// DisableAutoInc.
/// </summary>
public class Level04Tests
{
	/// <summary>
	/// Order matters: Register pairs this array position by position with the display names and the
	/// hint steps 1, 2, -1, 6, and the builder, helpers and asserts all index into it.
	/// </summary>
	static readonly string[] Items = { "InventoryCardCode", "4Inventory_Screwdriver", "4Inventory_Tape", "InventoryIDCard" };

	/// <summary>
	/// Returns whatever GetComponent returns, so a missing component gives null; the caught test
	/// relies on this to check that the door's collider was removed.
	/// </summary>
	internal static T C<T>(GameObject g) where T : Component { return g.GetComponent<T>(); }
	/// <summary>
	/// The clickable spot is named n, while the item it grants is named item. That is why a helper
	/// clicks "Screwdriver" to pick it up and then clicks Items[1] to use it from the inventory.
	/// </summary>
	internal static GameObject Pick(string n, GameObject p, float x, float y, string item) { GameObject g = Spot(n, p, x, y, typeof(AddingInventary)); C<AddingInventary>(g).InventaryObj = item; return g; }
	/// <summary>
	/// Adds ten keys named by their digit "0" to "9", each carrying the given key component, 0.7
	/// apart from x -3.2. Key 9 therefore sits at -3.2 + 6.3 = 3.1.
	/// </summary>
	internal static void Pad(GameObject pad, Type key) { for (int i = 0; i < 10; i++) Spot("" + i, pad, -3.2f + 0.7f * i, -2.5f, key); }

	static void Scene()
	{
		Play.Level("Scene_04", 4, (cam, all) =>
		{
			// Scene4_All goes on the root first, because every Play.Button and Scene4_Wire below
			// targets all with the class name "Scene4_All".
			all.AddComponent<Scene4_All>();
			GameObject corridor = Obj("Corridor", all);
			Go("DoorSpot", corridor, -2, 0, "DoorZoom");
			Go("FrontSpot", corridor, 2, 0, "CorridorFronVIew");
			Sprite("SecurityGuardCaught", corridor, 0, 1.5f);
			Sprite("CorStaffDoor 1", corridor, -2, 0);

			GameObject zoom = Obj("DoorZoom", all, 0, 0, typeof(Scene4_StaffRoomDoorAwake));
			GameObject door = Spot("CorStaffDoor", zoom, 0, 0, typeof(Scene4_StaffRoomDoor));
			// The door script needs the root, which it reads from AllGO.
			C<Scene4_StaffRoomDoor>(door).AllGO = all;
			Sprite("GuardAtDoor", door, 0, 0);
			Sprite("GuardChair", door, 0, 0);
			// The card shown in the door starts hidden. The final test expects it to appear once
			// the ID card is used, and clicking it loads Scene_05.
			Off(Spot("IDCard", door, 0, 1.2f, typeof(NextLevel), typeof(DisableAutoInc)));
			Sprite("CorridorStaffroomDoorZoomClose", zoom, 0, 0);
			Obj("StaffRoomDoorText", zoom, 0, 2, typeof(UnityEngine.UI.Text));
			Go("DoorBack", zoom, 3, 0, "Corridor");

			GameObject talk = Obj("SecurityConversation", all);
			Sprite("ConvControlRoomDoorZoom", talk);
			Sprite("ConvControlRoomDoorOpen", talk);
			Sprite("SecurityGuard", talk, -2, 0);
			Sprite("Man", talk, 2, 0);
			// Talk clicks this strip three times to step the guard's conversation.
			Play.Button("StripForText", talk, 0, -2.5f, all, "Scene4_All");
			Obj("ConversationText", Obj("SecurityConversationCanvas", talk), 0, -2.5f, typeof(UnityEngine.UI.Text));

			GameObject front = Obj("CorridorFronVIew", all);
			// Starts hidden; the talk test expects it shown once the conversation has ended.
			Off(Go("ControlRoomDoorOpen", front, 0, 0, "ControlRoom"));
			Go("FrontBack", front, 3, 0, "Corridor");

			GameObject room = Obj("ControlRoom", all);
			Sprite("CaughtSecurityGuard", room, 0, 2);
			Pick("CardCode", room, -2, 1, Items[0]);
			Go("ComputerSpot", room, -2, -1, "ComputerFront");
			Go("CircuitSpot", room, 0, -1, "CircuitZoomOuter");
			Go("CupboardSpot", room, 2, -1, "Cupboard");
			Go("RoomBack", room, 3, 0, "CorridorFronVIew");

			// Computer_Pin reads both the keypad and the hidden drawer, which holds the
			// screwdriver, from the fields set just below.
			GameObject computer = Spot("ComputerFront", all, 0, 0, typeof(Computer_Pin));
			Sprite("ControlComputerLock", computer, 0, 0);
			GameObject pad = Sprite("ComputerPinGo", computer, 0, 0);
			Pad(pad, typeof(Scene4_Computer_Pin));
			GameObject open = Off(Obj("ComputerPinOpen", computer));
			Pick("Screwdriver", open, 2, 1, Items[1]);
			C<Computer_Pin>(computer).ComputerPinGo = pad;
			C<Computer_Pin>(computer).ComputerPinOpen = open;
			Sprite("ControlComputerIcons", computer, 0, 1);
			Sprite("ComputerScreenLines", computer, 0, 1);
			// The CCTV icon starts hidden, and its three images are wired as fields. The wires
			// test expects the icon to be active once the wires are taped.
			Scene4_Computer_Pin_Display cctv = C<Scene4_Computer_Pin_Display>(Off(Spot("ControlComputerCCTVIcon", computer, -2, 1, typeof(Scene4_Computer_Pin_Display))));
			cctv.StillImage = Sprite("StillImage", cctv.gameObject, 0, 2);
			cctv.VideoImage = Sprite("VideoImage", cctv.gameObject, 0, 2);
			cctv.CodeDisplay = Sprite("CodeDisplay", cctv.gameObject, 0, 2);
			Go("ComputerBack", computer, 3, 0, "ControlRoom");

			GameObject circuit = Obj("CircuitZoomOuter", all);
			Sprite("CircutCover", circuit, 0, 0);
			// Four screw buttons sit at x = -2 + 1.3·i (-2, -0.7, 0.6, 1.9), each with a ScrewOut
			// sprite at the same place.
			for (int i = 0; i < 4; i++)
			{
				Play.Button("Screw" + i, circuit, -2 + 1.3f * i, -2.6f, all, "Scene4_All");
				Sprite("ScrewOut" + i, circuit, -2 + 1.3f * i, -2.6f);
			}
			GameObject wires = Obj("CircuitWire", circuit);
			string[] colours = { "Blue", "Green", "Red", "Yellow" };
			// Slot i is a Scene4_Wire at x = -2.1 + 0.9·i, with its tape sprite above at y 2. The
			// draggable piece at the same x has colour 3 - i, so slot 0 (Blue) starts with the
			// Yellow piece under it.
			for (int i = 0; i < 4; i++)
			{
				Sprite("TapeOnWire" + i, wires, -2.1f + 0.9f * i, 2);
				Scene4_Wire slot = C<Scene4_Wire>(Obj(colours[i] + "Wire", wires, -2.1f + 0.9f * i, 0.5f, typeof(Scene4_Wire)));
				slot.AllGo = all;
				slot.ClassName = "Scene4_All";
				slot.MethodName = "WireCollided";
				// Drags on a piece reach Scene4_All through the method "ObjectDrag", and clicks
				// reach it through the usual button route.
				C<CallingParentClass>(Play.Button(colours[3 - i] + "Wire1", wires, -2.1f + 0.9f * i, -1.5f, all, "Scene4_All")).MouseDragMethod = "ObjectDrag";
			}
			Go("CircuitBack", circuit, 3, 0, "ControlRoom");

			GameObject cupboard = Spot("Cupboard", all, 0, 0, typeof(CupBoardPin));
			GameObject cupPad = Sprite("CupBoardPinGo", cupboard, 0, 0);
			Pad(cupPad, typeof(Scene4_CupBoard_Pin));
			GameObject cupOpen = Off(Obj("CupBoardOpen", cupboard));
			Pick("Tape", cupOpen, -2, -1, Items[2]);
			C<CupBoardPin>(cupboard).CupBoardPinGo = cupPad;
			C<CupBoardPin>(cupboard).CupBoardOpen = cupOpen;
			GameObject knobs = Sprite("ControlRoomCupboardPuzzle", cupboard, 0, 1.5f);
			// Knob1 to Knob6 sit at x = -3.5 + i, from -2.5 to 2.5.
			for (int i = 1; i <= 6; i++) Play.Button("Knob" + i, knobs, -3.5f + i, 0, all, "Scene4_All");
			Pick("IDCardPick", Off(Obj("CupBoardGo", cupboard)), 1.5f, -1, Items[3]);
			Go("CupboardBack", cupboard, 3, 0, "ControlRoom");

			GameObject monitor = Obj("MonitorZoom", all);
			Sprite("MoniterZoomInner", monitor);
			for (int i = 1; i <= 6; i++) Sprite("TVPic" + i, monitor, 0, 2);
			// TVPic1 to TVPic6 are only images. TVPic7 to TVPic12 are buttons at x = -9.5 + i
			// (TVPic7 at -2.5, TVPic12 at 2.5). Monitor clicks 9, 8, 11 and 10.
			for (int i = 7; i <= 12; i++) Play.Button("TVPic" + i, monitor, -9.5f + i, -1, all, "Scene4_All");
			GameObject code = Obj("MonitorCode", monitor);
			// Code1 to Code6 share the x positions of Knob1 to Knob6, and Knobs relies on that to
			// map a number to a knob.
			for (int i = 1; i <= 6; i++) Obj("Code" + i, code, -3.5f + i, 1, typeof(UnityEngine.UI.Text));
			Go("MonitorBack", monitor, 3, 0, "ControlRoom");

			// The countdown text. The talk test expects it to read "Security guard will come in
			// 4:5x seconds" right after the conversation.
			Obj("AutoIncrementText", Obj("AutoIncrementCanvas", Obj("AutoIncrementCounter", all)), 0, 2.8f, typeof(UnityEngine.UI.Text));
			GameObject caught = Obj("CaughtAnimation", all);
			Obj("Text", Obj("CaughtGO", caught), 0, 1, typeof(UnityEngine.UI.Text));
			Sprite("RedBg", caught, 0, 0);
			Obj("CaughtCanvas", caught);
			Obj("ReplayBtn", caught, 0, -1, typeof(SpriteRenderer), typeof(ReplayBtn));
			Obj("ReplayLevelText", caught, 0, -2, typeof(UnityEngine.UI.Text));

			// A hint step of -1 marks the tape, which has no hint step of its own.
			Register(cam, new[] { "Corridor", "DoorZoom", "SecurityConversation", "CorridorFronVIew", "ControlRoom", "ComputerFront", "CircuitZoomOuter", "Cupboard", "MonitorZoom" },
				Items, new[] { "Crumpled Paper", "ScrewDriver", "Tape", "ID Card" }, 1, 2, -1, 6);
		}, typeof(Scene3Camera), typeof(Scene4Script), typeof(Scene4_DuplicateImageScript));
	}

	/// <summary>
	/// Each Play.Click is followed by the given wait. The strip is clicked three times, 1.2 s
	/// apart, with a further 1.2 s at the end.
	/// </summary>
	static void Talk() { Play.Click("DoorSpot", 0.2f); Play.Click("CorStaffDoor", 3.5f); for (int i = 0; i < 3; i++) Play.Click("StripForText", 1.2f); Play.Wait(1.2f); }
	/// <summary>
	/// The card code is picked up before the keypad is used, and the code is typed with no pause
	/// between keys. The computer test then expects the card to be gone from the inventory.
	/// </summary>
	static void Computer() { Talk(); Play.Click("ControlRoomDoorOpen", 0.2f); Play.Click("CardCode"); Play.Click("ComputerSpot", 0.2f); Play.Click("ComputerFront", 0.2f); Press("1237654", wait: 0); }
	static void Screws()
	{
		// The screwdriver is selected from the inventory while the circuit view is open, before
		// any screw is clicked.
		Computer(); Play.Click("Screwdriver"); Play.Click("ComputerBack", 0.2f); Play.Click("CircuitSpot", 0.2f); Play.Click(Items[1], 0.2f);
		// Integer division i / 5 clicks Screw0 five times, then Screw1 five times, and so on: 20
		// clicks, five per screw.
		for (int i = 0; i < 20; i++) Play.Click("Screw" + i / 5, 0.2f);
	}
	static void Wires()
	{
		// The tape comes from the cupboard keypad, opened with 8145 before the circuit is
		// revisited.
		Screws(); Play.Click("CircuitBack", 0.2f); Play.Click("CupboardSpot", 0.2f); Play.Click("Cupboard", 0.2f); Press("8145", wait: 0); Play.Click("Tape");
		Play.Click("CupboardBack", 0.2f); Play.Click("CircuitSpot", 0.2f);
		string[] colours = { "Blue", "Green", "Red", "Yellow" };
		// Each piece colours[i] is dragged to slot i's x at y 2, where that slot's tape sprite
		// lies.
		for (int i = 0; i < 4; i++) Engine.Drag(Play.Find(colours[i] + "Wire1"), new Vector3(-2.1f + 0.9f * i, 2, 0));
		// The tape is selected first, then each piece is clicked to tape it.
		Play.Click(Items[2], 0.2f);
		foreach (string c in colours) Play.Click(c + "Wire1", 0.2f);
	}
	/// <summary>
	/// After opening the CCTV icon the helper waits 2.5 s, then lights pictures 9, 8, 11 and 10,
	/// then waits 1.2 s.
	/// </summary>
	static void Monitor() { Wires(); Play.Click("CircuitBack", 0.2f); Play.Click("ComputerSpot", 0.2f); Play.Click("ControlComputerCCTVIcon", 2.5f); foreach (int i in new[] { 9, 8, 11, 10 }) Play.Click("TVPic" + i, 0.2f); Play.Wait(1.2f); }
	static void Knobs()
	{
		Monitor();
		// The six code texts are read while the monitor view is still open, before MonitorBack
		// leaves it.
		List<string> code = Enumerable.Range(1, 6).Select(i => Play.Text("Code" + i)).ToList();
		Play.Click("MonitorBack", 0.2f); Play.Click("CupboardSpot", 0.2f);
		// The monitor shows 1..6 over the knob positions: knobs are turned in the order of those numbers.
		for (int n = 1; n <= 6; n++) Play.Click("Knob" + (code.IndexOf("" + n) + 1), 0.2f);
	}

	[Fact]
	public void L4_guard_talk_sends_him_away_and_starts_the_countdown()
	{
		Scene();
		Talk();
		// The conversation is expected to end on entry 6 of the language column.
		Assert.Equal(GameController.controller.LanguageColumn[6], Play.Text("ConversationText"));
		Assert.True(Play.Shown("CorridorFronVIew") && Play.Shown("ControlRoomDoorOpen"));
		Assert.Equal("ControlRoomDoorOpen", C<SpriteRenderer>(Play.Find("ConvControlRoomDoorOpen")).sprite.name);
		// The pattern accepts 4:50 to 4:59, so the countdown must have started and run only
		// briefly.
		Assert.Matches("^Security guard will come in 4:5[0-9] seconds$", Play.Text("AutoIncrementText"));
		Play.Click("FrontBack", 0.2f);
		Play.Click("DoorSpot", 0.2f);
		// After the talk the guard is gone from the door, but the door zoom still opens.
		Assert.False(Play.Shown("GuardAtDoor"));
		Play.Click("CorStaffDoor", 0.2f);
		Assert.True(Play.Shown("DoorZoom"));
		Play.NoErrors();
	}

	[Fact]
	public void L4_computer_keypad_takes_the_card_code_and_opens_the_drawer()
	{
		Scene();
		Computer();
		Assert.True(Play.Shown("ComputerPinOpen"));
		Assert.False(Play.Shown("ControlComputerLock"));
		// The card code is used up by the keypad, and the hint has reached the card code's step 1.
		Assert.False(Has(Items[0]));
		Assert.Equal(1, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L4_cupboard_keypad_opens_on_8145_and_gives_the_tape()
	{
		Scene();
		Talk();
		Play.Click("ControlRoomDoorOpen", 0.2f); Play.Click("CupboardSpot", 0.2f); Play.Click("Cupboard", 0.2f);
		// The right digits in the wrong order leave the cupboard shut. The cupboard is then
		// clicked again to bring the keypad back before the right code.
		Press("8154", wait: 0);
		Assert.False(Play.Shown("CupBoardOpen"));
		Play.Click("Cupboard", 0.2f);
		Press("8145", wait: 0);
		Play.Click("Tape");
		Assert.True(Has(Items[2]));
		Play.NoErrors();
	}

	[Fact]
	public void L4_screwdriver_takes_out_the_four_screws_and_the_cover()
	{
		Scene();
		Screws();
		Assert.True(Play.Shown("CircuitWire"));
		Assert.False(Play.Shown("CircutCover"));
		Assert.False(Has(Items[1]));
		// After the cover comes off, the hint has gone past the screwdriver's step 2 to 3.
		Assert.Equal(3, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L4_wires_on_their_slots_and_taped_bring_the_cctv_icon()
	{
		Scene();
		Wires();
		Assert.False(Play.Shown("ComputerScreenLines"));
		Assert.True(Play.Find("ControlComputerCCTVIcon").activeSelf);
		Assert.False(Has(Items[2]));
		Assert.Equal(4, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L4_monitor_pictures_all_lit_show_the_knob_order()
	{
		Scene();
		Monitor();
		Assert.True(Play.Shown("MonitorCode"));
		// The check ignores order: the six digits are sorted and joined, so each of 1 to 6 must
		// appear exactly once, in any place.
		Assert.Equal("123456", string.Concat(Enumerable.Range(1, 6).Select(i => Play.Text("Code" + i)).OrderBy(s => s)));
		Assert.Equal(5, Hint);
		Play.Click("MonitorBack", 0.2f); Play.Click("ComputerSpot", 0.2f); Play.Click("ControlComputerCCTVIcon", 2.5f);
		Assert.True(Play.Shown("MonitorCode") && !Play.Shown("TVPic9")); // back again, the solved controls stay off
		Play.NoErrors();
	}

	[Fact]
	public void L4_knobs_turned_in_the_monitor_order_open_the_cupboard()
	{
		Scene();
		Knobs();
		Assert.True(Play.Shown("CupBoardGo"));
		Assert.False(Play.Shown("ControlRoomCupboardPuzzle"));
		Play.Click("IDCardPick");
		Assert.True(Has(Items[3]));
		Assert.Equal(6, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L4_id_card_opens_the_staff_room_door_stops_the_countdown_and_leaves()
	{
		Scene();
		Knobs();
		Play.Click("IDCardPick");
		// The card is taken, then the player walks back through the cupboard, the control room and
		// the front view to the door, selects the ID card from the inventory and uses it on the
		// door.
		foreach (string n in new[] { "CupboardBack", "RoomBack", "FrontBack", "DoorSpot", Items[3], "CorStaffDoor" }) Play.Click(n, 0.2f);
		Assert.True(Play.Shown("IDCard"));
		Assert.False(Has(Items[3]));
		// Time runs on for 300 s, well past the 4:5x shown. Neither the counter nor the caught
		// view may appear, which shows the ID card stopped the countdown.
		Engine.Run(300, 0.5f);
		Assert.False(Play.Shown("AutoIncrementCounter") || Play.Shown("CaughtAnimation"));
		Play.Click("IDCard");
		Assert.Equal("Scene_05", Application.loadedLevelName);
		// Leaving through the card must also move the controller's current level to 5.
		Assert.Equal(5, GameController.controller.getCurrentLevel());
		Play.NoErrors();
	}

	[Fact]
	public void L4_guard_comes_back_at_zero_and_only_replay_stays_clickable()
	{
		Scene();
		Talk();
		// 310 s after the talk the countdown has passed zero and the guard comes back.
		Engine.Run(310, 0.5f);
		Assert.True(Play.Shown("CaughtAnimation") && Play.Shown("SecurityGuardCaught"));
		Assert.False(Play.Shown("AutoIncrementCounter") || Play.Shown("SettingBtn"));
		Assert.Equal(GameController.controller.LanguageColumn[46] + " !", Play.Text("Text"));
		// The control room door has lost its collider, so it can no longer be clicked.
		Assert.Null(C<BoxCollider2D>(Play.Find("ControlRoomDoorOpen")));
		// The click has to land on ReplayBtn, and it reloads Scene_04.
		Assert.Equal("ReplayBtn", Play.Click("ReplayBtn"));
		Assert.Equal("Scene_04", Application.loadedLevelName);
		Play.NoErrors();
	}
}
