/*
 * Builds level 10's scene object by object and plays it through xUnit facts. Build wires each
 * room's sprites, buttons and drags to the room script that handles them, then registers the rooms
 * and the inventory with the camera's scripts. The steps array holds the solution in hint order.
 * Play10 rebuilds the level and runs the first n steps, so each fact checks the state after one
 * prefix of the chain. The steps share the static code field: the second step reads it from the
 * book and the third types it into the cupboard, so they must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Play;

/// <summary>
/// Level 10 (hints: distract the cleaner, something in the book, something behind the door, be seated,
/// MRI scan). Assumed where the code leaves it open: the waiting room is the parent room; the tap's
/// ColliderObj is an object of its own; the file lies in the locked nurse-station cupboard beside the sling
/// (hint 2 when found) and the T-shirt behind the reception door; the MRI nurse waits behind the MRI
/// door, and the exit is a NextLevel collider beside her (NurseCollider, which S10_MRIScan enables).
/// </summary>
public class Level10Tests
{

	static void Build()
	{
		Level("Scene_10", 10, (cam, all) =>
		{
			// The waiting room carries S10_MRIScan, and every waiting-room button below names that
			// script on this object as its handler.
			GameObject room = Obj("WaitingRoom", all, 0, 0, typeof(S10_MRIScan)), disp = Obj("WaterDispenser", all, 0, 0, typeof(S10_WaterDispenser)),
				station = Obj("NurseStation", all, 0, 0, typeof(S10_NurseStation)), zoom = Obj("NurseZoom", all, 0, 0, typeof(S10_NurseZoom)),
				book = Obj("BookZoom", all, 0, 0, typeof(S10_BookZoom)), cup = Obj("CupboardZoom", all, 0, 0);
			// Spot<T> hands back the component, so the tap zoom's ColliderObj is set on the same
			// line that creates it.
			Spot<S10_TapZoom>("TapZoom", room, -3, 2).ColliderObj = Obj("ColliderObj", room);
			foreach (string n in new[] { "CleanerSmall", "WheelChairManSitting", "DoctorCheckingFile", "TextPanel", "InventoryScissor" }) Sprite(n, room);
			string[] people = { "BlindGirl", "WheelChairEmpty", "DoctorAskGiveSlip", "DoctorGivingSlip", "MRIDoorZoom" };
			// Buttons are spread one unit apart at x = i - 2, so BlindGirl sits at -2 and
			// MRIDoorZoom at 2 and no two overlap.
			for (int i = 0; i < people.Length; i++) Button(people[i], room, i - 2, 0, room, "S10_MRIScan");
			Obj("ConversationText", Obj("ConversationCanvas", room, 0, 0), 0, -2, typeof(Text));
			GameObject mri = Sprite("MRIDoorOpen", room);
			Button("Nurse", mri, 3, -1, room, "S10_MRIScan");
			Spot("NurseCollider", mri, 3, 1, typeof(NextLevel));
			room.GetComponent<S10_MRIScan>().NurseStation = station;

			foreach (string n in new[] { "WaterNormal", "WaterSpilled", "StripForText", "CleanerWaterSpill", "CleanerWaterSpill1", "CleanerWaterSpill2", "CleanerWaterSpill3" }) Sprite(n, disp);
			Obj("Text", Obj("WaterConversation", disp, 0, 0), 0, -2, typeof(Text));
			GameObject tapZoom = Obj("WaterDispenserZoomGO", disp, 0, 0);
			Button("WaterTapOff", tapZoom, 0, 1, disp, "S10_WaterDispenser");
			disp.GetComponent<S10_WaterDispenser>().WaterTapOn = Sprite("WaterTapOn", tapZoom);
			Button("WaterTapCollider", disp, -1, 1, disp, "S10_WaterDispenser");
			// This collider starts switched off. The first step's click on it reaches the nurse
			// station only after the spill sequence has turned it on, as the first fact asserts.
			Button("NurseStationCollider", disp, 2, 0, disp, "S10_WaterDispenser").GetComponent<BoxCollider2D>().enabled = false;
			Spot("DispenserBack", disp, 3, -2.5f, typeof(CloseBtn));

			foreach (string n in new[] { "NurseWokeUpFrontView", "ManInTShirtSling", "ManInTShirt", "NurseReceptionDoorOpen3", "NurseReceptionDoorOpen2", "T-Shirt 1" }) Sprite(n, station);
			Button("T-Shirt", Sprite("NurseReceptionDoorOpen1", station), 2, -1, station, "S10_NurseStation");
			// The reception door is a drag that reports its release to ObjectRelease; the fourth
			// step opens it by dropping it at (0.5, 1).
			Drag("NurseReceptionZoom", station, 2, 1, station, "S10_NurseStation", "ObjectRelease");
			Button("NurseStationNurseView", station, -2, 1, station, "S10_NurseStation");
			Button("NurseStationCubBoard", station, -2, -1, station, "S10_NurseStation");
			Button("NurseStationPrevScene", station, 0, -2.5f, station, "S10_NurseStation");

			Sprite("NurseWokeUpZoom", zoom);
			Spot("PrevScene", zoom, 3, -2.5f, typeof(CloseBtn));
			Drag("Book", zoom, -0.2f, -1, zoom, "S10_NurseZoom", "ObjectRelease");
			GameObject caught = Obj("CaughtAnimation", zoom, 0, 0);
			foreach (string n in new[] { "CaughtGO", "RedBg", "CaughtCanvas" }) Sprite(n, caught);
			Obj("ReplayBtn", caught, 0, 0, typeof(SpriteRenderer), typeof(ReplayBtn));
			Obj("ReplayLevelText", caught, 0, 1, typeof(Text));

			foreach (string n in new[] { "BookCode48956", "BookCode84765", "BookCode95476" }) Sprite(n, book);
			Spot("Back", book, 3, -2.5f, typeof(CloseBtn));

			GameObject locker = Spot("CupboardOpen", cup, -2, 1, typeof(PadKeyLocker)), panel = Sprite("NumberPanel", locker), inside = Obj("CupboardInside", cup, 0, 0);
			PadKeyLocker pad = locker.GetComponent<PadKeyLocker>();
			pad.NumberPanelGO = panel;
			pad.OpenGO = inside;
			// Ten pins named "0" to "9" lie in two rows of five at x = i % 5, y = -1 - i / 5; for
			// example, pin 7 sits at (2, -2). The third step clicks them by those names.
			pad.NumberPin = Enumerable.Range(0, 10).Select(i => Spot("" + i, panel, i % 5, -1 - i / 5, typeof(PadKeyPin))).ToArray();
			S10_CupBoardZoom sling = Spot<S10_CupBoardZoom>("Sling", inside, 1, 1);
			sling.NurseStation = station;
			// The figures that the sling's click shows, in the cupboard view where their animation plays.
			sling.ManInTShirtSling = Off(Sprite("ManInTShirtSling", cup));
			sling.ManWithSling = Off(Sprite("ManWithSling", cup));
			Spot<AddingInventary>("File", inside, 2, 1).InventaryObj = "10Inventory_FileInv";
			Spot("Back", cup, 3, -2.5f, typeof(CloseBtn));

			Items(new[] { "10Inventory_FileInv", "10Inventory_MRISlipInv" }, new[] { "FileFound", "SlipFound" });
			Scene3Camera reg = cam.GetComponent<Scene3Camera>();
			reg.parentSceneName = "WaitingRoom";
			reg.names = new[] { "WaitingRoom", "WaterDispenser", "NurseStation", "NurseZoom", "BookZoom", "CupboardZoom" };
			reg.InventaryNames = new[] { "10Inventory_FileInv", "10Inventory_MRISlipInv" };
			reg.InventaryFoundName = new[] { "Patient file ", "M R I Slip " };
			reg.InventaryFoundGameObj = new[] { "FileFound", "SlipFound" };
			// The hint numbers pair by position with InventaryNames: the file's 2 is the hint the
			// cupboard fact expects once the file is picked up.
			cam.GetComponent<InventaryClass>().HintIndex = new List<int> { 2, -1 };
			S10_Camera c = cam.GetComponent<S10_Camera>();
			c.CupboardOpen = locker;
			c.CleanerSmall = Find("CleanerSmall");
			c.cleanerDispenser = disp;
		}, typeof(Scene3Camera), typeof(S10_Camera), typeof(Scene10Script));
	}

	/// <summary>
	/// Written by the book step and read by the cupboard step; it is static, so it carries over
	/// between steps but is never reset by Build.
	/// </summary>
	static string code;

	/// <summary>The level's steps in hint order; a test plays the first n of them on a fresh level.</summary>
	static readonly Action[] steps =
	{
		() => { Click("TapZoom"); Click("WaterTapCollider"); Click("WaterTapOff", 6); Click("NurseStationCollider"); },
		() =>
		{
			// The book is slid in short moves: a move of more than 0.2 in one drag wakes the nurse.
			Click("NurseStationNurseView");
			foreach (float x in new[] { -0.05f, 0.1f, 0.4f }) Engine.Drag(Find("Book"), new Vector3(x, -1, 0));
			Click("Book");
			// Single throws unless exactly one code page is shown. Substring(8) drops the eight
			// letters of "BookCode", so "BookCode48956" gives "48956".
			code = new[] { "BookCode48956", "BookCode84765", "BookCode95476" }.Single(Shown).Substring(8);
		},
		() =>
		{
			Click("Back"); Click("NurseStationCubBoard"); Click("CupboardOpen");
			// Each digit of the code clicks the keypad pin with that name, with a short wait after
			// each press.
			foreach (char d in code) Click("" + d, 0.1f);
			Wait(0.2f); Click("Sling"); Click("File");
		},
		() => { Click("Back"); Engine.Drag(Find("NurseReceptionZoom"), new Vector3(0.5f, 1, 0)); Wait(0.2f); },
		() => Click("T-Shirt"),
		() => { Click("NurseStationPrevScene"); Click("WheelChairEmpty", 4); },
	};

	/// <summary>
	/// Every call starts from a fresh Build, so no fact depends on another fact's clicks.
	/// </summary>
	static void Play10(int n) { Build(); foreach (Action s in steps.Take(n)) s(); }

	[Fact]
	public void L10_spilled_water_distracts_the_cleaner_and_opens_the_nurse_station()
	{
		Play10(1);
		Assert.True(Shown("NurseStation"));
		Assert.Equal("NurseStation", Get<GameClass>("Main Camera").ParentSceneName);
		NoErrors();
	}

	[Fact]
	public void L10_book_slid_gently_shows_the_cupboard_code()
	{
		Play10(2);
		Assert.True(Shown("BookZoom"));
		Assert.False(Shown("NurseWokeUpZoom"));
		Assert.Equal(code, string.Concat(Get<PadKeyLocker>("CupboardOpen").Change_Pin_No));
		NoErrors();
	}

	[Fact]
	public void L10_book_pulled_too_far_wakes_the_nurse_and_only_replay_is_left()
	{
		Play10(1);
		Click("NurseStationNurseView");
		Engine.Drag(Find("Book"), new Vector3(0.5f, -1, 0));
		Wait(3.5f);
		Assert.True(Shown("NurseWokeUpZoom"));
		// While the caught screen is up, neither the way back nor the settings button is on show,
		// so replay is the only way on.
		Assert.False(Shown("PrevScene") || Shown("SettingBtn"));
		Assert.Null(Find("Book").GetComponent<BoxCollider2D>());
		// Click returns the name of the object that took the click, so this checks that the replay
		// button is on top.
		Assert.Equal("ReplayBtn", Click("ReplayBtn"));
		Assert.True(Shown("WaitingRoom") && Shown("SettingBtn"));
		// The spill loop's callback re-enables a collider the caught screen removed: logged, and play goes on.
		Assert.NotEmpty(Engine.errors);
		Assert.All(Engine.errors, e => Assert.Contains("S10_WaterDispenser.CleanerWaterSpill3Complete", e));
	}

	[Fact]
	public void L10_book_code_opens_the_cupboard_giving_the_sling_and_the_file()
	{
		Play10(3);
		Assert.True(Shown("CupboardInside"));
		Assert.Null(Find("Sling"));
		Assert.True(Get<S10_NurseStation>("NurseStation").slingWear);
		Assert.Contains("10Inventory_FileInv", Get<InventaryClass>("Main Camera").DisplayInventary);
		Assert.Equal(2, GameController.controller.getHintVr());
		NoErrors();
	}

	[Fact]
	public void L10_reception_door_dragged_open_shows_the_T_shirt()
	{
		Play10(4);
		Assert.True(Shown("NurseReceptionDoorOpen1") && Shown("T-Shirt"));
		Assert.False(Shown("NurseReceptionDoorOpen3") || Shown("NurseReceptionDoorOpen2"));
		NoErrors();
	}

	[Fact]
	public void L10_T_shirt_worn_over_the_sling()
	{
		Play10(5);
		Assert.True(Shown("ManInTShirtSling"));
		Assert.False(Shown("ManInTShirt"));
		Assert.Null(Find("T-Shirt"));
		Assert.Equal(3, GameController.controller.getHintVr());
		NoErrors();
	}

	[Fact]
	public void L10_wheelchair_wants_both_the_T_shirt_and_the_sling()
	{
		Build();
		Click("WheelChairEmpty", 0.5f);
		Assert.False(Shown("WheelChairManSitting"));
		// Clicked before anything is worn, the wheelchair stays empty and the refusal line from
		// the language table is shown.
		Assert.Equal(GameController.controller.LanguageColumn[32], Text("ConversationText"));
		// The T-shirt alone is not enough either.
		Wait(2);
		// The dispenser, door and T-shirt steps run without the book and cupboard steps, so the
		// patient wears the T-shirt but not the sling.
		steps[0](); steps[3](); steps[4]();
		Assert.True(Shown("ManInTShirt") && !Shown("ManInTShirtSling"));
		steps[5]();
		Assert.False(Shown("WheelChairManSitting"));
		NoErrors();
	}

	[Fact]
	public void L10_seated_patient_trades_the_file_for_the_MRI_slip_which_opens_the_MRI_and_the_exit()
	{
		// T-shirt first, out to the waiting room, and in again by the tap (twice) for the book, the sling and the file.
		Play10(1);
		Engine.Drag(Find("NurseReceptionZoom"), new Vector3(0.5f, 1, 0));
		// DispenserBack closes the dispenser view, so the second TapZoom click opens it again and
		// the nurse-station collider can be clicked from it.
		foreach (string n in new[] { "T-Shirt", "NurseStationPrevScene", "TapZoom", "DispenserBack", "TapZoom", "NurseStationCollider" }) Click(n);
		steps[1](); steps[2]();
		// With the T-shirt worn first, the sling's click shows the combined figure rather than the
		// sling alone.
		Assert.True(Shown("ManInTShirtSling") && !Shown("ManWithSling"));
		// Back leaves the cupboard so that the sixth step's NurseStationPrevScene click reaches
		// the nurse station's button.
		Click("Back"); steps[5]();
		Assert.True(Shown("WheelChairManSitting"));
		Assert.Equal(4, GameController.controller.getHintVr());
		// The file is chosen from the inventory first, so the doctor's click below takes it in
		// exchange for the slip.
		Click("10Inventory_FileInv");
		Click("DoctorAskGiveSlip", 5);
		Click("DoctorGivingSlip");
		Click("10Inventory_MRISlipInv");
		Click("MRIDoorZoom");
		Assert.True(Shown("MRIDoorOpen"));
		Click("Nurse");
		Click("NurseCollider");
		// The NurseCollider's NextLevel loads Scene_11, and the controller's current level moves
		// on with it.
		Assert.Equal("Scene_11", Application.loadedLevelName);
		Assert.Equal(11, GameController.controller.getCurrentLevel());
		NoErrors();
	}
}
