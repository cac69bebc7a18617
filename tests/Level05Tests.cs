/*
 * Builds the level 5 scene in code and replays level 5 as a chain: Intro, Pin, Door, Cloth and
 * Torch each call the one before. A test calls Scene() and then the deepest step it needs. The
 * builder wires the fields the level scripts read, such as Scene5_All's door, the pin's inventory
 * slot, the clothes' key and texts, and the code locker's operation door, so one puzzle's result
 * reaches the next. The operation door's code is drawn at run time, so the tests read it from
 * CodeOperationText rather than fixing it. C, Pick and Pad come from Level04Tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Play;
using static Level04Tests;

/// <summary>
/// Level 5 as HelpScript's hints order it: the nurse's talk, the paper pin bent open, the staff room lock
/// picked with it, the cloth locker (first key; the clothes give the second), the code locker and the torch
/// showing the operation door's code, the door keypad. Assumed where the scene is open: hint steps of the
/// items (open pin 1, keys 3 and 4, the others none), the torch lies in the cloth locker, the operation door
/// is the PadKeyLocker that Scene5_CodeLocker feeds, and its open door carries NextLevel.
/// </summary>
public class Level05Tests
{
	/// <summary>
	/// Register pairs these by position with the display names and hint steps -1, 1, 3, 4, -1. Both
	/// pin entries share the name " Paper Clip".
	/// </summary>
	static readonly string[] Items = { "Pin_Inventory", "PinOpen_Inventory", "LockerKey1_Inventory", "LockerKey2_Inventory", "Torch_Inventory" };

	static void Scene()
	{
		Play.Level("Scene_05", 5, (cam, all) =>
		{
			// Execution order: the code locker draws the door's code before Scene3Camera hides the dressing room.
			Engine.SetExecutionOrder(typeof(Scene5_CodeLocker), -19);
			Scene5_All s5 = all.AddComponent<Scene5_All>();
			GameObject hall = Obj("Hall", all);
			// The three hall colliders route clicks to Scene5_All. The nurse test expects all
			// three to be shown once her talk ends.
			Play.Button("FileRackCollider", hall, -3, 1, all, "Scene5_All");
			Play.Button("StaffDressingRoomDoorCollider", hall, -1, 1, all, "Scene5_All");
			Play.Button("OperationDoorCollider", hall, 1, 1, all, "Scene5_All");
			Sprite("WheelchairMan", hall, 3, -1);
			Play.Button("WheelchairEmpty", hall, 3, -1, all, "Scene5_All");
			Sprite("ManWithMask", hall, 3, -1);
			Sprite("NurseWalk", hall, -6, 0);
			GameObject talk = Obj("Converstaion", hall);
			Obj("ConversationText", talk, 0, -2, typeof(Text));
			Play.Button("StripForText", talk, 0, -2.5f, all, "Scene5_All");

			GameObject rack = Obj("FileRack", all);
			Pick("PaperPin", rack, 0, 0, Items[0]);
			Go("FileRackBack", rack, 3, 0, "Hall");
			GameObject pin = Obj("Pin", all);
			pin.transform.localPosition = new Vector3(0, 0, -1);
			// The pin's inventory slot is built by hand under InventaryBg and named Items[0], so
			// clicking Items[0] reaches Scene5_InventaryPin. PinGO keeps this slot in
			// InventaryPin.
			GameObject slot = Obj(Items[0], Play.Find("InventaryBg"), 0, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Scene5_InventaryPin));
			Scene5_PinGO pinGo = Spot<Scene5_PinGO>("PinGO", pin, 0, -1);
			pinGo.InventaryPin = slot;
			pinGo.SpriteArray = new List<Sprite> { null, null, null };
			Spot("PinPrev", pin, 3, 0, typeof(Scene5_Pin_Prev));

			GameObject door = Obj("StaffDressingRoomDoor", all, 0, 0, typeof(Scene5_StaffRoomDoor));
			s5.StaffDressingRoomDoor = door;
			Play.Button("StaffAcessRoomZoomClose", door, 0, 0, door, "Scene5_StaffRoomDoor");
			// The pin on the door reports drags to Scene5_StaffRoomDoor, and Door works it up and
			// down.
			C<CallingParentClass>(Play.Button("UPinOnDoor", door, 1.5f, -1, door, "Scene5_StaffRoomDoor")).MouseDragMethod = "ObjectDrag";
			// The open zoom carries Scene5_StaffDoorOpen. Clicking it is expected to show the
			// dressing room and set the camera's ParentSceneName to "StaffDressingRoom".
			Go("StaffAcessRoomZoomOpen", door, -1.5f, -1, "StaffDressingRoom", typeof(Scene5_StaffDoorOpen));
			Go("DoorBack", door, 3, 0, "Hall");

			GameObject room = Obj("StaffDressingRoom", all);
			Pick("LockerKey1", room, -3, -1.5f, Items[2]);
			GameObject clothOpen = Obj("ClothLockerOpen", room, -2, 0);
			Spot<Scene5_ClothLocker>("ClothLocker", room, -2, 0).ClothLockerOpen = clothOpen;
			Scene5_ClothLockerObj clothes = Spot<Scene5_ClothLockerObj>("ClothesObj", clothOpen, 0, 1);
			clothes.Key = Pick("LockerKey2", clothOpen, 0, -1, Items[3]);
			// The second key's collider starts disabled, so the key cannot be picked before the
			// clothes are clicked. The cloth test picks it only after Cloth.
			C<BoxCollider2D>(clothes.Key).enabled = false;
			Pick("Torch", clothOpen, 1, -1, Items[4]);
			clothes.ManGreenClothes = Sprite("ManGreenClothes", room);
			Obj("ManGreenClothesText", clothes.ManGreenClothes, 0, 0, typeof(Text));
			clothes.KeyText = Sprite("KeyText", room, 0, 2);
			Obj("Text", clothes.KeyText, 0, 0, typeof(Text));
			Scene5_CodeLocker code = Spot<Scene5_CodeLocker>("CodeLocker", room, 2, 0);
			code.CodeLockerOpen = Sprite("CodeLockerOpen", room, 2, 0);
			code.TorchLocker = Sprite("TorchLocker", room, 2, 0);
			code.CodeOperationText = Obj("CodeOperationText", code.TorchLocker, 0, 0, typeof(Text));
			// The code locker and the clothes share the same KeyText object.
			code.KeyText = clothes.KeyText;
			Go("DressingBack", room, 3.5f, -2, "Hall");

			GameObject operation = Spot("OperationDoor", all, 0, 0, typeof(PadKeyLocker));
			// The code locker gets the operation door so the code it draws reaches that door's
			// keypad.
			code.OperationDoor = operation;
			PadKeyLocker locker = C<PadKeyLocker>(operation);
			locker.NumberPanelGO = Sprite("NumberPanelGO", operation);
			Pad(locker.NumberPanelGO, typeof(PadKeyPin));
			// The keys are collected including inactive children, in child order "0" to "9", as
			// the locker's NumberPin.
			locker.NumberPin = locker.NumberPanelGO.GetComponentsInChildren<PadKeyPin>(true).Select(k => k.gameObject).ToArray();
			// The open theatre view carries NextLevel; clicking it loads Scene_06.
			locker.OpenGO = Spot("OperationTheatreOpen", operation, 0, 1.5f, typeof(NextLevel));
			Go("OperationBack", operation, 3, 0, "Hall");

			Register(cam, new[] { "Hall", "FileRack", "Pin", "StaffDressingRoomDoor", "StaffDressingRoom", "OperationDoor" },
				Items, new[] { " Paper Clip", " Paper Clip", "Key", "Key", "Torch" }, -1, 1, 3, 4, -1);
		}, typeof(Scene3Camera));
	}

	/// <summary>
	/// The first wait lets the nurse's first line appear. After the second strip click, the 6 s
	/// wait covers her leaving.
	/// </summary>
	static void Intro() { Play.Wait(4.5f); Play.Click("StripForText", 0.2f); Play.Click("StripForText", 6); }
	/// <summary>
	/// Selecting the pin from the inventory opens the Pin view. Three clicks bend it, and the 3 s
	/// wait lets the bent pin go back to the inventory.
	/// </summary>
	static void Pin() { Intro(); Play.Click("FileRackCollider", 0.2f); Play.Click("PaperPin"); Play.Click(Items[0], 0.2f); for (int i = 0; i < 3; i++) Play.Click("PinGO", 0.2f); Play.Wait(3); }
	static void Door()
	{
		Pin(); Play.Click("StaffDressingRoomDoorCollider", 0.2f); Play.Click(Items[1], 0.2f); Play.Click("StaffAcessRoomZoomClose", 0.2f);
		// Five rounds, each dragging the pin up to y -0.3 and down to y -1.4 at x 1.5, work the
		// staff door's lock.
		for (int i = 0; i < 5; i++) { Engine.Drag(Play.Find("UPinOnDoor"), new Vector3(1.5f, -0.3f, 0), 5); Engine.Drag(Play.Find("UPinOnDoor"), new Vector3(1.5f, -1.4f, 0), 5); }
	}
	/// <summary>
	/// The first key is used on the cloth locker, then the clothes are clicked with a 3.5 s wait
	/// after.
	/// </summary>
	static void Cloth() { Door(); Play.Click("StaffAcessRoomZoomOpen", 0.2f); Play.Click("LockerKey1"); Play.Click(Items[2], 0.2f); Play.Click("ClothLocker", 0.2f); Play.Click("ClothesObj", 3.5f); }
	/// <summary>
	/// Both items are picked from the open cloth locker. The second key is used on the code locker,
	/// and then the torch.
	/// </summary>
	static void Torch() { Cloth(); Play.Click("LockerKey2"); Play.Click("Torch"); Play.Click(Items[3], 0.2f); Play.Click("CodeLocker", 0.2f); Play.Click(Items[4], 0.2f); Play.Click("CodeLocker", 0.2f); }

	[Fact]
	public void L5_nurse_talk_ends_with_her_leaving_and_the_hall_open()
	{
		Scene();
		Play.Wait(4.5f);
		Assert.Equal(GameController.controller.LanguageColumn[8], Play.Text("ConversationText"));
		Play.Click("StripForText", 0.2f);
		Assert.Equal(GameController.controller.LanguageColumn[9], Play.Text("ConversationText"));
		Play.Click("StripForText", 6);
		Assert.False(Play.Shown("Converstaion"));
		Assert.True(Play.Shown("FileRackCollider") && Play.Shown("StaffDressingRoomDoorCollider") && Play.Shown("OperationDoorCollider"));
		Play.NoErrors();
	}

	[Fact]
	public void L5_paper_pin_opens_in_its_view_and_bends_in_three_clicks()
	{
		Scene();
		Intro();
		Play.Click("FileRackCollider", 0.2f);
		Play.Click("PaperPin");
		Play.Click(Items[0], 0.2f);
		Assert.True(Play.Shown("Pin"));
		Play.Click("PinPrev", 0.2f);
		Assert.True(Play.Shown("FileRack") && !Play.Shown("Pin"));
		Play.Click(Items[0], 0.2f);
		for (int i = 0; i < 3; i++) Play.Click("PinGO", 0.2f);
		// After three clicks the pin's sprite is expected to be named "Pin4".
		Assert.Equal("Pin4", C<SpriteRenderer>(Play.Find("PinGO")).sprite.name);
		Play.Wait(3);
		// Bending replaces the plain pin with the open pin, and the player is returned to the
		// hall.
		Assert.True(Has(Items[1]) && !Has(Items[0]));
		Assert.True(Play.Shown("Hall"));
		Assert.Equal(1, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L5_open_pin_worked_up_and_down_five_times_picks_the_staff_door()
	{
		Scene();
		Door();
		Assert.True(Play.Shown("StaffAcessRoomZoomOpen"));
		Assert.False(Has(Items[1]));
		Assert.Equal(2, Hint);
		Play.Click("StaffAcessRoomZoomOpen", 0.2f);
		Assert.True(Play.Shown("StaffDressingRoom"));
		Assert.Equal("StaffDressingRoom", Play.Get<GameClass>("Main Camera").ParentSceneName);
		Play.NoErrors();
	}

	[Fact]
	public void L5_first_key_opens_the_cloth_locker_and_the_clothes_free_the_second_key()
	{
		Scene();
		Cloth();
		Assert.True(Play.Shown("ClothLockerOpen"));
		Assert.False(Has(Items[2]));
		// Clicking the clothes shows entry 41 of the language column and hides the man in green
		// clothes.
		Assert.Equal(GameController.controller.LanguageColumn[41], Play.Text("ManGreenClothesText"));
		Assert.False(Play.Shown("ManGreenClothes"));
		Play.Click("LockerKey2");
		Assert.True(Has(Items[3]));
		Assert.Equal(4, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L5_second_key_opens_the_code_locker_and_the_torch_shows_the_code()
	{
		Scene();
		Torch();
		Assert.True(Play.Shown("CodeLockerOpen") && Play.Shown("TorchLocker"));
		Assert.False(Has(Items[3]) || Has(Items[4]));
		// The torch reveals a five-digit code, and both the second key and the torch are used up.
		Assert.Matches("^[0-9]{5}$", Play.Text("CodeOperationText"));
		Assert.Equal(6, Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L5_operation_door_keeps_shut_on_the_default_code_and_leads_back()
	{
		Scene();
		Intro();
		Play.Click("OperationDoorCollider", 0.2f);
		Play.Click("OperationDoor", 0.2f);
		Press("85416", wait: 0);
		// The door must open only if the drawn code happens to equal 85416, so the assertion holds
		// whatever code was drawn.
		Assert.Equal(Play.Text("CodeOperationText") == "85416", Play.Shown("OperationTheatreOpen"));
		Play.Click("OperationBack", 0.2f);
		Assert.True(Play.Shown("Hall"));
		Play.NoErrors();
	}

	[Fact]
	public void L5_operation_door_keypad_takes_the_torch_code_and_leaves()
	{
		Scene();
		Torch();
		// The code is read while the dressing room is still open, before DressingBack leaves it.
		string code = Play.Text("CodeOperationText");
		Play.Click("DressingBack", 0.2f);
		Play.Click("OperationDoorCollider", 0.2f);
		Play.Click("OperationDoor", 0.2f);
		Press(code, wait: 0);
		Assert.True(Play.Shown("OperationTheatreOpen"));
		Play.Click("OperationTheatreOpen");
		Assert.Equal("Scene_06", Application.loadedLevelName);
		Play.NoErrors();
	}
}
