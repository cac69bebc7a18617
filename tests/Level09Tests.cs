/*
 * Drives level 9 end to end. Build lays out Scene_09 and hands S9Camera its locks, lights and
 * doors. Card and Kit are the reusable steps, and Reading turns a needle's rotation into the
 * number the cylinder lock expects. The last test runs card, kit and door in that order, because
 * the door code ends with the temperature shown inside the kit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Level 9 (Scene_09): Scene3Camera registers the views, S9Camera holds the codes and the final door,
/// which opens once the card reader's and the keypad's lights are both on.</summary>
public class Level09Tests
{
	static void Build()
	{
		Play.Level("Scene_09", 9, (cam, all) =>
		{
			// Assumed: the plastic card leads to "Soap dispenser", the soapy card to "Door".
			Play.Register(cam, new[] { "Room", "SoapZoom", "CylinderZoom", "MedicalKit", "DoorZoom" },
				new[] { "InventoryCardPlastic", "InventoryCard" }, new[] { "Card", "Access Card" }, 1, 2);
			GameObject room = Play.Sprite("Room", all);
			Play.Spot<AddingInventary>("PlasticCard", room, -3.3f, 2).InventaryObj = "InventoryCardPlastic";
			string[] zooms = { "SoapZoom", "CylinderZoom", "MedicalKit", "DoorZoom" };
			for (int i = 0; i < zooms.Length; i++) Play.Go(zooms[i] + "Btn", room, -3 + 1.5f * i, 0, zooms[i]);
			// S9Camera, passed in with Scene3Camera, is fetched from the camera here. It receives
			// the cylinder lock, the thermometer text, both lights and both doors.
			S9Camera s9 = cam.GetComponent<S9Camera>();

			GameObject soap = Play.Zoom("SoapZoom", all);
			ShowSubLevelOnInventartCond dispenser = Play.Spot<ShowSubLevelOnInventartCond>("Dispenser", soap, 0, 1);
			// The soapy card takes the plastic one out of the inventory itself.
			dispenser.InventaryCondition = "InventoryCardPlastic"; dispenser.removeInventary = false; dispenser.DestroyBoxCollider = true;
			// The dispenser shows the soapy card, and clicking it leaves InventoryCard in the
			// inventory.
			dispenser.ShowGameObject = Play.Spot<S9PlasticCard>("SoapyCard", soap, 0, -1).gameObject;

			GameObject cyl = Play.Zoom("CylinderZoom", all);
			foreach (string n in new[] { "Blue", "Other" })
			{
				S9CylinderCode c = Play.Spot<S9CylinderCode>(n + "Cylinder", cyl, n == "Blue" ? -2.5f : 2.5f, 0.5f);
				// The blue cylinder sits at x -2.5 and the other at 2.5, each with a needle child
				// that Reading measures.
				c.blueCyl = n == "Blue";
				c.Needle = Play.Sprite(n + "Needle", c.gameObject, 0, 1);
			}
			// The cylinder keypad reveals CylinderLockOpen.
			s9.CylinderCodeLock = Play.Keypad(Play.Spot("CylinderLock", cyl, 0, 1.5f), Play.Sprite("CylinderLockOpen", cyl)).gameObject;

			MedicalBox kit = Play.Zoom("MedicalKit", all).AddComponent<MedicalBox>();
			foreach (string n in new[] { "ObjectOnBox", "Stethoscope" })
			{
				CallingParentClass call = Play.Button(n, kit.gameObject, n[0] == 'O' ? -1 : 1, -1, kit.gameObject, "MedicalBox").GetComponent<CallingParentClass>();
				// Both objects on the lid call back into MedicalBox on drag and release. Kit drags
				// them out to x -6 and x 6.
				call.MouseDragMethod = "ObjectDrag"; call.MouseReleaseMethod = "ObjectRelease";
			}
			HideShowInsideSubLevel lid = Play.Spot<HideShowInsideSubLevel>("BoxClose", kit.gameObject, 0, 1);
			// The closed lid hides itself and shows BoxOpen, but the kit test shows that clearing
			// only one object leaves it shut.
			lid.HideGo = lid.gameObject;
			lid.ShowGo = Play.Sprite("BoxOpen", kit.gameObject, 0, 1, typeof(MedicalBoxOpen));
			s9.ThermodMeterText = Play.Obj("ThermometerText", lid.ShowGo, 0, 0, typeof(Text));

			GameObject door = Play.Zoom("DoorZoom", all);
			s9.PrevDoorOpen = Play.Sprite("PrevDoor", door);
			ShowSubLevelOnInventartCond reader = Play.Spot<ShowSubLevelOnInventartCond>("CardReader", door, -2.5f, 1);
			reader.InventaryCondition = "InventoryCard";
			// The lights are off in the scene: S9Camera opens the door as soon as both are.
			reader.ShowGameObject = s9.GreenLight = Play.Off(Play.Sprite("GreenLight", door, -2.5f, 2));
			s9.CodeGreenLight = Play.Off(Play.Sprite("CodeGreenLight", door, 0, 2.5f));
			// The door keypad lights CodeGreenLight. Once the reader's GreenLight is also on, the
			// last test sees FinalDoor shown and PrevDoor hidden.
			s9.DoorOpenNext = Play.Keypad(Play.Spot("DoorPad", door, 0, 1.5f), s9.CodeGreenLight, "DoorOpen").gameObject;
			s9.FinalDoorOpen = Play.Spot<NextLevel>("FinalDoor", door, 2.5f, 1).gameObject;
		}, typeof(Scene3Camera), typeof(S9Camera));
	}

	/// <summary>
	/// Builds, takes the plastic card, uses it on the dispenser and picks the soapy card.
	/// </summary>
	static void Card() { Build(); Play.Click("PlasticCard"); Play.Click("SoapZoomBtn"); Play.Use("InventoryCardPlastic", "Dispenser"); Play.Click("SoapyCard"); }

	static void Kit()
	{
		Play.Click("MedicalKitBtn");
		Engine.Drag(Play.Find("ObjectOnBox"), new Vector3(-6, -1, 0));
		Engine.Drag(Play.Find("Stethoscope"), new Vector3(6, -1, 0));
		Play.Click("BoxClose");
	}

	/// <summary>The two-digit value a needle points at.</summary>
	static string Reading(string needle)
	{
		float z = Play.Find(needle).transform.localEulerAngles.z;
		// The angle is first moved into (-180, 180], so 350 becomes -10. The reading is then 15 -
		// z/8.75, rounded: z 0 gives 15, z 43.75 gives 10 and z -87.5 gives 25.
		return "" + Mathf.RoundToInt(15 - (z > 180 ? z - 360 : z) / 8.75f);
	}

	[Fact]
	public void L9_plastic_card_from_the_waste_comes_soapy_out_of_the_dispenser()
	{
		Card();
		Assert.Equal(new[] { "InventoryCard" }, Play.IC.DisplayInventary);
		Assert.False(Play.Shown("SoapyCard"));
		Assert.True(Play.Shown("Room"));
		Assert.Equal(2, Play.Hint);
		Play.NoErrors();
	}

	[Fact]
	public void L9_cylinder_needles_show_the_readings_that_open_the_cylinder_lock()
	{
		Build();
		Play.Click("CylinderZoomBtn");
		Play.Click("BlueCylinder", 0.1f);
		Play.Click("OtherCylinder", 8);
		string code = Reading("BlueNeedle") + Reading("OtherNeedle");
		Play.Click("CylinderLock");
		Play.Press(code);
		Assert.True(Play.Shown("CylinderLockOpen"));
		Play.NoErrors();
	}

	[Fact]
	public void L9_medical_kit_opens_once_its_lid_is_cleared_and_shows_the_temperature()
	{
		Build();
		Play.Click("MedicalKitBtn");
		Engine.Drag(Play.Find("ObjectOnBox"), new Vector3(-6, -1, 0));
		Play.Click("BoxClose");
		// Clearing only one object leaves the lid shut.
		Assert.False(Play.Shown("BoxOpen"));
		Engine.Drag(Play.Find("Stethoscope"), new Vector3(6, -1, 0));
		Play.Click("BoxClose");
		Assert.True(Play.Shown("BoxOpen"));
		Assert.Equal(7, Play.Hint);
		// The thermometer shows three digits, each from 0 to 3.
		Assert.Matches("^[0-3]{3}$", Play.Text("ThermometerText"));
		Play.NoErrors();
	}

	[Fact]
	public void L9_card_light_and_door_code_with_the_temperature_open_the_way_to_level_10()
	{
		Card();
		Kit();
		string temperature = Play.Text("ThermometerText");
		Play.Click("Back");
		Play.Click("DoorZoomBtn");
		Play.Use("InventoryCard", "CardReader");
		Assert.True(Play.Shown("GreenLight"));
		Assert.False(Play.Shown("FinalDoor"));
		Play.Click("DoorPad");
		// 4, 6 and 7 are fixed in the code (the door's own print); the temperature ends it.
		Play.Press("467" + temperature, "DoorOpen");
		Assert.True(Play.Shown("CodeGreenLight"));
		Assert.True(Play.Shown("FinalDoor"));
		// With both lights on, the old door is hidden as the final door appears.
		Assert.False(Play.Shown("PrevDoor"));
		Play.Click("FinalDoor");
		Assert.Equal("Scene_10", Application.loadedLevelName);
		Play.NoErrors();
	}
}
