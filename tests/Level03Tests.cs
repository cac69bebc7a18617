/*
 * Drives level 3 end to end. Build names the scene's views and inventory for Scene3Camera and lays
 * out the room, six zoom views, the ball book, the medical kit's pins, the paper, the cupboard and
 * the ID-card door. Step helpers chain the puzzle in order: the cup, then the balls that open the
 * book, the magnifier that reads a five-digit code, the kit pins set to that code, the bottle that
 * reveals the paper code, the cupboard keypad, the mask and finally the door. Each test replays
 * the chain from a fresh Build up to the step it checks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Play;

/// <summary>Level 3 (Scene_03), registered through Scene3Camera's inspector names; steps in the order of the hint table.</summary>
public class Level03Tests
{
	/// <summary>
	/// The order matters: Book drags Balls[i] into the slot given at the same index of its slot
	/// table.
	/// </summary>
	static readonly string[] Balls = { "BlueBulbBig1", "PinkBulbBig1", "GreenBulbBig1", "GreenBulbBig", "PinkBulbBig", "BlueBulbBig" };

	static void Build()
	{
		Level("Scene_03", 3, (cam, all) =>
		{
			// Script execution order: the book and the paper find the medical kit and the cupboard by
			// GameObject.Find, so they start after GameClass (sprites) and before Scene3Camera hides
			// the sub-scenes.
			Engine.SetExecutionOrder(typeof(Scne3_Book), -19);
			Engine.SetExecutionOrder(typeof(Scene3_PaperClicked), -19);
			Scene3Camera sc = cam.GetComponent<Scene3Camera>();
			sc.parentSceneName = "Room";
			// The views are listed by name for Scene3Camera, with Room as the parent scene; each
			// of the other six is a zoom built below.
			sc.names = new[] { "Room", "CupZoom", "BookZoom", "MediKitZoom", "PaperZoom", "CupBoardZoom", "DoorZoom" };
			sc.InventaryNames = new[] { "3InventoryFlask", "Inventory_Magnifer", "BottleInventory", "InventoryIDCard" };
			sc.InventaryFoundName = new[] { "Thermo Flask", "Magnifying Glass", "Liquid Bottle", "ID Card" };
			// The found names are the inventory names with "Found" in front, giving four parallel
			// arrays that Play.Items also receives.
			sc.InventaryFoundGameObj = sc.InventaryNames.Select(n => "Found" + n).ToArray();
			Play.Items(sc.InventaryNames, sc.InventaryFoundGameObj);
			// Assumed from the hint table: magnifier -> "Get Code using solution", ID card -> "Open the Door".
			cam.GetComponent<InventaryClass>().HintIndex = new List<int> { -1, 3, -1, 5 };
			all.AddComponent<Scene3Script>();

			GameObject room = Sprite("Room", all, 0, 0);
			string[] zooms = { "Cup", "Book", "MediKit", "Paper", "CupBoard", "Door" };
			// The first four buttons run along the top row at x -3, -1, 1 and 3, and the last two
			// wrap to y -1. CupBoardBtn (i 4) lands at x -3, and DoorBtn at x -1.
			for (int i = 0; i < 6; i++) Go(zooms[i] + "Btn", room, -3 + 2 * (i % 4), i < 4 ? 2 : -1, zooms[i] + "Zoom");
			Spot<AddingInventary>("FlaskPickup", room, -1, -2.5f).InventaryObj = "3InventoryFlask";
			Spot<AddingInventary>("MagnifierPickup", room, 1, -2.5f).InventaryObj = "Inventory_Magnifer";
			GameObject[] zoom = zooms.Select(z => Sprite(z + "Zoom", all, 0, 0)).ToArray();
			// Each zoom gets a close button named after it plus "Back", for example "CupZoomBack",
			// which the steps click to return to the room.
			foreach (GameObject z in zoom) Spot<CloseBtn>(z.name + "Back", z, 3.5f, -2.5f);

			GameObject cup = Spot<Scene3_Cup>("Cup", zoom[0], 0, 0).gameObject;
			Sprite("MugFull", cup, 0, 0);
			Sprite("Flask", cup, 0, 1);

			GameObject book = Sprite("Book", zoom[1], 0, 0, typeof(Scne3_Book));
			Sprite("BookCloseZoom", book, 0, 0);
			for (int i = 0; i < 6; i++)
			{
				// The balls sit 0.55 apart along the top with 0.3 by 0.3 colliders, and releasing
				// each one goes through Scne3_Book's ObjectRelease.
				Drag(Balls[i], book, -2 + 0.55f * i, 2, book, "Scne3_Book", "ObjectRelease").GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
				// Each slot below a ball carries its index as a string in count, from "0" to "5".
				Sprite("BgCollider" + i, book, -2 + 0.55f * i, -0.5f, typeof(Scene3_BookCollider)).GetComponent<Scene3_BookCollider>().count = "" + i;
			}
			GameObject open = Play.Button("BookOpen", book, 0, 0, book, "Scne3_Book");
			// The open book starts hidden; the book test expects it shown once the balls are in
			// place.
			open.SetActive(false);
			GameObject[] half = { Sprite("BookCodeMagnify1", open, 0, 1), Sprite("BookCodeMagnify2", open, 0, 1) };
			// Code1 to Code3 go under the first magnified half and Code4 to Code5 under the
			// second, since i/4 is 0 for i 1 to 3 and 1 for i 4 and 5.
			for (int i = 1; i <= 5; i++) Play.Obj("Code" + i, half[i / 4], 0, 0, typeof(Text));
			Drag("Magnifier", open, -0.4f, -2, book, "Scne3_Book", "ObjectRelease");

			Scene3_Medikit kit = Sprite("MediKit", zoom[2], 0, 0, typeof(Scene3_Medikit)).GetComponent<Scene3_Medikit>();
			kit.NumberPanelGO = Sprite("MediKitPanel", kit.gameObject, 0, 0);
			// The five pins are 0.5 apart under the number panel, each with Change_Pin_Sprite and
			// a 0.4 by 0.4 collider; Medikit clicks pin i as many times as digit i.
			kit.NumberPin = Enumerable.Range(0, 5).Select(i => Play.Spot("KitPin" + i, kit.NumberPanelGO, -1 + 0.5f * i, -1.5f, typeof(Change_Pin_Sprite))).ToArray();
			foreach (GameObject pin in kit.NumberPin) pin.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
			changeSprite lid = Spot<changeSprite>("MediKitClose", kit.gameObject, 0, 1);
			lid.ChangeSpriteOnClick = new Sprite[1];
			// Clicking the lid shows the number panel listed in visiblityGameObj; the lid is also
			// the kit's MediaKitClose, which the medikit test expects gone once the pins match.
			lid.visiblityGameObj = new[] { kit.NumberPanelGO };
			kit.MediaKitClose = lid.gameObject;
			Spot<AddingInventary>("MedicineBottle", Sprite("MedicalKitOpenCover", kit.gameObject, 0, 0), 0, 1).InventaryObj = "BottleInventory";

			zoom[3].AddComponent<Scene3_PaperClicked>();
			Play.Button("paper1", zoom[3], 0, 0, zoom[3], "Scene3_PaperClicked");
			Play.Obj("PaperCodeText", Sprite("paperWithCode", zoom[3], 0, 1), 0, 0, typeof(Text));
			Sprite("PaperInventory 1", zoom[3], 0, 0);

			GameObject cupboardOpen = Sprite("CupboardOpenGO", zoom[4], 0, 0);
			// The cupboard spot acts as the keypad revealing CupboardOpenGO, which holds the spray
			// mask and the ID card.
			Keypad(Play.Spot("CupBoard", zoom[4], 0, 1), cupboardOpen);
			Scene3_Mask mask = Spot<Scene3_Mask>("Spray", cupboardOpen, -1, 0);
			mask.Scene3Mask = Sprite("CupBoardMask", cupboardOpen, 0, 0);
			Play.Obj("Text", mask.Scene3Mask, 0, 0, typeof(Text));
			// The ID card's collider is expected to be off until the mask is taken.
			mask.Scene3Id = Spot<AddingInventary>("IDCardPickup", cupboardOpen, 1, 0).gameObject;
			mask.Scene3Id.GetComponent<AddingInventary>().InventaryObj = "InventoryIDCard";

			Scene3_Door_Click door = Spot<Scene3_Door_Click>("DoorArea", zoom[5], 0, 0);
			// The door's PrevScene is the door zoom's back button, which the door test expects
			// hidden once the card is in.
			door.PrevScene = Play.Find("DoorZoomBack");
			foreach (string n in new[] { "IDCard", "DoorClose", "RedBulb", "GreenBulb" }) Sprite(n, door.gameObject, 0, 0);
			// The exit's collider starts disabled, and the door test clicks it only after the door
			// has been opened.
			Spot<NextLevel>("DoorOpen", door.gameObject, 0, 0).GetComponent<BoxCollider2D>().enabled = false;
		}, typeof(Scene3Camera));
	}

	static void Cup() { Build(); Play.Click("FlaskPickup"); Play.Click("CupBtn"); Use("3InventoryFlask", "Cup"); }

	/// <summary>Drags the balls, in the only order they come free, to slots coloured blue, green,
	/// pink, blue, green, pink (the answer the book checks; assumed to be the cup's clue).</summary>
	static void Book()
	{
		Cup();
		Play.Click("CupZoomBack", 0.1f);
		Play.Click("BookBtn", 0.1f);
		// Ball i goes to slot slot[i]: PinkBulbBig1 (ball 1) goes to slot 2 and GreenBulbBig1 to
		// slot 1, with a short wait after each drop.
		int[] slot = { 0, 2, 1, 4, 5, 3 };
		for (int i = 0; i < 6; i++)
		{
			Engine.Drag(Play.Find(Balls[i]), Play.Find("BgCollider" + slot[i]).transform.position, 8);
			Play.Wait(0.2f);
		}
	}

	/// <summary>
	/// Joins the texts of the Code labels currently shown, in order 1 to 5, so each half
	/// contributes only its visible digits.
	/// </summary>
	static string Shown() { return string.Concat(Enumerable.Range(1, 5).Where(i => Play.Shown("Code" + i)).Select(i => Play.Text("Code" + i))); }

	/// <summary>Reads the code through the magnifier: one half, then the other after a drag.</summary>
	static string Magnify()
	{
		Book();
		Play.Click("BookZoomBack", 0.1f);
		Play.Click("MagnifierPickup");
		Play.Click("BookBtn", 0.1f);
		// With the magnifier used on the open book, the first half is read; after the magnifier is
		// dragged, the second half is read and added.
		Use("Inventory_Magnifer", "BookOpen", 0.5f);
		string code = Shown();
		Engine.Drag(Play.Find("Magnifier"), new Vector3(1.5f, -2, 0), 5);
		Play.Wait(0.2f);
		return code + Shown();
	}

	static void Medikit()
	{
		string code = Magnify();
		Play.Click("BookZoomBack", 0.1f);
		Play.Click("MediKitBtn", 0.1f);
		Play.Click("MediKitClose", 0.1f);
		for (int i = 0; i < 5; i++)
			for (int n = 0; n < code[i] - '0'; n++) Play.Click("KitPin" + i, 0.05f);
		Play.Wait(0.2f);
	}

	static string Paper()
	{
		Medikit();
		Play.Click("MedicineBottle");
		Play.Click("MediKitZoomBack", 0.1f);
		Play.Click("PaperBtn", 0.1f);
		Play.Click("paper1", 0.1f);
		// The paper is clicked twice before the bottle is used on it; the bottle then fills
		// PaperCodeText.
		Play.Click("paper1", 0.1f);
		Use("BottleInventory", "paper1", 0.2f);
		return Play.Text("PaperCodeText");
	}

	static void Cupboard()
	{
		// The paper shows six digits separated by spaces, and the spaces are removed before the
		// digits are typed into the cupboard keypad.
		string code = Paper().Replace(" ", "");
		Play.Click("PaperZoomBack", 0.1f);
		Play.Click("CupBoardBtn", 0.1f);
		Play.Click("CupBoard"); Press(code);
	}

	/// <summary>
	/// The spray is clicked with a five-second wait, then the ID card it frees is picked up.
	/// </summary>
	static void Mask() { Cupboard(); Play.Click("Spray", 5); Play.Click("IDCardPickup"); }

	[Fact]
	public void L3_flask_fills_the_cup()
	{
		Cup();
		// Filling the cup makes MugFull fully opaque and leaves the Flask object shown but fully
		// transparent.
		Assert.Equal(1f, Play.Get<SpriteRenderer>("MugFull").color.a);
		Assert.True(Play.Shown("Flask"));
		Assert.Equal(0f, Play.Get<SpriteRenderer>("Flask").color.a);
		Assert.DoesNotContain("3InventoryFlask", IC.DisplayInventary);
		Assert.Equal(1, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L3_balls_in_colour_order_open_the_book()
	{
		Book();
		Assert.True(Play.Shown("BookOpen"));
		Assert.False(Play.Shown("BookCloseZoom"));
		Assert.All(Balls, b => Assert.False(Play.Shown(b)));
		Assert.Equal(2, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L3_magnifier_shows_the_five_digit_code_in_two_halves()
	{
		string code = Magnify();
		// The five digits read through the magnifier are all different, and the second half is
		// left showing.
		Assert.Equal(5, code.Distinct().Count());
		Assert.True(Play.Shown("BookCodeMagnify2"));
		Assert.False(Play.Shown("BookCodeMagnify1"));
		Assert.DoesNotContain("Inventory_Magnifer", IC.DisplayInventary);
		Assert.Equal(3, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L3_medikit_pins_set_to_the_code_open_it_and_give_the_bottle()
	{
		Medikit();
		Assert.True(Play.Shown("MedicalKitOpenCover"));
		Assert.Null(Play.Find("MediKitClose"));
		Play.Click("MedicineBottle");
		Assert.Contains("BottleInventory", IC.DisplayInventary);
		Play.NoErrors();
	}

	[Fact]
	public void L3_bottle_shows_the_paper_code_that_opens_the_cupboard()
	{
		Cupboard();
		// The paper's code must be six digits from 0 to 8 separated by single spaces.
		Assert.Matches("^[0-8]( [0-8]){5}$", Play.Text("PaperCodeText"));
		Assert.True(Play.Shown("CupboardOpenGO"));
		Assert.False(Play.Get<BoxCollider2D>("IDCardPickup").enabled);
		Assert.Equal(4, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L3_mask_taken_frees_the_id_card()
	{
		Mask();
		Assert.Equal(GameController.controller.LanguageColumn[3], Play.Text("Text"));
		Assert.False(Play.Shown("CupBoardMask"));
		Assert.Contains("InventoryIDCard", IC.DisplayInventary);
		Assert.Equal(5, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L3_id_card_opens_the_door_and_leads_to_level_4()
	{
		Mask();
		Play.Click("CupBoardZoomBack", 0.1f);
		Play.Click("DoorBtn", 0.1f);
		// Using the card on the door shows the card and hides the back button; clicking the door
		// again hides DoorClose so that DoorOpen leads to Scene_04.
		Use("InventoryIDCard", "DoorArea", 0.1f);
		Assert.True(Play.Shown("IDCard"));
		Assert.False(Play.Shown("DoorZoomBack"));
		Play.Click("DoorArea", 0.1f);
		Assert.False(Play.Shown("DoorClose"));
		Play.Click("DoorOpen");
		Assert.Equal("Scene_04", Application.loadedLevelName);
		Play.NoErrors();
	}
}
