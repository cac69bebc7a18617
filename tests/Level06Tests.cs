using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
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
	static readonly string[] Items = { "Inventory_Tab", "Inventory_ECG", "Inventory_Card" };

	static GameObject Locker(string name, GameObject parent, string open)
	{
		PadKeyLocker locker = C<PadKeyLocker>(S(name, parent, 0, 0, typeof(PadKeyLocker)));
		locker.NumberPanelGO = P("NumberPanelGO", locker.gameObject);
		Pad(locker.NumberPanelGO, typeof(PadKeyPin));
		locker.NumberPin = locker.NumberPanelGO.GetComponentsInChildren<PadKeyPin>(true).Select(k => k.gameObject).ToArray();
		locker.OpenGO = O(open, locker.gameObject);
		return locker.gameObject;
	}

	static void Scene()
	{
		Play.Boot();
		Play.Level("Scene_06", 6, (cam, all) =>
		{
			GameObject room = O("Room", all);
			GameObject spots = O("RoomSpots", room);
			Go("ECGSpot", spots, -3, 1, "ECGZoom");
			Go("LampSpot", spots, -1, 1, "LampZoom");
			Go("CupBoardSpot", spots, 1, 1, "CupBoardZoom");
			Go("MicroscopeSpot", spots, 3, 1, "MicroscopeZoom");
			GameObject door = Locker("Door", spots, "DoorOpen");
			S("NextDoor", Play.Find("DoorOpen"), 0, -1.2f, typeof(NextLevel));
			GameObject talk = S("Conversation", room, 0, 0, typeof(Scene6_Conversation));
			talk.transform.localPosition = new Vector3(0, 0, -1);
			Scene6_Conversation c = C<Scene6_Conversation>(talk);
			foreach (string n in new[] { "ManAlpha", "NurseAlpha", "NurseActive", "ManActive" }) P(n, talk);
			c.TextGO = O("ConversationText", O("Canvas", talk), 0, -2, typeof(Text));
			c.CharacterArray = c.CharacterArrangeArray = Enumerable.Range(0, 4).Select(i => P("Line" + i, talk)).ToArray();
			c.DisablingGameObj = new[] { spots };

			GameObject tab = O("TabZoom", all, 0, 0, typeof(TabSpriteChanged));
			TabSpriteChanged ticks = C<TabSpriteChanged>(tab);
			ticks.TabTick = Enumerable.Range(126, 6).Select(i => S("00" + i, tab, -3.5f + (i - 125), 0, typeof(Scene6_TabChangeSprite))).ToArray();
			ticks.Tab1 = P("Tab1", tab);
			ticks.Tab2 = P("Tab2", tab);
			O("CodeText", tab, 0, 2, typeof(Text));
			Go("TabBack", tab, 3, -1, "Room");
			GameObject slot = S(Items[0], Play.Find("InventaryBg"), 0, 0, typeof(NetxSubLevel));
			C<NetxSubLevel>(slot).InvenataryClick = true;
			C<NetxSubLevel>(slot).NextSubLevelName = "TabZoom";

			GameObject ecgZoom = O("ECGZoom", all);
			ticks.ECG = Locker("ECG", ecgZoom, "ECGOpen");
			Scene6_ECGSheet sheet = C<Scene6_ECGSheet>(S("ECGSheet", Play.Find("ECGOpen"), 0, 1, typeof(Scene6_ECGSheet)));
			O("ECGText", sheet.gameObject, 0, 1, typeof(Text));
			sheet.SpriteGameObject = Enumerable.Range(0, 3).Select(i => Off(P("ECGFrame" + i, Play.Find("ECGOpen")))).ToArray();
			Pick("ECGReport", sheet.SpriteGameObject[2], 2, 1, Items[1]);
			Go("ECGBack", ecgZoom, 3, -1, "Room");

			GameObject lampZoom = O("LampZoom", all);
			Scene6_Lamp lamp = C<Scene6_Lamp>(S("Lamp", lampZoom, 0, 0, typeof(Scene6_Lamp)));
			lamp.LampshadeEcgReading = P("LampshadeEcgReading", lampZoom);
			lamp.ReadingZoom = P("ReadingZoom", lampZoom, 0, 2);
			Go("LampBack", lampZoom, 3, -1, "Room");

			GameObject cupZoom = O("CupBoardZoom", all);
			Scene6_CupBoard cupboard = C<Scene6_CupBoard>(S("CupBoard", cupZoom, 0, 0, typeof(Scene6_CupBoard)));
			cupboard.NumberPanelGO = P("CupBoardPanel", cupboard.gameObject);
			cupboard.NumberPin = Enumerable.Range(0, 4).Select(i => S("Dial" + i, cupboard.NumberPanelGO, -1.5f + i, -2, typeof(Change_Pin_Sprite))).ToArray();
			Pick("Card", O("CupboardOpenZoom", cupZoom), 2, 1, Items[2]);
			Go("CupBoardBack", cupZoom, 3, -1, "Room");

			GameObject scopeZoom = O("MicroscopeZoom", all);
			C<Scene6_MicroScope>(S("Microscope", scopeZoom, 0, 0, typeof(Scene6_MicroScope))).MicroscopeCard = P("MicroscopeCard", scopeZoom);
			Go("MicroscopeBack", scopeZoom, 3, -1, "Room");
			GameObject top = O("MicroscopeTopView", all, 0, 0, typeof(MicroscopicTopView));
			C<MicroscopicTopView>(top).Door = door;
			O("Text", O("MicroCode1", top, 0, 0, typeof(CanvasScaler)), 0, 1, typeof(Text));
			Play.Button("LeftKnobTurn", top, -2, -1, top, "MicroscopicTopView");
			Play.Button("RightKnobTurn", top, 2, -1, top, "MicroscopicTopView");
			Go("TopBack", top, 3, 1, "Room");

			Camera(cam, "Room", new[] { "Room", "TabZoom", "ECGZoom", "LampZoom", "CupBoardZoom", "MicroscopeZoom", "MicroscopeTopView" },
				Items, new[] { "Tablet", "ECG Report", "Card" }, -1, 2, 4);
		}, typeof(Scene3Camera));
	}

	static void Talk() { Play.Wait(2.2f); for (int i = 0; i < 4; i++) Play.Click("Conversation", 0.2f); Play.Wait(3); }
	static void Ticks() { Talk(); Play.Click(Items[0], 0.2f); for (int i = 126; i < 132; i++) Play.Click("00" + i, 0.2f); }
	static void Keypad() { Ticks(); string code = Play.Text("CodeText"); Play.Click("TabBack", 0.2f); Play.Click("ECGSpot", 0.2f); Play.Click("ECG", 0.2f); Press(code); }
	static void Hold(int fingers, float seconds)
	{
		Engine.PointerDown(Engine.Centre(Play.Find("ECGSheet")));
		Engine.SetTouches(Enumerable.Range(0, fingers).Select(i => new Touch { fingerId = i, phase = TouchPhase.Stationary }).ToArray());
		Engine.Run(seconds);
		Engine.PointerUp();
		Engine.SetTouches();
	}
	static void Sheet() { Keypad(); Hold(2, 4.5f); Play.Click("ECGReport"); }
	static void Lamp() { Sheet(); Play.Click("ECGBack", 0.2f); Play.Click("LampSpot", 0.2f); Play.Click(Items[1], 0.2f); Play.Click("Lamp", 0.2f); }
	static void Dials() { Lamp(); Play.Click("LampBack", 0.2f); Play.Click("CupBoardSpot", 0.2f); Play.Click("CupBoard", 0.2f); for (int i = 0; i < 4; i++) for (int k = 0; k < "5632"[i] - '0'; k++) Play.Click("Dial" + i, 0.1f); }
	static void Scope() { Dials(); Play.Click("Card"); Play.Click("CupBoardBack", 0.2f); Play.Click("MicroscopeSpot", 0.2f); Play.Click(Items[2], 0.2f); Play.Click("Microscope", 0.2f); }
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
		Assert.Matches("^[0-8]{5}$", Play.Text("CodeText"));
		Assert.Equal(1, Hint());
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
		Assert.Equal(GameController.controller.LanguageColumn[43], Play.Text("ECGText"));
		Assert.False(Play.Shown("ECGFrame0"));
		Hold(2, 4.5f);
		Assert.True(Play.Shown("ECGFrame2"));
		Play.Click("ECGReport");
		Assert.True(Has(Items[1]));
		Assert.Equal(2, Hint());
		Play.NoErrors();
	}

	[Fact]
	public void L6_ecg_sheet_on_the_lamp_shows_the_reading()
	{
		Scene();
		Lamp();
		Assert.True(Play.Shown("LampshadeEcgReading"));
		Assert.False(Has(Items[1]));
		Assert.Equal(3, Hint());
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
		Assert.False(Play.Shown("CupBoardPanel"));
		Play.Click("Card");
		Assert.True(Has(Items[2]));
		Assert.Equal(4, Hint());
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
		Assert.Matches("^[0-8]{6}$", Play.Text("Text"));
		Assert.Equal(5, Hint());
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
		Press(code);
		Assert.True(Play.Shown("DoorOpen"));
		Play.Click("NextDoor");
		Assert.Equal("Scene_07", Application.loadedLevelName);
		Play.NoErrors();
	}
}
