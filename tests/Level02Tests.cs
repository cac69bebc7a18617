/*
 * Drives level 2 end to end in the same pattern as level 1. Build lays out the hall, pendulum,
 * storeroom, staff room, key-fall view and exit, and the step helpers Swings, Storeroom, Box,
 * Glass, Mat, Rod and TakeKey each replay the one before. The pendulum's digits are read by
 * watching ball positions frame by frame and are typed into the storeroom keypad. Rod takes a flag
 * so one test can push the key down before the mat is laid. The exit-door test starts from a plain
 * Build and checks the caught sequence and the replay.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using EscapeGame;
using static Play;

/// <summary>Level 2 (Scene_02), registered through Scene2Camera; steps in the order of the hint table.</summary>
public class Level02Tests
{
	static void Build()
	{
		Level("Scene_02", 2, (cam, all) =>
		{
			// Script execution order: Scene2_Key_Click.Start finds the key-fall view's objects by
			// GameObject.Find, so the level's scripts start after GameClass, before Scene2Camera hides
			// the sub-scenes; the pendulum, active at load too, starts with them.
			Engine.SetExecutionOrder(typeof(Scene2_Key_Click), -19);
			Engine.SetExecutionOrder(typeof(Scene2_Pendulum), -19);
			string[] slots = { "2Inventory_Cutter", "InventoryItem_Hammer", "InventoryItem_Rod", "InventoryItem_StaffroomKey", "InventoryItem_Mat" };
			// Each found-object name is the slot name with "Found" in front, for example
			// "FoundInventoryItem_Hammer", in the same order as the slots and the display names.
			string[] found = slots.Select(n => "Found" + n).ToArray();
			Play.Items(slots, found);
			Scene2Camera sc = cam.GetComponent<Scene2Camera>();
			sc.InventaryFoundName = new[] { "Cutter Knife ", "Hammer", "MetalRod", "Key", "DoorMat" };
			sc.InventaryFoundGameObj = found;
			// Assumed from the hint table: cutter -> "Open the Box", hammer and rod -> "Break the Glass", key -> "Open the Door".
			cam.GetComponent<InventaryClass>().HintIndex = new List<int> { 2, 3, 3, 6, -1 };
			all.AddComponent<Scene2Script>();

			GameObject hall = Sprite("Hall", all, 0, 0);
			Go("PendulumBtn", hall, -3, 2, "Pendulum");
			Go("StoreroomBtn", hall, -1, 2, "StoreroomDoorGo");
			Scene2_Exit_Window window = Spot<Scene2_Exit_Window>("ExitWindow", hall, 1, 2);
			Go("StaffBtn", hall, 3, -1, "StaffRoom");
			Spot<AddingInventary>("MatPickup", hall, -2, -2).InventaryObj = "InventoryItem_Mat";

			GameObject pendulum = Sprite("Pendulum", all, 0, 0, typeof(Scene2_Pendulum));
			// These are the rest x positions of the four pendulum balls; Swing keeps its own copy
			// of the last three.
			float[] rest = { 0.45f, -0.17f, -1.1f, -2f };
			for (int i = 1; i <= 4; i++)
			{
				// Only the first ball can be dragged, and its release is wired to
				// Scene2_Pendulum's ObjectRelease; the other three are plain sprites that the
				// swing knocks out.
				if (i == 1) Drag("PendulumBall1", pendulum, rest[0], 0, pendulum, "Scene2_Pendulum", "ObjectRelease"); else Sprite("PendulumBall" + i, pendulum, rest[i - 1], 0);
				// Each ball gets a LineRenderer object at its rest x, two units higher.
				Play.Obj("PendulumClick" + i, pendulum, rest[i - 1], 2, typeof(LineRenderer));
			}
			Spot<CloseBtn>("PendulumClose", pendulum, 3.5f, -2.5f);

			GameObject storeDoor = Play.Spot("StoreroomDoorGo", all, 0, 1);
			// The storeroom door spot acts as the keypad, and StoreroomOpen, a child of the door,
			// is what the keypad reveals; the way into the storeroom sits under that open view.
			Keypad(storeDoor, Sprite("StoreroomOpen", storeDoor, 0, 0));
			Go("StoreroomIn", Play.Find("StoreroomOpen"), 0, 0, "StoreRoom");
			Spot<CloseBtn>("StoreroomDoorClose", storeDoor, 3.5f, -3.5f);

			GameObject store = Sprite("StoreRoom", all, 0, 0, typeof(Sceen2_StoreRoom));
			GameObject room = Sprite("StoreRoomAll", store, 0, 0);
			// The two box piles and the box's zoom collider are all placed at x 3 and dragged
			// through Sceen2_StoreRoom; Box moves BoxPile2, then BoxPile1, then the collider.
			foreach (string n in new[] { "BoxPile1", "BoxPile2", "BoxZoomCollider" }) Drag(n, room, 3, 0, store, "Sceen2_StoreRoom");
			Spot<AddingInventary>("Cutter", room, -3, 0).InventaryObj = "2Inventory_Cutter";
			Sprite("BoxOpenScene", room, 3, 0);
			Spot<CloseBtn>("StoreClose", room, 3.5f, -2.5f);
			GameObject zoom = Sprite("BoxZoom", store, 0, 0);
			// The box opens only with the cutter selected. It then shows CutterCut, a draggable
			// object with a LineRenderer that Box drags along to cut the box.
			ShowSubLevelOnInventartCond box = Spot<ShowSubLevelOnInventartCond>("BoxZoomBox", zoom, 0, 0);
			box.InventaryCondition = "2Inventory_Cutter";
			box.ShowGameObject = Drag("CutterCut", zoom, -1, -1, store, "Sceen2_StoreRoom");
			box.ShowGameObject.AddComponent<LineRenderer>();
			GameObject boxOpen = Sprite("BoxOpen", zoom, 0, 0);
			Spot<AddingInventary>("Hammer", boxOpen, -1, 1).InventaryObj = "InventoryItem_Hammer";
			Spot<AddingInventary>("Rod", boxOpen, 1, 1).InventaryObj = "InventoryItem_Rod";
			Play.Button("PrevScene", zoom, -3, -2.5f, store, "Sceen2_StoreRoom");

			GameObject staff = Sprite("StaffRoom", all, 0, 0);
			Scene2_StaffRoom door = Sprite("StaffDoor", staff, 0, 0, typeof(Scene2_StaffRoom)).GetComponent<Scene2_StaffRoom>();
			door.DoorClose = Sprite("DoorClose", door.gameObject, 0, 0);
			// The open door is itself a NextLevel, so clicking it after the key has been used
			// loads the next scene; the last key test expects DoorClose destroyed by then.
			door.DoorOpen = Spot<NextLevel>("DoorOpen", door.gameObject, 0, 0).gameObject;
			// The door-closed views with and without the key are swapped by the later steps:
			// breaking the glass shows DoorClose_WKey, and pushing the key down shows
			// DoorClose_WOKey.
			Sprite("DoorClose_WKey", staff, 0, 0);
			Sprite("DoorClose_WOKey", staff, 0, 0);
			Go("StaffroomDoorZoom", staff, -3, 1, "StaffRoomZoom");
			Spot<CloseBtn>("StaffClose", staff, -3, -2.5f);
			Scene2_Add_MAt mat = Spot<Scene2_Add_MAt>("StaffMat", staff, 2.5f, -1.5f);
			// The key that lands on the mat is a separate sprite carrying Scene2_Key_Fall, placed
			// at the mat's position.
			mat.KeyOnMat = Sprite("KeyOnMat", staff, 2.5f, -1.5f, typeof(Scene2_Key_Fall));

			GameObject staffZoom = Sprite("StaffRoomZoom", all, 0, 0);
			Spot<Scene2_Key_Click>("Key", staffZoom, 0, 1);
			// The glass covers the key at the same position, needs the hammer selected and is
			// given itself as DGO.
			Scene2_Staff_Door_Glass_Break glass = Spot<Scene2_Staff_Door_Glass_Break>("Glass", staffZoom, 0, 1);
			glass.inventarySelect = "InventoryItem_Hammer";
			glass.DGO = glass.gameObject;
			Spot<CloseBtn>("StaffZoomClose", staffZoom, -3, -2.5f).DifferentOpen = "StaffRoom";

			GameObject fall = Sprite("KeyFallingArea", all, 0, 0);
			// The key-fall view's parts are plain sprites; Scene2_Key_Click finds them by name, as
			// the comment at the top of Build explains.
			foreach (string n in new[] { "KeyFallPrevScene", "KeyFallMat", "KeyFallAnim", "KeyInsideMat" }) Sprite(n, fall, 0, 2);
			Play.Obj("Text", Sprite("KeyFallText", fall, 0, 0), 0, 0, typeof(Text));

			GameObject exit = Sprite("Exit", all, 0, 0);
			GameObject exitDoor = Spot<Scene2_Exit_Door_Click>("ExitDoorArea", exit, 0, 0).gameObject;
			// The exit window holds the security sprite placed inside the exit door area.
			window.ExitSecurity = Sprite("ExitSecurity1", exitDoor, 2, 0);
			Sprite("ExitDoor", exitDoor, 0, 0);
			Spot<CloseBtn>("PrevScene", exitDoor, -3, -2.5f);
			Play.Obj("ExitDoorText", Sprite("TextPanel1280", exitDoor, 0, 2), 0, 0, typeof(Text));
			// The caught view holds its own Text, the replay text and a ReplayBtn, which the exit
			// test clicks to reload the scene.
			GameObject caught = Sprite("CaughtAnimation", exitDoor, 0, 0);
			Sprite("RedBg", caught, 0, 0);
			Play.Obj("Text", Sprite("CaughtGO", caught, 0, 0), 0, 0, typeof(Text));
			Play.Obj("ReplayLevelText", caught, 0, 0, typeof(Text));
			Sprite("ReplayBtn", caught, 0, -1, typeof(ReplayBtn));
		}, typeof(Scene2Camera));
	}

	/// <summary>Pulls the first ball and lets go, three times; each swing's digit is the number of
	/// balls that fly out together.</summary>
	static string Swings()
	{
		Build();
		Play.Click("PendulumBtn");
		string code = "";
		// Three swings give three digits, which must be a permutation of "123" and equal the
		// storeroom keypad's Change_Pin_No.
		for (int s = 0; s < 3; s++) code += Swing();
		return code;
	}

	static int Swing()
	{
		float[] rest = { -0.17f, -1.1f, -2f };
		// Ball 1 is pulled 1.5 units to the right, and releasing it starts the swing.
		Engine.Drag(Play.Find("PendulumBall1"), new Vector3(1.5f, 0, 0), 5);
		int most = 0;
		// Each frame, the balls among 2 to 4 that are more than 0.5 left of their rest x are
		// counted, and the largest count over 100 frames is the digit. If balls 3 and 4 fly out
		// together, the digit is 2. Once the code is used up, a fourth swing counts 0.
		for (int f = 0; f < 100; f++, Engine.Step())
			most = System.Math.Max(most, Enumerable.Range(0, 3).Count(i => rest[i] - Play.Find("PendulumBall" + (i + 2)).transform.position.x > 0.5f));
		return most;
	}

	static void Storeroom()
	{
		string code = Swings();
		Play.Click("PendulumClose");
		Play.Click("StoreroomBtn");
		Play.Click("StoreroomDoorGo"); Press(code);
	}

	static void Box()
	{
		Storeroom();
		Play.Click("StoreroomIn");
		Play.Click("Cutter");
		// The piles are dragged aside one at a time, with a pause after each, before the box's
		// collider is dragged over to open its zoom.
		Engine.Drag(Play.Find("BoxPile2"), new Vector3(1.5f, 0, 0), 5);
		Play.Wait(0.5f);
		Engine.Drag(Play.Find("BoxPile1"), new Vector3(1.5f, 0, 0), 5);
		Play.Wait(0.5f);
		Engine.Drag(Play.Find("BoxZoomCollider"), new Vector3(3, 0, 0), 2);
		// The cutter is selected, then the box is clicked to show CutterCut, and dragging the cut
		// opens the box to give the hammer and rod.
		Play.Click("2Inventory_Cutter", 0.1f);
		Play.Click("BoxZoomBox", 0.1f);
		Engine.Drag(Play.Find("CutterCut"), new Vector3(2, -1, 0), 5);
		Play.Click("Hammer");
		Play.Click("Rod");
	}

	static void Glass()
	{
		Box();
		// Going back from the box zoom and the storeroom returns to the hall, where the mat is
		// picked up before entering the staff room.
		Play.Click("PrevScene", 0.1f);
		Play.Click("StoreClose", 0.1f);
		Play.Click("MatPickup");
		Play.Click("StaffBtn", 0.1f);
		Play.Click("StaffroomDoorZoom", 0.1f);
		Play.Click("InventoryItem_Hammer", 0.1f);
		Play.Click("Glass");
	}

	static void Mat()
	{
		Glass();
		Play.Click("StaffZoomClose", 0.1f);
		Play.Click("InventoryItem_Mat", 0.1f);
		Play.Click("StaffMat");
	}

	static void Rod(bool mat = true)
	{
		// With the mat, Mat leaves the zoom to lay it and the zoom is reopened. Without it, Glass
		// has already left the player in the zoom.
		if (mat) { Mat(); Play.Click("StaffroomDoorZoom", 0.1f); }
		else Glass();
		Play.Click("InventoryItem_Rod", 0.1f);
		// Three clicks on the key with the rod selected push it down, and the two-second wait lets
		// the fall view run and return to the staff room.
		for (int i = 0; i < 3; i++) Play.Click("Key", 0.1f);
		Play.Wait(2);
	}

	static void TakeKey()
	{
		Rod();
		// The mat is clicked to lower the key before the key on it can be taken.
		Play.Click("StaffMat");
		Play.Click("KeyOnMat");
	}

	[Fact]
	public void L2_pendulum_swings_show_the_storeroom_code_three_times()
	{
		string code = Swings();
		Assert.Equal("123", string.Concat(code.OrderBy(c => c)));
		Assert.Equal(string.Join("", Play.Get<PadKeyLocker>("StoreroomDoorGo").Change_Pin_No), code);
		// A fourth swing after the code is used up knocks out no ball.
		Assert.Equal(0, Swing());
		Play.NoErrors();
	}

	[Fact]
	public void L2_storeroom_keypad_opens_with_the_swing_code()
	{
		Storeroom();
		Assert.True(Play.Shown("StoreroomOpen"));
		Play.Click("StoreroomIn");
		Assert.True(Play.Shown("StoreRoom"));
		Play.NoErrors();
	}

	[Fact]
	public void L2_box_piles_moved_and_box_cut_give_hammer_and_rod()
	{
		Box();
		Assert.True(Play.Shown("BoxOpen"));
		Assert.False(Play.Shown("CutterCut"));
		Assert.Equal(new[] { "InventoryItem_Hammer", "InventoryItem_Rod" }, IC.DisplayInventary);
		Assert.Equal(3, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L2_hammer_breaks_the_staff_door_glass()
	{
		Glass();
		// Breaking the glass removes its SpriteRenderer, and the camera's glassBroken flag is set.
		Assert.Null(Play.Get<SpriteRenderer>("Glass"));
		Assert.True(Camera.main.GetComponent<Scene2Camera>().glassBroken);
		Assert.DoesNotContain("InventoryItem_Hammer", IC.DisplayInventary);
		Assert.Equal(4, GameController.controller.getHintVr());
		Play.Click("StaffZoomClose", 0.1f);
		Assert.True(Play.Shown("DoorClose_WKey"));
		Play.NoErrors();
	}

	[Fact]
	public void L2_mat_laid_under_the_door()
	{
		Mat();
		Assert.Equal("Mat", Play.Get<SpriteRenderer>("StaffMat").sprite.name);
		Assert.DoesNotContain("InventoryItem_Mat", IC.DisplayInventary);
		Assert.Equal(5, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L2_rod_pushes_the_key_down_onto_the_mat()
	{
		Rod();
		Assert.Null(Play.Find("Key"));
		Assert.True(Camera.main.GetComponent<Scene2Camera>().keyTaken);
		Assert.True(Play.Shown("StaffRoom"));
		Assert.True(Play.Shown("DoorClose_WOKey") && !Play.Shown("DoorClose_WKey"));
		Assert.DoesNotContain("InventoryItem_Rod", IC.DisplayInventary);
		Assert.Equal("KeyFallMat", Play.Get<SpriteRenderer>("KeyFallMat").sprite.name);
		Play.NoErrors();
	}

	[Fact]
	public void L2_key_pushed_without_the_mat_falls_out_of_reach()
	{
		Rod(false);
		// Without the mat the key-fall view loses its mat, matEnabled stays false, and the key can
		// still be recovered once the mat is laid afterwards.
		Assert.Null(Play.Find("KeyFallMat"));
		Assert.False(Camera.main.GetComponent<Scene2Camera>().matEnabled);
		// The fall view leads back to the staff room, where the mat laid now lowers the key.
		Assert.True(Play.Shown("StaffRoom"));
		Play.Click("InventoryItem_Mat", 0.1f);
		Play.Click("StaffMat");
		Play.Click("KeyOnMat");
		Assert.Contains("InventoryItem_StaffroomKey", IC.DisplayInventary);
		Play.NoErrors();
	}

	[Fact]
	public void L2_key_taken_from_the_mat()
	{
		TakeKey();
		Assert.Contains("InventoryItem_StaffroomKey", IC.DisplayInventary);
		Assert.Null(Play.Find("KeyOnMat"));
		Assert.Equal(6, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L2_staff_door_opens_with_the_key_and_leads_to_level_3()
	{
		TakeKey();
		Play.Click("InventoryItem_StaffroomKey", 0.1f);
		Play.Click("StaffDoor");
		Assert.True(Play.Shown("DoorOpen"));
		Assert.Null(Play.Find("DoorClose"));
		Play.Click("DoorOpen");
		Assert.Equal("Scene_03", Application.loadedLevelName);
		Play.NoErrors();
	}

	[Fact]
	public void L2_exit_door_third_try_gets_the_player_caught()
	{
		Build();
		Play.Click("ExitWindow");
		Play.Click("ExitDoorArea");
		Assert.Equal(GameController.controller.LanguageColumn[1], Play.Text("ExitDoorText"));
		Play.Click("ExitDoorArea");
		// Only the third click on the door, followed by a five-second wait, brings up the caught
		// view with the text from LanguageColumn[46]; it also hides the settings button and
		// removes the door's collider.
		Play.Click("ExitDoorArea", 5);
		Assert.True(Play.Shown("CaughtGO"));
		Assert.Equal(GameController.controller.LanguageColumn[46] + " !", Play.Find("CaughtGO").transform.Search("Text").GetComponent<Text>().text);
		Assert.False(Play.Shown("SettingBtn"));
		Assert.Null(Play.Get<BoxCollider2D>("ExitDoorArea"));
		// Play.Click returns the name of the object it clicked, here the replay button, and the
		// replay reloads Scene_02 to the hall.
		Assert.Equal("ReplayBtn", Play.Click("ReplayBtn", 0.5f));
		Assert.Equal("Scene_02", Application.loadedLevelName);
		Assert.True(Play.Shown("Hall"));
		Play.NoErrors();
	}
}
