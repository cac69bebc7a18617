/*
 * Drives a small generic level through taps, drags and waits, and asserts what each shared
 * mechanic leaves on screen: room switches, the inventory and its found panel, hints, keypads,
 * dials, scene loading, countdowns and replay. Level builds rooms, spots and inventory slots and
 * registers them on Scene3Camera before the level starts. Each test may add its own objects
 * through the callback. Play and Engine run the frames, so an assertion after a Click or Wait sees
 * the state once that much game time has passed. Every test ends with Play.NoErrors, so an error
 * logged along the way fails the test.
 */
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
	/// <summary>
	/// Looked up again on each use, so it always reads the camera of whatever level is loaded at
	/// that moment.
	/// </summary>
	static GameClass GC { get { return Camera.main.GetComponent<GameClass>(); } }

	/// <summary>Enters, in the language given, the generic level; more adds the test's own objects.</summary>
	static void Level(Action<GameObject, GameObject> more = null, int language = 0, string scene = "Scene_08", int level = 8, params Type[] scripts)
	{
		// The callback runs while the scene is being built, so everything created here exists
		// before the level's own start-up code reads it.
		Play.Level(scene, level, (cam, all) =>
		{
			GameController.controller.changeLanguage(language); // chosen before the level loads
			GameObject room = Play.Obj("Room", all, 0, 0), zoom = Play.Obj("Zoom", all, 0, 0);
			Play.Obj("Hall", all, 0, 0);
			Play.Obj("NoteZoom", all, 0, 0);
			Play.Spot<NetxSubLevel>("ZoomSpot", room, -3, 1, s => s.NextSubLevelName = "Zoom");
			Play.Spot<AddingInventary>("KeyPick", room, -1, 1, s => s.InventaryObj = "Key");
			Play.Spot<CloseBtn>("ZoomBack", zoom, 3, -2.5f);
			// Key and Card get slots and found objects here, while Note is built by hand on the
			// next line so that tapping it in the inventory zooms to NoteZoom.
			Play.Items(new[] { "Key", "Card" }, new[] { "KeyFound", "CardFound", "NoteFound" });
			Play.Spot<InventaryZoomClick>("Note", Play.Find("InventaryBg"), 0, 0, s => s.NextSubLevelName = "NoteZoom");
			Scene3Camera reg = cam.GetComponent<Scene3Camera>();
			reg.parentSceneName = "Room";
			// Every room the level switches between must be listed here; the GameClass test
			// replaces this list to include WaterDispenser.
			reg.names = new[] { "Room", "Zoom", "Hall", "NoteZoom" };
			// The next three arrays and HintIndex are parallel by index, so entry 0 of each
			// belongs to Key, entry 1 to Card and entry 2 to Note; Card and Note share hint 3.
			reg.InventaryNames = new[] { "Key", "Card", "Note" };
			reg.InventaryFoundName = new[] { "Key", "Access Card", "Crumpled Paper" };
			reg.InventaryFoundGameObj = new[] { "KeyFound", "CardFound", "NoteFound" };
			// The inventory's HintIndex is set per level; with {2, 3, 3}, picking Key moves the
			// hint to 2 and the later of Card and Note moves it to 3.
			cam.GetComponent<InventaryClass>().HintIndex = new List<int> { 2, 3, 3 };
			// Runs last, so a test's objects can find Room, Zoom and the other shared objects by
			// name.
			if (more != null) more(cam, all);
		}, new[] { typeof(Scene3Camera) }.Concat(scripts).ToArray());
	}

	/// <summary>
	/// Gives false for an object with no BoxCollider2D as well as for a disabled one, so it also
	/// passes once a collider has been removed.
	/// </summary>
	static bool Enabled(string name) { return Play.Get<BoxCollider2D>(name) != null && Play.Get<BoxCollider2D>(name).enabled; }

	[Fact]
	public void G4_level_set_up_scales_gives_sprites_by_name_and_pairs_and_shows_the_parent_room()
	{
		Level((cam, all) =>
		{
			// MDPI is the screen class whose scaling the assertions below expect; it is set before
			// the level's set-up reads it.
			cam.GetComponent<GameClass>().ResolutionType = "MDPI";
			foreach (string n in new[] { "BlueBulbBig1", "PinkBulbBig1", "GreenBulbBig1", "PaperInventory 1", "PaperInventory", "RedBg" })
				Play.Sprite(n, all, 2, 2);
		}, 0, "Scene_03", 3, typeof(Scene3Script));
		// On MDPI positions are halved: the spot placed at (-3, 1) ends at (-1.5, 0.5), and its
		// collider ends at 0.5 by 0.5.
		Assert.Equal(1.6f, Camera.main.orthographicSize, 3);
		Assert.Equal(new Vector3(-1.5f, 0.5f, 0), Play.Find("ZoomSpot").transform.localPosition);
		Assert.Equal(new Vector2(0.5f, 0.5f), Play.Get<BoxCollider2D>("ZoomSpot").size);
		// Numbered copies are given the sprite of their base name, so "PaperInventory 1" and
		// "BlueBulbBig1" show "PaperInventory" and "BlueBulbBig", while RedBg gets the game-wide
		// sprite itself.
		Assert.Equal("PaperInventory", Play.Get<SpriteRenderer>("PaperInventory").sprite.name);
		Assert.Same(GameController.controller.getGameSprite("RedBg"), Play.Get<SpriteRenderer>("RedBg").sprite);
		Assert.Equal("PaperInventory", Play.Get<SpriteRenderer>("PaperInventory 1").sprite.name);
		Assert.Equal("BlueBulbBig", Play.Get<SpriteRenderer>("BlueBulbBig1").sprite.name);
		// Only the parent room and its pickup start visible; the other rooms, the empty slot and
		// the found panel stay hidden.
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
			// HallDoor has two scripts, ChangeParent and NetxSubLevel, so one tap both enters Hall
			// and makes Hall the room that Back returns to.
			Play.Spot<ChangeParent>("HallDoor", room, 1, 1, s => s.ParentSceneName = "Hall").gameObject.AddComponent<NetxSubLevel>().NextSubLevelName = "Hall";
			Play.Spot<NetxSubLevel>("HallZoomSpot", hall, 1, -1, s => s.NextSubLevelName = "Zoom");
			Play.Spot<AddingInventary>("NotePick", hall, -1, -1, s => s.InventaryObj = "Note");
			GameObject curtain = Play.Sprite("CurtainClosed", hall, 2, 0), open = Play.Sprite("CurtainOpen", hall, 2, 0);
			// BoxColliderRemoval makes the curtain swap happen once only: after the tap its
			// collider is off.
			Play.Spot<HideShowInsideSubLevel>("Curtain", hall, 2, 0, s => { s.HideGo = curtain; s.ShowGo = open; s.BoxColliderRemoval = true; });
			// ParentGo points at the inventory Note so that closing the note zoom returns to the
			// room it was opened from.
			Play.Spot<CloseCurrentSubLevel>("NoteBack", Play.Find("NoteZoom"), 3, -2.5f, s => s.ParentGo = Play.Find("Note"));
		});
		Play.Click("ZoomSpot");
		Assert.True(Play.Shown("Zoom") && !Play.Shown("Room"));
		Assert.Same(GameController.controller.getGameSprite("BackBtn"), Play.Get<SpriteRenderer>("ZoomBack").sprite);
		Play.Click("ZoomBack");
		Assert.True(Play.Shown("Room") && !Play.Shown("Zoom"));
		Play.Click("HallDoor");
		Assert.True(Play.Shown("Hall") && !Play.Shown("Room"));
		Play.Click("HallZoomSpot");
		// Back from a zoom entered in Hall goes to Hall, not Room, which shows that HallDoor
		// changed the parent.
		Play.Click("ZoomBack");
		Assert.True(Play.Shown("Hall") && !Play.Shown("Room") && !Play.Shown("Zoom"));
		Assert.False(Play.Shown("CurtainOpen"));
		Play.Click("Curtain");
		Assert.True(Play.Shown("CurtainOpen") && !Play.Shown("CurtainClosed") && !Enabled("Curtain"));
		// Waits 4 seconds so the found panel has closed and clicks work again before the note is
		// tapped in the inventory.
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
			Play.Sprite("MortarPartOpen", mortar, 2, 0);
			// Press, drag and release on Pestle are each forwarded to the Mortar component by
			// method name.
			CallingParentClass call = Play.Button("Pestle", mortar, 2, 1.5f, mortar, "Mortar").GetComponent<CallingParentClass>();
			call.MouseDragMethod = "ObjectDrag";
			call.MouseReleaseMethod = "ObjectRelease";
		});
		// Each pass lifts the pestle above 2.1 and, one second later, finds it dropped back to
		// 1.5; only the fourth lift opens the mortar.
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
			GameObject room = Play.Find("Room"), chain = Play.Sprite("Chain", room, 1, 1);
			// The chest wants Key selected; it then destroys the chain, uses up Key and gives
			// Card.
			Play.Spot<AddingAndDestroy>("Chest", room, 1, 1, s => { s.DGO = chain; s.inventarySelect = "Key"; s.InventaryObj = "Card"; });
			GameObject open = Play.Sprite("DoorOpen", room, 3, -1);
			Play.Spot<ShowSubLevelOnInventartCond>("Door", room, 3, -1, s => { s.InventaryCondition = "Card"; s.ShowGameObject = open; });
		}, 5);
		Play.Click("KeyPick", 0.5f);
		Assert.True(Play.Shown("InventaryFoundBg") && Play.Shown("KeyFound"));
		Assert.Equal("Schlüssel", Play.Text("InventaryFoundText"));
		// While the found panel shows, the room's colliders are off; after 3 seconds they are back
		// on and the new slot is clickable.
		Assert.False(Enabled("ZoomSpot") || Enabled("Chest"));
		Play.Wait(3);
		Assert.True(Enabled("ZoomSpot") && Enabled("Chest") && Enabled("Key"));
		Assert.False(Play.Shown("InventaryFoundBg") || Play.Shown("KeyFound") || Play.Shown("KeyPick"));
		Assert.True(Play.Shown("Key"));
		// The first free slot sits at y 2.5; Card takes the same place after Key is used up.
		Assert.Equal(2.5f, Play.Find("Key").transform.position.y);
		Assert.Equal(2, GameController.controller.getHintVr());
		Play.Click("Key");
		Assert.True(Play.Get<SpriteRenderer>("InventorySelect").enabled);
		// Tapping a slot moves the selection frame onto it, and tapping it again hides the frame,
		// so the chest tap on the next line is made with nothing selected.
		Assert.Equal(Play.Find("Key").transform.position, Play.Find("InventorySelect").transform.position);
		Play.Click("Key");
		Assert.False(Play.Get<SpriteRenderer>("InventorySelect").enabled);
		Play.Click("Chest");
		// Without a selected Key the chest does nothing and the chain stays.
		Assert.True(Play.Shown("Chain"));
		Play.Click("Key");
		Play.Click("Chest", 4);
		Assert.Null(Play.Find("Chain"));
		Assert.False(Play.Shown("Key"));
		Assert.True(Play.Shown("Card"));
		Assert.Equal(2.5f, Play.Find("Card").transform.position.y);
		Assert.Equal(new[] { "Card" }, Play.IC.DisplayInventary);
		// The door first gets a tap with nothing selected and stays shut; with Card selected it
		// opens and the card is used up, leaving the inventory empty.
		Play.Click("Door");
		Assert.False(Play.Shown("DoorOpen"));
		Play.Click("Card");
		Play.Click("Door");
		Assert.True(Play.Shown("DoorOpen") && !Play.Shown("Card"));
		Assert.Empty(Play.IC.DisplayInventary);
		Play.NoErrors();
	}

	[Fact]
	public void G6_found_names_of_hammer_rod_and_mat_read_the_chosen_language()
	{
		Level((cam, all) =>
		{
			Play.Spot<AddingInventary>("CardPick", Play.Find("Room"), 1, 1, s => s.InventaryObj = "Card");
			Play.Spot<AddingInventary>("NotePick", Play.Find("Room"), 2, -1, s => s.InventaryObj = "Note");
			// The found names are keys into the language table, so these three come out in
			// whichever language is current when each item is picked up.
			cam.GetComponent<Scene3Camera>().InventaryFoundName = new[] { "Hammer", "MetalRod", "DoorMat" };
		}, 3);
		Play.Click("KeyPick", 0.5f);
		Assert.Equal("Martelo", Play.Text("InventaryFoundText"));
		Play.Wait(3);
		// Switching language in the middle of a level changes the next found panel, which shows
		// that the name is looked up at pickup time.
		GameController.controller.changeLanguage(2);
		Play.Click("CardPick", 0.5f);
		Assert.Equal("Металлический стержень", Play.Text("InventaryFoundText"));
		Play.Wait(3);
		GameController.controller.changeLanguage(7);
		Play.Click("NotePick", 0.5f);
		Assert.Equal("felpudo", Play.Text("InventaryFoundText"));
		Play.NoErrors();
	}

	[Fact]
	public void DragObject_box_is_scaled_per_axis_on_a_screen_class_of_other_proportions()
	{
		Level((cam, all) =>
		{
			cam.GetComponent<GameClass>().ResolutionType = "HDPI";
			// The drag limits are -4 to 4 in x and -2 to 2 in y before scaling.
			Play.Spot<S8_ObjectDrag>("Thermometer", Play.Find("Room"), 0, 0, d => { d.minXValue = -4; d.maxXValue = 4; d.minYValue = -2; d.maxYValue = 2; });
		});
		Engine.Drag(Play.Find("Thermometer"), new Vector3(6, 6, 0));
		// Dragging to (6, 6) stops at the scaled corner: x limit 4 times 800/980, about 3.27, and
		// y limit 2 times 480/640, which is 1.5; the two axes are scaled by different factors.
		Assert.Equal(new Vector3(4 * 800 / 980f, 2 * 480 / 640f, 0), Play.Find("Thermometer").transform.position);
		Play.NoErrors();
	}

	[Fact]
	public void G7_keypad_wrong_code_resets_the_pins_right_code_opens_and_takes_the_item()
	{
		Level((cam, all) =>
		{
			GameObject room = Play.Find("Room"), safe = Play.Sprite("Safe", room, 1, -1);
			GameObject lockGo = Play.Spot("Lock", room, 1, -1, typeof(PadKeyLocker)), panel = Play.Sprite("NumberPanel", lockGo, 0, 0);
			PadKeyLocker pad = lockGo.GetComponent<PadKeyLocker>();
			pad.NumberPanelGO = panel;
			pad.OpenGO = safe;
			// Nine pins named 1 to 9 are spaced 0.8 apart, from x -4.2 to 2.2.
			pad.NumberPin = Enumerable.Range(1, 9).Select(i => Play.Spot("" + i, panel, -5 + 0.8f * i, -1.5f, typeof(PadKeyPin))).ToArray();
			pad.Change_Pin_No = new[] { "2", "7", "5" };
			pad.InventaryRemove = "Key";
		});
		// The key is picked up first because a correct code also takes away Key, as
		// InventaryRemove says.
		Play.Click("KeyPick", 4);
		Play.Click("Lock");
		// Opening the panel turns the lock's own collider off so it cannot be tapped again while
		// the panel is open.
		Assert.True(Play.Shown("NumberPanel") && !Enabled("Lock"));
		foreach (string pin in new[] { "7", "2" }) Play.Click(pin, 0);
		// A keyed pin is shown by a colour other than clear; after a wrong entry the pins go back
		// to clear.
		Assert.NotEqual(Color.clear, Play.Get<SpriteRenderer>("7").color);
		// 7, 2, 5 has the right digits in the wrong order, so the panel closes and the lock is
		// back to its starting state.
		Play.Click("5", 0);
		Assert.False(Play.Shown("NumberPanel") || Play.Shown("Safe"));
		Assert.True(Enabled("Lock"));
		Assert.Equal(Color.clear, Play.Get<SpriteRenderer>("7").color);
		Play.Click("Lock");
		// The two presses of 9, a digit not in the code, do not spoil the entry: 2, 7, 5 still
		// opens the safe.
		foreach (string pin in new[] { "2", "9", "9", "7", "5" }) Play.Click(pin, 0);
		Assert.True(Play.Shown("Safe") && !Play.Shown("NumberPanel") && !Play.Shown("Key"));
		// After opening, the lock's collider is gone, so a further tap cannot bring the panel
		// back.
		Assert.Null(Play.Get<BoxCollider2D>("Lock"));
		Play.Click("Lock");
		Assert.False(Play.Shown("NumberPanel"));
		Play.NoErrors();
	}

	[Fact]
	public void G7_dials_open_the_drawer_on_the_right_sprites_and_pins_roll_round()
	{
		Level((cam, all) =>
		{
			GameObject room = Play.Find("Room");
			// Each dial steps through Med1, Med2 and Med3 and wraps round; spriteMethod 2 chooses
			// that sprite-name mode.
			GameObject[] dials = new[] { -3f, -2f }.Select((x, i) => Play.Spot<ClickChangeCode>("Dial" + i, room, x, -1, s => { s.spriteMethod = 2; s.spriteNameArr = new[] { "Med1", "Med2", "Med3" }; }).gameObject).ToArray();
			GameObject open = Play.Sprite("DrawerOpen", room, 0, -1);
			Play.Spot<CheckingClickChange>("Drawer", room, 0, -1, s => { s.ChangeSpriteGO = dials; s.CorrectAnswer = new[] { "Med3", "Med2" }; s.OpenGameObj = open; });
			Play.Spot<Change_Pin_Sprite>("Pin", room, 4, -1.5f);
		});
		Assert.Equal("Med1", Play.Get<SpriteRenderer>("Dial0").sprite.name);
		// Four taps on a three-sprite dial go Med2, Med3, Med1, Med2, so it ends on Med2.
		for (int i = 0; i < 4; i++) Play.Click("Dial1", 0);
		Assert.Equal("Med2", Play.Get<SpriteRenderer>("Dial1").sprite.name);
		// Dial0 on Med2 with Dial1 on Med2 does not match Med3, Med2; the second tap brings Dial0
		// to Med3 and the drawer opens.
		Play.Click("Dial0", 0);
		Assert.False(Play.Shown("DrawerOpen"));
		Play.Click("Dial0", 0);
		Assert.True(Play.Shown("DrawerOpen") && !Play.Shown("Drawer"));
		// Once solved, both dials' colliders are turned off.
		Assert.False(Enabled("Dial0") || Enabled("Dial1"));
		Assert.Equal("00001 (2)", Play.Get<SpriteRenderer>("Pin").sprite.name);
		// The pin's frames cycle in ten steps: three taps go from 00001 to 00004, and seven more
		// (ten in all) come back to 00001.
		for (int i = 0; i < 3; i++) Play.Click("Pin", 0);
		Assert.Equal("00004 (2)", Play.Get<SpriteRenderer>("Pin").sprite.name);
		for (int i = 0; i < 7; i++) Play.Click("Pin", 0);
		Assert.Equal("00001 (2)", Play.Get<SpriteRenderer>("Pin").sprite.name);
		Play.NoErrors();
	}

	[Fact]
	public void G8_NextLevel_loads_the_two_digit_scene_saves_progress_and_after_level_14_shows_updates()
	{
		// The same exit door is reused for both levels; only the level number changes what a tap
		// does.
		Action<GameObject, GameObject> exit = (cam, all) => Play.Spot<NextLevel>("ExitDoor", Play.Find("Room"), 2, -1);
		Level(exit, 0, "Scene_09", 9);
		Play.Click("ExitDoor");
		// From level 9 the next scene gets a two-digit number, Scene_10.
		Assert.Equal("Scene_10", Application.loadedLevelName);
		Assert.Equal("Level10", Play.Text("LevelText"));
		Assert.False(Play.Shown("CaveWay"));
		// A Loading scene with ProgressLevel goes back to the current level, so after 0.2 seconds
		// Scene_10 is loaded again.
		Engine.RegisterScene("Loading", () => Play.Obj("Pulse", null, 0, 0, typeof(SpriteRenderer), typeof(ProgressLevel)));
		Engine.LoadScene("Loading");
		Play.Wait(0.2f);
		Assert.Equal("Scene_10", Application.loadedLevelName);
		// Booting again from the save folder shows that completing level 9 was written to disk.
		Play.Boot(Play.SaveFolder);
		Assert.Equal("Level9", GameController.controller.getcompletedLevel());
		Level(exit, 0, "Scene_14", 14);
		Play.Click("ExitDoor");
		// After level 14 no further scene loads; the Updates panel shows while the level text
		// moves on to Level15.
		Assert.Equal("Scene_14", Application.loadedLevelName);
		Assert.True(Play.Shown("Updates"));
		Assert.Equal("Level15", Play.Text("LevelText"));
		Play.NoErrors();
	}

	[Fact]
	public void G8_door_code_of_level_11_and_the_trolley_of_level_13_load_the_A_scenes()
	{
		Level((cam, all) =>
		{
			// Makes S11_MRIRoom run ahead of the level's other scripts so the puzzle pattern has
			// been chosen before anything reads it.
			Engine.SetExecutionOrder(typeof(S11_MRIRoom), -1);
			GameObject mri = Play.Obj("MRI", Play.Find("Room"), 0, 0, typeof(S11_MRIRoom));
			// S11_MRIRoom finds these children by name, so every one has to exist under the MRI
			// object.
			foreach (string n in "MRIRoom MRIBed SmallRoomDoorCollider ConversationCanvas Wheelchair NurseTakingManWheelchair SmallRoomDoorClose SmallRoomDoorOpen1 SmallRoomDoorOpen2 SmallRoomDoorOpen3 ManOnWheelchair1 NurseTakingManWheelchair1 NurseWithMan ManOnMachine MRIPuzzle1 MRIPuzzle2 MRIPuzzle3".Split(' '))
				Play.Sprite(n, mri, 0, 0);
			Play.Obj("ConversationText", mri, 0, 0, typeof(Text));
			GameObject box = Play.Obj("CodeBox", Play.Find("Room"), 0, 0, typeof(S11_DoorCodeBoxZoom)), zoom = Play.Obj("DoorCodeBoxZoom", box, 0, 0);
			box.GetComponent<S11_DoorCodeBoxZoom>().MRIRoom = mri;
			Play.Button("DoorCodeBoxCollider", box, 2, -1, box, "S11_DoorCodeBoxZoom");
			Play.Button("SmallRoomDoorZoomOpen", box, 3, 0, box, "S11_DoorCodeBoxZoom");
			for (int i = 1; i <= 9; i++) Play.Button("" + i, zoom, -3 + 0.8f * i, -2, box, "S11_DoorCodeBoxZoom");
		}, 0, "Scene_11", 11);
		// The MRI room shows one of three pin patterns (Round/Square); the pins start as RSSRSRRSS.
		int shown = new[] { 1, 2, 3 }.First(n => Play.Shown("MRIPuzzle" + n));
		string pattern = new[] { "SRSRRSRSR", "RRSSRRSRS", "SSSRSRSRR" }[shown - 1];
		Play.Click("DoorCodeBoxCollider");
		// Only pins that differ between the shown pattern and the starting pins are tapped. For
		// MRIPuzzle1, SRSRRSRSR against RSSRSRRSS differs at positions 0, 1, 4, 5 and 8, so pins
		// 1, 2, 5, 6 and 9 are tapped.
		for (int i = 0; i < 9; i++) if (pattern[i] != "RSSRSRRSS"[i]) Play.Click("" + (i + 1), 0);
		Assert.True(Play.Shown("SmallRoomDoorZoomOpen"));
		Play.Click("SmallRoomDoorZoomOpen");
		Assert.Equal("Scene_11_A", Application.loadedLevelName);
		// Level 13's trolley exit loads the A scene, and afterwards the hint counter reads 1.
		Level((cam, all) => Play.Spot<S13_NextLevel>("TrolleyExit", Play.Find("Room"), 2, -1), 0, "Scene_13", 13);
		Play.Click("TrolleyExit");
		Assert.Equal("Scene_13_A", Application.loadedLevelName);
		Assert.Equal(1, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	/// <summary>Level 7's door: a timer on the camera, the intercom (code 4) showing the conversation
	/// that starts the countdown, the intercom reset, and the post-operative exit door.</summary>
	static void Level7(int language)
	{
		Level((cam, all) =>
		{
			GameObject room = Play.Find("Room"), timer = Play.Obj("Timer", room, 0, -2);
			AutoIncrementCounter ac = cam.GetComponent<AutoIncrementCounter>();
			// Starting is switched off so the countdown only begins once the conversation after
			// the intercom code has finished.
			ac.AutoIncrementStart = false;
			ac.TextPanel = Play.Sprite("TimerPanel", timer, 0, 0);
			ac.TextObject = Play.Obj("TimerText", timer, 0, 0, typeof(Text));
			ac.DoorOpen = Play.Sprite("ExitDoorOpen", room, 2, 0);
			GameObject talkBg = Play.Obj("ConversationBg", room, 0, 0);
			Play.Spot<S7Conversation>("Talk", talkBg, 0, -1, s => s.AutoIncrementGo = timer);
			// Gets the name ConverstaionText, which is what Talk reads.
			Play.Obj("ConverstaionText", Play.Find("Talk"), 0, 0, typeof(Text));
			GameObject intercom = Play.Spot("InterCom", room, -2, -1, typeof(PadKeyLocker)), panel = Play.Sprite("IPanel", intercom, 0, 0);
			PadKeyLocker pad = intercom.GetComponent<PadKeyLocker>();
			pad.NumberPanelGO = panel;
			pad.OpenGO = talkBg;
			pad.NumberPin = new[] { Play.Spot("4", panel, 3, -1, typeof(PadKeyPin)) };
			pad.Change_Pin_No = new[] { "4" };
			GameObject btn = Play.Spot<S7_InterComText>("InterComBtn", room, -2, -2.5f, s => { s.InterCom = intercom; s.GreenLight = Play.Obj("GreenLight", room, 0, 0); s.InterComText = Play.Obj("InterComText", room, 0, 0); s.ConverstationText = talkBg; }).gameObject;
			// The intercom button shows the keypad and then loses its collider until the intercom
			// is reset.
			btn.AddComponent<HideShowInsideSubLevel>().ShowGo = intercom;
			btn.GetComponent<HideShowInsideSubLevel>().BoxColliderRemoval = true;
			Play.Spot<S7_PostOperative>("PostOperativeDoor", room, 3, -1, s => s.PrevBtn = Play.Obj("PrevScene", room, 0, 0));
		}, language, "Scene_07", 7, typeof(AutoIncrementCounter));
	}

	/// <summary>Opens the intercom, keys its code and talks the conversation through.</summary>
	static void Talk(params string[] firstLine)
	{
		Play.Click("InterComBtn", 0);
		Play.Click("InterCom", 0);
		Play.Click("4", 0);
		// The first conversation line differs between the first visit and the retry, so the caller
		// passes the one it expects.
		Assert.Equal(firstLine[0], Play.Text("ConverstaionText"));
		// Five taps take the conversation to its end, which opens the door and starts the
		// countdown.
		for (int i = 0; i < 5; i++) Play.Click("Talk", 0);
	}

	[Fact]
	public void G8_post_operative_door_opens_in_two_clicks_then_loads_level_8()
	{
		Level7(0);
		Play.Click("PostOperativeDoor");
		// The first two taps only change the door sprite, to Open2 and then Open3; the third loads
		// level 8.
		Assert.Equal("PostOperativeDoorOpen2", Play.Get<SpriteRenderer>("PostOperativeDoor").sprite.name);
		Assert.False(Play.Shown("PrevScene"));
		Play.Click("PostOperativeDoor");
		Assert.Equal("PostOperativeDoorOpen3", Play.Get<SpriteRenderer>("PostOperativeDoor").sprite.name);
		Play.Click("PostOperativeDoor");
		Assert.Equal("Scene_08", Application.loadedLevelName);
		Assert.Equal(8, GameController.controller.getCurrentLevel());
		Play.NoErrors();
	}

	[Fact]
	public void G15_door_countdown_in_the_language_closes_at_zero_and_the_retry_is_longer()
	{
		Level7(5);
		// Expected texts come from the language table, so the test holds for whatever wording
		// language 5 has.
		List<string> lines = GameController.controller.LanguageColumn;
		Talk(lines[16]);
		float start = Time.time;
		Assert.True(Play.Shown("ExitDoorOpen") && Play.Shown("TimerPanel") && !Play.Shown("ConversationBg"));
		Play.Wait(5.5f);
		// 15 seconds left after 5.5 seconds means the first countdown runs from about 20.
		Assert.Equal("Die Tür schließt sich in 15 Sekunden", Play.Text("TimerText"));
		// The frame loop is bounded, so a door that never closes stops the loop and the time range
		// check fails.
		for (int f = 0; f < 600 && Play.Shown("ExitDoorOpen"); f++) Engine.Step();
		Assert.InRange(Time.time - start, 19.5f, 21f);
		Assert.Equal(lines[45], Play.Text("TimerText"));
		Play.Wait(3);
		// Three seconds after the door closes, the intercom resets: green light on, keypad hidden,
		// button tappable again.
		Assert.True(Play.Shown("GreenLight") && !Play.Shown("InterCom") && Enabled("InterComBtn"));
		Talk(lines[21]);
		start = Time.time;
		Play.Wait(5.5f);
		// The retry starts from about 30 seconds: 25 are left after 5.5.
		Assert.Equal("Die Tür schließt sich in 25 Sekunden", Play.Text("TimerText"));
		for (int f = 0; f < 1200 && Play.Shown("ExitDoorOpen"); f++) Engine.Step();
		Assert.InRange(Time.time - start, 29.5f, 31f);
		Play.NoErrors();
	}

	[Fact]
	public void G9_settings_replay_No_gives_the_level_back_Yes_restarts_it()
	{
		Level(null, 2);
		Play.Click("KeyPick", 4);
		Play.Click("SettingBtn");
		// Waits one second so the replay dialog is fully up before it is checked.
		Play.Click("SettingReplay", 1);
		Assert.True(Play.Shown("ReplayAll"));
		Assert.Equal("Вы хотите, чтобы воспроизвести уровень ?", Play.Text("ReplayCamvasText"));
		// While the dialog is open the room and its inventory cannot be tapped; No gives both
		// back.
		Assert.False(Enabled("ZoomSpot") || Enabled("Key"));
		Play.Click("NoBtn");
		Assert.False(Play.Shown("ReplayAll"));
		Assert.True(Enabled("ZoomSpot") && Enabled("Key"));
		Play.Click("SettingReplay", 1);
		Play.Click("YesBtn");
		// Yes reloads Scene_08 from the start: the key is on the floor again and no longer in the
		// inventory.
		Assert.True(Play.Shown("KeyPick") && !Play.Shown("Key") && !Play.Shown("SettingReplay"));
		Assert.Equal("Scene_08", Application.loadedLevelName);
		Play.NoErrors();
	}

	[Fact]
	public void G9_caught_leaves_only_the_replay_button_which_restarts_the_level()
	{
		Level((cam, all) =>
		{
			GameObject exit = Play.Spot("ExitDoorClick", Play.Find("Room"), 2, -1, typeof(Scene2_Exit_Door_Click));
			// Scene2_Exit_Door_Click finds these children by name under the exit click object.
			foreach (string n in new[] { "ExitSecurity1", "ExitDoor", "PrevScene", "TextPanel1280" }) Play.Sprite(n, exit, 0, 0);
			GameObject caught = Play.Obj("CaughtAnimation", exit, -2, 1), said = Play.Obj("CaughtGO", caught, 0, 1);
			Play.Sprite("RedBg", caught, 0, 0);
			Play.Obj("Text", said, 0, 0, typeof(Text));
			Play.Obj("ReplayLevelText", caught, 0, 0, typeof(Text));
			Play.Obj("ReplayBtn", caught, 0, 0, typeof(SpriteRenderer), typeof(ReplayBtn));
			Play.Obj("ExitDoorText", all, 0, 2, typeof(Text));
		}, 0, "Scene_02", 2);
		// Three taps on the exit get the player caught; the settings and help buttons go away at
		// once, and the caught text appears after 4 seconds.
		for (int i = 0; i < 3; i++) Play.Click("ExitDoorClick", 0);
		Assert.False(Play.Shown("SettingBtn") || Play.Shown("HelpBtn"));
		Play.Wait(4);
		Assert.True(Play.Shown("CaughtGO"));
		Assert.Equal(GameController.controller.LanguageColumn[46] + " !", Play.Text("Text"));
		// Inactive objects are counted as well, and ReplayBtn is the only collider left in the
		// whole level.
		Collider2D only = Assert.Single(Play.Find("AllGameObject").GetComponentsInChildren<Collider2D>(true));
		Assert.Equal("ReplayBtn", only.name);
		// The zoom spot no longer reacts: the click yields nothing and Room stays in view.
		Assert.Null(Play.Click("ZoomSpot"));
		Assert.True(Play.Shown("Room") && !Play.Shown("Zoom"));
		Assert.Equal("ReplayBtn", Play.Click("ReplayBtn"));
		// Replay gives the buttons and all room colliders back and hides the caught animation.
		Assert.True(Play.Shown("SettingBtn") && Play.Shown("HelpBtn") && !Play.Shown("CaughtAnimation"));
		Assert.True(Enabled("ZoomSpot") && Enabled("ExitDoorClick"));
		Play.NoErrors();
	}

	[Fact]
	public void G6_InventaryClass_shared_hint_moves_on_at_its_second_item_an_off_collider_stays_off_removal_closes_the_gap()
	{
		Level((cam, all) =>
		{
			GameObject room = Play.Find("Room");
			Play.Spot<AddingInventary>("CardPick", room, 1, 1, s => s.InventaryObj = "Card");
			Play.Spot<AddingInventary>("NotePick", room, 2, -1, s => s.InventaryObj = "Note");
			Play.Spot<RemoveInventary>("Bin", room, 0, -1, s => s.InventaryObj = "Key");
			Play.Spot("Off", room, 0, -2).GetComponent<BoxCollider2D>().enabled = false;
		});
		// Note is picked first; it shares hint 3 with Card, so the hint stays at 0 until Card, the
		// second item with that hint, is taken.
		Play.Click("NotePick", 4);
		Assert.Equal(0, GameController.controller.getHintVr());
		// After the found panel closes, colliders come back on, but one that was already off stays
		// off.
		Assert.True(Enabled("ZoomSpot") && !Enabled("Off"));
		Play.Click("KeyPick", 4);
		Assert.Equal(2, GameController.controller.getHintVr());
		Play.Click("CardPick", 4);
		Assert.Equal(3, GameController.controller.getHintVr());
		// Slots fill downwards in steps of 1.25 in pickup order: Note 2.5, Key 1.25, Card 0.
		Assert.Equal(new[] { 2.5f, 1.25f, 0f }, new[] { "Note", "Key", "Card" }.Select(n => Play.Find(n).transform.position.y));
		Play.Click("Card");
		// The bin takes Key away while Card is selected; the selection is cleared and Card moves
		// up into the gap, from 0 to 1.25.
		Play.Click("Bin");
		Assert.False(Play.Shown("Key"));
		Assert.Equal("", Play.IC.SelectedInventary); // not the item taken away
		Assert.Equal(1.25f, Play.Find("Card").transform.position.y);
		Play.NoErrors();
	}

	[Fact]
	public void G6_use_scripts_ignore_the_wrong_item_and_use_up_the_right_one()
	{
		Level((cam, all) =>
		{
			GameObject room = Play.Find("Room"), plank = Play.Sprite("Plank", room, 0, -1);
			GameObject hidden = Play.Sprite("Hidden", room, 1, -1), note = Play.Obj("LockerNote", room, 0, 2);
			Play.Obj("text", note, 0, 0, typeof(Text));
			// The saw wants Card, so with Key selected it does nothing and both plank and key
			// stay.
			Play.Spot<DestroyingGameObj>("Saw", room, 0, -1, s => { s.DGO = plank; s.inventarySelect = "Card"; });
			Play.Spot<changeSprite>("Box", room, 1, -1, s => { s.InventaryCondition = new[] { "Key" }; s.visiblityGameObj = new[] { hidden }; s.ChangeSpriteOnClick = new[] { new Sprite("BoxOpen") }; });
			Play.Spot<changeSprite>("Shelf", room, -2, -1, s => { s.changeSpriteEnabled = false; s.visiblityGameObj = new[] { Play.Off(Play.Sprite("Jar", room)), Play.Off(Play.Sprite("Pot", room)) }; });
			// The locker reacts to Key with a message instead of opening; language 3 gives the
			// Portuguese text asserted below, which shows for one second.
			Play.Spot<NotALockerKey>("Locker", room, 2, -1, s => { s.DisplayText = note; s.InventaryCondition = new[] { "Key" }; });
		}, 3);
		Play.Click("KeyPick", 4);
		Play.Click("Key");
		Play.Click("Saw");
		Assert.True(Play.Shown("Plank") && Play.Shown("Key"));
		Play.Click("Locker", 0.5f);
		Assert.True(Play.Shown("LockerNote"));
		Assert.Equal("O Key não abrir este armário.", Play.Text("text"));
		Play.Wait(1);
		Assert.False(Play.Shown("LockerNote"));
		// This tap on the still-selected Key deselects it, so the box is tapped with nothing
		// selected and its counter stays at 0.
		Play.Click("Key");
		Play.Click("Box");
		Assert.Equal(0, Play.Get<changeSprite>("Box").spriteCount); // no item, no step
		// Selecting Key again and tapping the box this time shows the hidden object, changes the
		// sprite, counts one step and uses up the key.
		Play.Click("Key");
		Play.Click("Box");
		Assert.True(Play.Shown("Hidden") && !Play.Shown("Key"));
		Assert.Equal("BoxOpen", Play.Get<SpriteRenderer>("Box").sprite.name);
		Assert.Equal(1, Play.Get<changeSprite>("Box").spriteCount);
		// With sprite changes turned off, two taps show the two hidden objects in turn and then
		// the shelf's collider goes off.
		Play.Click("Shelf");
		Play.Click("Shelf");
		Assert.True(Play.Shown("Jar") && Play.Shown("Pot") && !Enabled("Shelf"));
		// With the key used up, the locker no longer shows its note.
		Play.Click("Locker", 0.5f);
		Assert.False(Play.Shown("LockerNote"));
		Play.NoErrors();
	}

	[Fact]
	public void GameClass_HideAndShowObject_one_name_after_a_fade_plays_the_room_sound_unless_muted_same_name_ends_hidden()
	{
		Level((cam, all) =>
		{
			// WaterDispenser is added to the room list so that HideAndShowObject can switch to it.
			cam.GetComponent<Scene3Camera>().names = new[] { "Room", "Zoom", "Hall", "WaterDispenser" };
			Play.Obj("WaterDispenser", all, 0, 0, typeof(AudioSource));
			Play.Spot<S10_TapZoom>("Tap", Play.Find("Room"), 1, -1, s => s.ColliderObj = Play.Spot("TapCollider", Play.Find("Room"), 3, -1));
			Play.Find("Zoom").AddComponent<AudioSource>();
		});
		// After one second the fade is still running and Room is still shown; one more second
		// later the dispenser is shown and its sound has played once.
		Play.Click("Tap", 1);
		Assert.True(Play.Shown("Room") && !Play.Shown("WaterDispenser"));
		Play.Wait(1);
		Assert.True(Play.Shown("WaterDispenser") && !Play.Shown("Room") && !Play.Shown("TapCollider"));
		Assert.Equal(1, Play.Get<AudioSource>("WaterDispenser").playCount);
		// Called directly: shows the first name, hides the second and plays the shown room's
		// AudioSource.
		GC.HideAndShowObject("Zoom", "WaterDispenser");
		Assert.True(Play.Shown("Zoom") && !Play.Shown("WaterDispenser"));
		Assert.Equal(1, Play.Get<AudioSource>("Zoom").playCount);
		// With the same name twice, the show comes first and the hide second, so Hall ends hidden.
		GC.HideAndShowObject("Hall", "Hall");
		Assert.False(Play.Shown("Hall"));
		Play.Click("SettingBtn");
		// Mutes the sound, so showing Zoom again below leaves its play count at 1.
		Play.Click("SettingSound");
		Play.Click("SettingBtn");
		Play.Click("ZoomBack");
		Play.Click("ZoomSpot");
		Assert.True(Play.Shown("Zoom"));
		Assert.Equal(1, Play.Get<AudioSource>("Zoom").playCount);
		Play.NoErrors();
	}

	/// <summary>
	/// Builds a comma-separated run of numbered names; N("Screw", 0, 3) gives
	/// "Screw0,Screw1,Screw2,Screw3".
	/// </summary>
	static string N(string name, int from, int to) { return string.Join(",", Enumerable.Range(from, to - from + 1).Select(i => name + i)); }

	[Fact]
	public void G15_level_4_guard_countdown_starts_after_the_talk_and_DisableAutoInc_stops_it()
	{
		Level((cam, all) =>
		{
			cam.GetComponent<Scene3Camera>().names = new[] { "Room", "SecurityConversation", "CorridorFronVIew", "ControlView", "MonitorZoom" };
			Scene4_All s4 = all.AddComponent<Scene4_All>();
			// Space-separated groups of the form parent:children. A parent is reused if it exists
			// or created under AllGameObject, and an empty child list, as in "CupBoardGo:", makes
			// only the parent.
			string groups = "SecurityConversation:SecurityConversationCanvas,Man,SecurityGuard SecurityConversationCanvas:ConversationText Corridor:SecurityGuardCaught"
				+ " CircuitZoomOuter:BlueWire1,RedWire1,YellowWire1,GreenWire1,CircuitWire,CircutCover," + N("Screw", 0, 3) + "," + N("ScrewOut", 0, 3) + " CircuitWire:" + N("TapeOnWire", 0, 3)
				+ " MonitorZoom:MonitorCode," + N("TVPic", 1, 12) + "," + N("Code", 1, 6) + " Cupboard:ControlRoomCupboardPuzzle," + N("Knob", 1, 6) + " CupBoardGo: ControlRoomDoorOpen:"
				+ " ComputerFront:ControlComputerIcons,ComputerScreenLines,ControlComputerCCTVIcon ControlRoom:CaughtSecurityGuard AutoIncrementCounter:AutoIncrementCanvas"
				+ " AutoIncrementCanvas:AutoIncrementText CaughtAnimation:CaughtGO,RedBg,CaughtCanvas,ReplayBtn,ReplayLevelText CaughtGO:Text CorridorFronVIew: ControlView:";
			foreach (string[] g in groups.Split(' ').Select(g => g.Split(':')))
			{
				GameObject parent = Play.Find(g[0]) ?? Play.Obj(g[0], all, 0, 0);
				foreach (string n in g[1].Split(',').Where(n => n != ""))
					Play.Obj(n, parent, 0, 0, n.Contains("Text") || n.StartsWith("Code") ? typeof(Text) : typeof(SpriteRenderer));
			}
			Play.Button("StripForText", Play.Find("SecurityConversation"), 0, -2.5f, all, "Scene4_All");
			Play.Spot<NetxSubLevel>("GuardSpot", Play.Find("Room"), 1, -1, s => s.NextSubLevelName = "SecurityConversation");
			Play.Spot<NetxSubLevel>("EnterControl", Play.Find("CorridorFronVIew"), 1, -1, s => s.NextSubLevelName = "ControlView");
			// DisableAutoInc in ControlView is what stops the guard countdown once that room is
			// entered.
			Play.Obj("Guarded", Play.Find("ControlView"), 0, 0, typeof(DisableAutoInc));
		}, 0, "Scene_04", 4);
		// Three taps on the strip, 1.5 seconds apart, take the guard's talk to its end and switch
		// to the corridor, where the countdown starts at 5:00.
		Play.Click("GuardSpot", 5);
		Assert.Equal(GameController.controller.LanguageColumn[4], Play.Text("ConversationText"));
		for (int i = 0; i < 3; i++) Play.Click("StripForText", 1.5f);
		Assert.True(Play.Shown("CorridorFronVIew") && Play.Shown("AutoIncrementCounter"));
		Assert.Equal("Security guard will come in 5:00 seconds", Play.Text("AutoIncrementText"));
		Play.Wait(2);
		// Two seconds later it reads 4:58, one second per second.
		Assert.Equal("Security guard will come in 4:58 seconds", Play.Text("AutoIncrementText"));
		Play.Click("EnterControl", 2);
		Assert.False(Play.Shown("AutoIncrementCounter"));
		// Once stopped, the text stays the same for 3 seconds and the caught animation never
		// starts.
		string stopped = Play.Text("AutoIncrementText");
		Play.Wait(3);
		Assert.Equal(stopped, Play.Text("AutoIncrementText"));
		Assert.False(Play.Shown("CaughtAnimation"));
		Play.NoErrors();
	}
}
