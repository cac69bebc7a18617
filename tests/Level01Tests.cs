/*
 * Drives level 1 end to end. Build lays out the room, its zoom views and the inventory slots under
 * the camera and the AllGameObject root. A chain of step helpers (Battery, Remote, Batteries, Tv,
 * Locker) each calls the one before it and then clicks further, so every test starts from a fresh
 * Build and replays the puzzle up to the point it checks. The tests assert inventory contents,
 * which views are shown and the hint counter GameController reports after each step, and each ends
 * with Play.NoErrors. The digits Tv reads off the screen are typed straight into the locker
 * keypad, so the locker and door tests depend on that reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;
using static Play;

/// <summary>Level 1 (Scene_01), registered through MainCamera; steps in the order of the hint table.</summary>
public class Level01Tests
{
	static void Build()
	{
		Level("Scene_01", 1, (cam, all) =>
		{
			// Scene1Script pairs the slots' sprites too, so the inventory bar sits under AllGameObject.
			Play.Find("InventaryBg").transform.SetParent(all.transform);
			// The remote is left out of the slot names because its slot is built just below as its
			// own object carrying a NetxSubLevel; the found names still list FoundRemote first.
			Play.Items(new[] { "InventoryItem_Key", "Inventary_Battery", "Inventary_Battery1" }, new[] { "FoundRemote", "FoundKey", "FoundBattery", "FoundBattery1" });
			// The remote's slot opens its zoom and selects it (inventory-click mode).
			NetxSubLevel slot = Play.Obj("InventoryItem_Remote", Play.Find("InventaryBg"), 0, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(NetxSubLevel)).GetComponent<NetxSubLevel>();
			slot.NextSubLevelName = "RemoteZoom";
			slot.InvenataryClick = true;
			MainCamera mc = cam.GetComponent<MainCamera>();
			// This array and InventaryFoundGameObj are read index for index: entry 2 pairs
			// "Battery" with FoundBattery, which is the text the first test expects after the
			// clock's battery is taken.
			mc.InventaryFoundName = new[] { "Remote", "Key", "Battery", "Battery" };
			mc.InventaryFoundGameObj = new[] { "FoundRemote", "FoundKey", "FoundBattery", "FoundBattery1" };
			// Assumed from the hint table: remote and batteries lead to "Set up Remote", the key to "Open the door".
			cam.GetComponent<InventaryClass>().HintIndex = new List<int> { 1, 4, 1, 1 };
			all.AddComponent<Scene1Script>();

			GameObject room = Sprite("Room", all, 0, 0);
			Sprite("Bg", room, 0, 0);
			Go("ClockBtn", room, -2, 2, "ClockArea");
			Go("DrawerBtn", room, -2, -1, "Drawyer");
			Go("LockerBtn", room, 0, 2, "LockerArea");
			Go("TvBtn", room, 0, -1, "TVArea");
			Go("DoorBtn", room, 2, 0, "DoorOpen");
			Sprite("RemoteInScene", room, -2, -2);

			GameObject drawer = Sprite("Drawyer", all, 0, 0);
			Sprite("DrawyerOpen", drawer, 0, 0);
			Spot<Remote>("Remote", drawer, 0, 0);
			// The pickup's InventaryObj names the slot it fills, Inventary_Battery1, the second
			// battery slot; Remote() clicks it right after the remote.
			Spot<AddingInventary>("1InventoryItem_Battery1", drawer, 1.5f, 0).InventaryObj = "Inventary_Battery1";
			Spot<CloseBtn>("DrawerBack", drawer, 3.5f, -2.5f);

			GameObject clock = Sprite("ClockArea", all, 0, 0);
			Scene1_Clock hand = Sprite("ClockHand", clock, 0, 0, typeof(Scene1_Clock)).GetComponent<Scene1_Clock>();
			Go("ClockTurn", clock, 2, 0, "ClockTurnArea");
			Spot<CloseBtn>("ClockClose", clock, 3.5f, -2.5f);
			GameObject back = Sprite("ClockTurnArea", all, 0, 0);
			// The hand is given the clock back's object from the separate ClockTurnArea view; the
			// first test checks that the hand turns while the clock is open and stops once the
			// back has been clicked.
			hand.Scene1Back = Spot<Scene1_BackClock>("ClockBack", back, 0, 0).gameObject;
			// DifferentOpen sends this close button back to the clock face rather than the room,
			// which is why the first test sees ClockHand again after ClockBackClose.
			Spot<CloseBtn>("ClockBackClose", back, 3.5f, -2.5f).DifferentOpen = "ClockArea";

			GameObject lockerArea = Sprite("LockerArea", all, 0, 0);
			mc.LockerPinGo = Play.Spot("Locker", lockerArea, 0, 1);
			Keypad(mc.LockerPinGo, Sprite("LockerOpen", lockerArea, 0, 1));
			// The key sits under LockerOpen, the view the keypad reveals, so it appears only with
			// the opened locker.
			Spot<AddingInventary>("LockerKey", Play.Find("LockerOpen"), 0, 0).InventaryObj = "InventoryItem_Key";
			Spot<CloseBtn>("LockerClose", lockerArea, 3.5f, -2.5f);

			GameObject tvArea = Sprite("TVArea", all, 0, 0);
			GameObject tv = Spot<TvZoom>("Tv", tvArea, 0, 1).gameObject;
			Sprite("TVCodeBg", tv, 0, 0);
			Sprite("TvCode", tv, 0, 0);
			Spot<CloseBtn>("TvClose", tvArea, 3.5f, -2.5f);

			// Zoom builds the remote's zoom view with its close button and returns it as the
			// parent for RemoteTurn, which leads on to RemoteZoomBack.
			Go("RemoteTurn", Zoom("RemoteZoom", all, "RemoteClose"), 2, -2, "RemoteZoomBack");
			GameObject remoteBack = Spot<RemoteZoomBack>("RemoteZoomBack", all, 0, 0).gameObject;
			Spot<CloseBtn>("RemoteBackClose", remoteBack, 3.5f, -2.5f).DifferentOpen = "RemoteZoom";
			Sprite("BatteryRemoteOne", remoteBack, 0, 0);
			Sprite("BatteryRemoteTwo", remoteBack, 0, 0);

			RoomOpen door = Spot<RoomOpen>("DoorOpen", all, 0, 0);
			// KeyGo is the key sprite the door shows once the key is used on it; the last test
			// checks it is shown.
			door.KeyGo = Sprite("Key", door.gameObject, 0, 0);
			Spot<CloseBtn>("DoorClose", door.gameObject, 3.5f, -2.5f);
			// CurrentLevel 1 is what the last test sees reported as the completed "Level1" after
			// Scene_02 loads.
			Spot<NextLevel>("DoorNextLevel", all, 0, 0).CurrentLevel = 1;
		}, typeof(MainCamera));
	}

	static void Battery() { Build(); Play.Click("ClockBtn"); Play.Click("ClockTurn"); Play.Click("ClockBack"); }

	/// <summary>
	/// The two clock views are closed first so the drawer button in the room can be clicked; the
	/// resulting inventory order is checked in the second test.
	/// </summary>
	static void Remote() { Battery(); Play.Click("ClockBackClose"); Play.Click("ClockClose"); Play.Click("DrawerBtn"); Play.Click("Remote"); Play.Click("1InventoryItem_Battery1"); }

	/// <summary>One battery in, out by the back buttons, and in again by the remote's slot for the other.</summary>
	static void Batteries()
	{
		Remote();
		Play.Click("DrawerBack");
		// Both passes open the remote's zoom through its slot, turn it, select one battery and
		// click the back to fit it. In between, RemoteBackClose reopens RemoteZoom through
		// DifferentOpen and RemoteClose leaves it. Afterwards only the remote is left in the
		// inventory.
		foreach (string n in new[] { "InventoryItem_Remote", "RemoteTurn", "Inventary_Battery", "RemoteZoomBack", "RemoteBackClose", "RemoteClose",
			"InventoryItem_Remote", "RemoteTurn", "Inventary_Battery1", "RemoteZoomBack" }) Play.Click(n);
	}

	/// <summary>Switches the TV on with the remote and reads the digits it shows, one a second.</summary>
	static string Tv()
	{
		Batteries();
		Play.Click("TvBtn");
		Play.Click("InventoryItem_Remote", 0.1f);
		// The TV is clicked through Engine.Click on the object itself, with the remote already
		// selected from its slot.
		Engine.Click(Play.Find("Tv"));
		string code = "", last = null;
		// Over 150 frames a digit is added each time the sprite's name changes. The digit is the
		// name parsed as a number mod 10, so a sprite named "17" adds '7'. Frames with no sprite
		// are skipped, and a sprite held over several frames counts once.
		for (int f = 0; f < 150; f++)
		{
			Sprite s = Play.Get<SpriteRenderer>("TvCode").sprite;
			if (s != null && s.name != last) code += int.Parse(last = s.name) % 10;
			Engine.Step();
		}
		return code;
	}

	static void Locker()
	{
		string code = Tv();
		Play.Click("TvClose");
		Play.Click("LockerBtn");
		// The locker spot is clicked first so that Press types the TV digits into its keypad.
		Play.Click("Locker"); Press(code);
	}

	[Fact]
	public void L1_back_of_the_clock_gives_a_battery_and_the_clock_stops()
	{
		Build();
		Play.Click("ClockBtn");
		float before = Play.Find("ClockHand").transform.eulerAngles.z;
		Play.Wait(2);
		// While the clock view is open, the hand's angle changes within two seconds.
		Assert.NotEqual(before, Play.Find("ClockHand").transform.eulerAngles.z);
		Play.Click("ClockTurn");
		Play.Click("ClockBack");
		Assert.Contains("Inventary_Battery", IC.DisplayInventary);
		Assert.True(Play.Shown("Inventary_Battery"));
		Assert.Equal("Battery", Play.Text("InventaryFoundText"));
		Assert.False(Play.Shown("ClockBack"));
		Play.Click("ClockBackClose");
		Assert.True(Play.Shown("ClockHand"));
		float stopped = Play.Find("ClockHand").transform.eulerAngles.z;
		Play.Wait(3);
		// After the back has been clicked, the angle stays the same for three seconds.
		Assert.Equal(stopped, Play.Find("ClockHand").transform.eulerAngles.z);
		Play.NoErrors();
	}

	[Fact]
	public void L1_remote_and_second_battery_from_the_drawer()
	{
		Remote();
		Assert.Equal(new[] { "Inventary_Battery", "InventoryItem_Remote", "Inventary_Battery1" }, IC.DisplayInventary);
		Assert.Null(Play.Find("Remote"));
		Assert.Null(Play.Find("RemoteInScene"));
		Assert.True(Play.Shown("Drawyer"));
		Assert.Equal(1, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L1_both_batteries_go_into_the_remote()
	{
		Batteries();
		Assert.Equal("RemoteBack_Battery1", Play.Get<SpriteRenderer>("BatteryRemoteOne").sprite.name);
		Assert.Equal("RemoteBack_Battery2", Play.Get<SpriteRenderer>("BatteryRemoteTwo").sprite.name);
		Assert.Equal(new[] { "InventoryItem_Remote" }, IC.DisplayInventary);
		Assert.True(Play.Shown("Room"));
		Assert.Equal(2, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L1_tv_shows_the_locker_code()
	{
		string code = Tv();
		// The digits read off the TV must match the camera's LockerPinCode joined in order, and
		// the screen is blank once the code has run out.
		Assert.Equal(string.Join("", Camera.main.GetComponent<MainCamera>().LockerPinCode), code);
		Assert.Equal(4, code.Distinct().Count());
		Assert.Null(Play.Get<SpriteRenderer>("TvCode").sprite);
		Assert.Equal(3, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L1_locker_keypad_opens_with_the_tv_code_and_gives_the_key()
	{
		Locker();
		Assert.True(Play.Shown("LockerOpen"));
		Assert.False(Play.Shown("LockerPanel"));
		Play.Click("LockerKey");
		Assert.Contains("InventoryItem_Key", IC.DisplayInventary);
		Assert.Equal(4, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L1_key_in_the_door_opens_it_and_leads_to_level_2()
	{
		Locker();
		Play.Click("LockerKey");
		Play.Click("LockerClose");
		Play.Click("DoorBtn");
		// The door view is opened and closed once before the key is used, and the key is still
		// expected to work after the door view is reopened.
		Play.Click("DoorClose");
		Play.Click("DoorBtn");
		Play.Click("InventoryItem_Key");
		// The first click on the door with the key selected shows the key in the lock and takes it
		// from the inventory; only the second click reveals DoorNextLevel.
		Play.Click("DoorOpen");
		Assert.True(Play.Shown("Key"));
		Assert.DoesNotContain("InventoryItem_Key", IC.DisplayInventary);
		Play.Click("DoorOpen");
		Assert.True(Play.Shown("DoorNextLevel"));
		Play.Click("DoorNextLevel");
		Assert.Equal("Scene_02", Application.loadedLevelName);
		Assert.Equal("Level1", GameController.controller.getcompletedLevel());
		Assert.Equal("Level2", Play.Text("LevelText"));
		Play.NoErrors();
	}
}
