/*
 * Builds the level 6 scene in code and replays level 6 as a chain: Talk, Ticks, Keypad, Sheet,
 * Lamp, Dials and Scope each call the one before, and Turn works the microscope after Scope.
 * Locker builds the two keypad locks, the ECG and the door. The tablet's script feeds the ECG
 * locker and the microscope view feeds the door locker, so both codes are read back from their
 * texts at run time. Hold simulates a pointer held on the ECG sheet with a given number of
 * touches. C, Pick and Pad come from Level04Tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Play;
using static Level04Tests;

/// <summary>
/// Level 6 as HelpScript's hints order it: the talk (tablet), ticks on the tablet (ECG code), ECG keypad,
/// ECG sheet held with two fingers, sheet on the lamp (cupboard code), cupboard dials (card), card under
/// the microscope (door code), door keypad. Assumed where the scene is open: hint steps of the items (ECG
/// report 2, card 4, tablet none), the tablet slot opens its view (NetxSubLevel in inventory mode), the
/// report lies in the sheet's last frame, and the door's open view carries NextLevel.
/// </summary>
public class Level06Tests
{
	/// <summary>
	/// Register pairs these by position with the display names and hint steps -1, 2, 4.
	/// </summary>
	static readonly string[] Items = { "Inventory_Tab", "Inventory_ECG", "Inventory_Card" };

	/// <summary>
	/// Builds a PadKeyLocker with a ten-key pad and a hidden-or-shown open view named by the
	/// caller, and returns the locker's object. Callers later find that open view by name, as with
	/// DoorOpen and ECGOpen.
	/// </summary>
	static GameObject Locker(string name, GameObject parent, string open)
	{
		PadKeyLocker locker = Spot<PadKeyLocker>(name, parent, 0, 0);
		locker.NumberPanelGO = Sprite("NumberPanelGO", locker.gameObject);
		Pad(locker.NumberPanelGO, typeof(PadKeyPin));
		locker.NumberPin = locker.NumberPanelGO.GetComponentsInChildren<PadKeyPin>(true).Select(k => k.gameObject).ToArray();
		locker.OpenGO = Obj(open, locker.gameObject);
		return locker.gameObject;
	}

	static void Scene()
	{
		Play.Level("Scene_06", 6, (cam, all) =>
		{
			// Execution order: the tablet and the microscope draw the ECG and door codes before Scene3Camera hides their views.
			Engine.SetExecutionOrder(typeof(TabSpriteChanged), -19);
			Engine.SetExecutionOrder(typeof(MicroscopicTopView), -19);
			GameObject room = Obj("Room", all);
			GameObject spots = Obj("RoomSpots", room);
			Go("ECGSpot", spots, -3, 1, "ECGZoom");
			Go("LampSpot", spots, -1, 1, "LampZoom");
			Go("CupBoardSpot", spots, 1, 1, "CupBoardZoom");
			Go("MicroscopeSpot", spots, 3, 1, "MicroscopeZoom");
			GameObject door = Locker("Door", spots, "DoorOpen");
			// The way out sits inside the door's open view and carries NextLevel, so it can be
			// clicked only once the door is open.
			Spot("NextDoor", Play.Find("DoorOpen"), 0, -1.2f, typeof(NextLevel));
			GameObject talk = Spot("Conversation", room, 0, 0, typeof(Scene6_Conversation));
			// The conversation is moved to z -1, unlike the other views.
			talk.transform.localPosition = new Vector3(0, 0, -1);
			Scene6_Conversation c = C<Scene6_Conversation>(talk);
			foreach (string n in new[] { "ManAlpha", "NurseAlpha", "NurseActive", "ManActive" }) Sprite(n, talk);
			c.TextGO = Obj("ConversationText", Obj("Canvas", talk), 0, -2, typeof(Text));
			// Both arrays are the same four Line sprites. The talk test expects four lines,
			// entries 10 to 13 of the language column.
			c.CharacterArray = c.CharacterArrangeArray = Enumerable.Range(0, 4).Select(i => Sprite("Line" + i, talk)).ToArray();
			// The room spots are the object the conversation disables. The talk test expects them
			// hidden during the talk and shown after it.
			c.DisablingGameObj = new[] { spots };

			GameObject tab = Obj("TabZoom", all, 0, 0, typeof(TabSpriteChanged));
			TabSpriteChanged ticks = C<TabSpriteChanged>(tab);
			// Range(126, 6) gives 126 to 131, so the ticks are named "00126" to "00131" and placed
			// at x = -3.5 + (i - 125), from -2.5 to 2.5.
			ticks.TabTick = Enumerable.Range(126, 6).Select(i => Spot("00" + i, tab, -3.5f + (i - 125), 0, typeof(Scene6_TabChangeSprite))).ToArray();
			ticks.Tab1 = Sprite("Tab1", tab);
			ticks.Tab2 = Sprite("Tab2", tab);
			Obj("CodeText", tab, 0, 2, typeof(Text));
			Go("TabBack", tab, 3, -1, "Room");
			// The tablet's inventory slot is built by hand; in inventory mode NetxSubLevel opens
			// TabZoom when it is clicked.
			GameObject slot = Spot(Items[0], Play.Find("InventaryBg"), 0, 0, typeof(NetxSubLevel));
			C<NetxSubLevel>(slot).InvenataryClick = true;
			C<NetxSubLevel>(slot).NextSubLevelName = "TabZoom";

			GameObject ecgZoom = Obj("ECGZoom", all);
			// The tablet holds the ECG locker, which receives the code drawn by the tablet.
			ticks.ECG = Locker("ECG", ecgZoom, "ECGOpen");
			Scene6_ECGSheet sheet = C<Scene6_ECGSheet>(Spot("ECGSheet", Play.Find("ECGOpen"), 0, 1, typeof(Scene6_ECGSheet)));
			Obj("ECGText", sheet.gameObject, 0, 1, typeof(Text));
			// The three sheet frames start hidden. The report is placed on the last frame, so it
			// can be picked only once the sheet has come fully out.
			sheet.SpriteGameObject = Enumerable.Range(0, 3).Select(i => Off(Sprite("ECGFrame" + i, Play.Find("ECGOpen")))).ToArray();
			Pick("ECGReport", sheet.SpriteGameObject[2], 2, 1, Items[1]);
			Go("ECGBack", ecgZoom, 3, -1, "Room");

			GameObject lampZoom = Obj("LampZoom", all);
			Scene6_Lamp lamp = Spot<Scene6_Lamp>("Lamp", lampZoom, 0, 0);
			lamp.LampshadeEcgReading = Sprite("LampshadeEcgReading", lampZoom);
			lamp.ReadingZoom = Sprite("ReadingZoom", lampZoom, 0, 2);
			Go("LampBack", lampZoom, 3, -1, "Room");

			GameObject cupZoom = Obj("CupBoardZoom", all);
			Scene6_CupBoard cupboard = Spot<Scene6_CupBoard>("CupBoard", cupZoom, 0, 0);
			cupboard.NumberPanelGO = Sprite("CupBoardPin", cupboard.gameObject);
			// Four dials with Change_Pin_Sprite sit at x -1.5 to 1.5.
			cupboard.NumberPin = Enumerable.Range(0, 4).Select(i => Spot("Dial" + i, cupboard.NumberPanelGO, -1.5f + i, -2, typeof(Change_Pin_Sprite))).ToArray();
			Pick("Card", Obj("CupboardOpenZoom", cupZoom), 2, 1, Items[2]);
			Go("CupBoardBack", cupZoom, 3, -1, "Room");

			GameObject scopeZoom = Obj("MicroscopeZoom", all);
			Spot<Scene6_MicroScope>("Microscope", scopeZoom, 0, 0).MicroscopeCard = Sprite("MicroscopeCard", scopeZoom);
			Go("MicroscopeBack", scopeZoom, 3, -1, "Room");
			GameObject top = Obj("MicroscopeTopView", all, 0, 0, typeof(MicroscopicTopView));
			// The top view holds the door locker, which receives the door code drawn by the
			// microscope.
			C<MicroscopicTopView>(top).Door = door;
			// The test expects the code's CanvasScaler to reach a dynamicPixelsPerUnit of 0.8 once
			// both knobs are turned.
			Obj("Text", Obj("MicroCode1", top, 0, 0, typeof(CanvasScaler)), 0, 1, typeof(Text));
			Play.Button("LeftKnobTurn", top, -2, -1, top, "MicroscopicTopView");
			Play.Button("RightKnobTurn", top, 2, -1, top, "MicroscopicTopView");
			Go("TopBack", top, 3, 1, "Room");

			Register(cam, new[] { "Room", "TabZoom", "ECGZoom", "LampZoom", "CupBoardZoom", "MicroscopeZoom", "MicroscopeTopView" },
				Items, new[] { "Tablet", "ECG Report", "Card" }, -1, 2, 4);
		}, typeof(Scene3Camera), typeof(Scene6Script));
	}

	/// <summary>
	/// A 2.2 s wait brings the first line, four clicks step through the lines, and a 3 s wait lets
	/// the talk close.
	/// </summary>
	static void Talk() { Play.Wait(2.2f); for (int i = 0; i < 4; i++) Play.Click("Conversation", 0.2f); Play.Wait(3); }
	static void Ticks() { Talk(); Play.Click(Items[0], 0.2f); for (int i = 126; i < 132; i++) Play.Click("00" + i, 0.2f); }
	/// <summary>
	/// The ECG code is read while TabZoom is still open, before TabBack leaves it.
	/// </summary>
	static void Keypad() { Ticks(); string code = Play.Text("CodeText"); Play.Click("TabBack", 0.2f); Play.Click("ECGSpot", 0.2f); Play.Click("ECG", 0.2f); Press(code, wait: 0); }
	static void Hold(int fingers, float seconds)
	{
		// Presses at the sheet's centre and holds the given number of stationary touches while
		// time runs.
		Engine.PointerDown(Engine.Centre(Play.Find("ECGSheet")));
		Engine.SetTouches(Enumerable.Range(0, fingers).Select(i => new Touch { fingerId = i, phase = TouchPhase.Stationary }).ToArray());
		Engine.Run(seconds);
		Engine.PointerUp();
		// Touches are cleared after release so later steps run without touches left over.
		Engine.SetTouches();
	}
	static void Sheet() { Keypad(); Hold(2, 4.5f); Play.Click("ECGReport"); }
	static void Lamp() { Sheet(); Play.Click("ECGBack", 0.2f); Play.Click("LampSpot", 0.2f); Play.Click(Items[1], 0.2f); Play.Click("Lamp", 0.2f); }
	/// <summary>
	/// "5632"[i] - '0' sets the click count for each dial: Dial0 gets 5 clicks, Dial1 6, Dial2 3
	/// and Dial3 2.
	/// </summary>
	static void Dials() { Lamp(); Play.Click("LampBack", 0.2f); Play.Click("CupBoardSpot", 0.2f); Play.Click("CupBoard", 0.2f); for (int i = 0; i < 4; i++) for (int k = 0; k < "5632"[i] - '0'; k++) Play.Click("Dial" + i, 0.1f); }
	static void Scope() { Dials(); Play.Click("Card"); Play.Click("CupBoardBack", 0.2f); Play.Click("MicroscopeSpot", 0.2f); Play.Click(Items[2], 0.2f); Play.Click("Microscope", 0.2f); }
	/// <summary>
	/// The microscope is clicked once more to open the top view. The left knob is then clicked five
	/// times and the right knob five times.
	/// </summary>
	static void Turn() { Play.Click("Microscope", 0.2f); for (int i = 0; i < 10; i++) Play.Click(i < 5 ? "LeftKnobTurn" : "RightKnobTurn", 0.1f); }

	[Fact]
	public void L6_talk_runs_four_lines_then_gives_the_tablet_and_the_room()
	{
		Scene();
		Play.Wait(2.2f);
		Assert.False(Play.Shown("RoomSpots"));
		Assert.Equal(GameController.controller.LanguageColumn[10], Play.Text("ConversationText"));
		for (int i = 0; i < 3; i++) Play.Click("Conversation", 0.2f);
		Assert.Equal(GameController.controller.LanguageColumn[13], Play.Text("ConversationText"));
		Play.Click("Conversation");
		Assert.False(Play.Shown("Conversation"));
		Assert.True(Play.Shown("RoomSpots") && Has(Items[0]));
		Play.NoErrors();
	}

	[Fact]
	public void L6_six_ticks_on_the_tablet_show_the_ecg_code()
	{
		Scene();
		Ticks();
		Assert.Equal("TabTickMark", C<SpriteRenderer>(Play.Find("00131")).sprite.name);
		Assert.True(Play.Shown("CodeText") && !Play.Shown("Tab1"));
		// Five digits, each from 0 to 8.
		Assert.Matches("^[0-8]{5}$", Play.Text("CodeText"));
		Assert.Equal(1, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L6_ecg_and_door_keypads_keep_shut_on_the_default_code()
	{
		Scene();
		Talk();
		Play.Click("Door", 0.2f);
		Press("85416", wait: 0);
		Assert.False(Play.Shown("DoorOpen"));
		Play.Click("ECGSpot", 0.2f);
		Play.Click("ECG", 0.2f);
		Press("85416", wait: 0);
		// The ECG locker must open only if the tablet's drawn code happens to equal 85416.
		Assert.Equal(Play.Text("CodeText") == "85416", Play.Shown("ECGOpen"));
		Play.NoErrors();
	}

	[Fact]
	public void L6_ecg_keypad_takes_the_tablet_code()
	{
		Scene();
		Keypad();
		Assert.True(Play.Shown("ECGOpen") && Play.Shown("ECGSheet"));
		Play.NoErrors();
	}

	[Fact]
	public void L6_ecg_sheet_comes_out_only_while_two_fingers_hold_it()
	{
		Scene();
		Keypad();
		Hold(1, 0.2f);
		// A single finger gets entry 43 of the language column and leaves every frame hidden.
		Assert.Equal(GameController.controller.LanguageColumn[43], Play.Text("ECGText"));
		Assert.False(Play.Shown("ECGFrame0"));
		Hold(2, 4.5f);
		Assert.True(Play.Shown("ECGFrame2"));
		Play.Click("ECGReport");
		Assert.True(Has(Items[1]));
		Assert.Equal(2, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L6_ecg_sheet_on_the_lamp_shows_the_reading()
	{
		Scene();
		Lamp();
		Assert.True(Play.Shown("LampshadeEcgReading"));
		Assert.False(Has(Items[1]));
		Assert.Equal(3, Hint);
		Play.Click("Lamp", 0.2f);
		Assert.True(Play.Shown("ReadingZoom"));
		Play.NoErrors();
	}

	[Fact]
	public void L6_cupboard_dials_on_5632_open_it_with_the_card()
	{
		Scene();
		Dials();
		Assert.True(Play.Shown("CupboardOpenZoom"));
		Assert.False(Play.Shown("CupBoardPin"));
		// Once the cupboard opens, the dial panel is hidden but keeps the sprite "CodePanel4Num".
		Assert.Equal("CodePanel4Num", C<SpriteRenderer>(Play.Find("CupBoardPin")).sprite.name);
		Play.Click("Card");
		Assert.True(Has(Items[2]));
		Assert.Equal(4, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L6_card_under_the_microscope_and_both_knobs_turned_sharpen_the_door_code()
	{
		Scene();
		Scope();
		Assert.True(Play.Shown("MicroscopeCard"));
		Assert.False(Has(Items[2]));
		Turn();
		Assert.True(Play.Shown("MicroscopeTopView"));
		Assert.Equal(0.8f, Play.Get<CanvasScaler>("MicroCode1").dynamicPixelsPerUnit);
		// Six digits, each from 0 to 8.
		Assert.Matches("^[0-8]{6}$", Play.Text("Text"));
		Assert.Equal(5, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L6_door_keypad_takes_the_microscope_code_and_leaves()
	{
		Scene();
		Scope();
		Turn();
		string code = Play.Text("Text");
		Play.Click("TopBack", 0.2f);
		Play.Click("Door", 0.2f);
		Press(code, wait: 0);
		Assert.True(Play.Shown("DoorOpen"));
		Play.Click("NextDoor");
		Assert.Equal("Scene_07", Application.loadedLevelName);
		Play.NoErrors();
	}
}
