using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// Level 12, the pharmacy, in the hint table's order: move the man, open the reception drawer, count the
/// stocks, open the marker drawer, fill the syringe, free the capsule, sort the capsules, grind, leave.
/// Assumed where the code leaves it open: each zoom is reached from the room by a NetxSubLevel spot; the
/// code locks are CheckingClickChange dials showing the digit sprites "0".."9"; the reception top view
/// opens RDrawerOpen (HideShowInsideSubLevel); the flap gives the injection (hint 4), the freed capsule
/// is picked up (hint 6); the room's exit door is a NextLevel of level 12. Every zoom has its back button.
/// </summary>
public class Level12Tests
{
	static readonly string[] Zooms = { "ReceptionZoom", "TabZoom", "DrawerCodeZoom", "PharmacyDrawerTopOpen", "SyringeZoom", "CrossMarkZoom", "CrossBg", "ContainerBg", "MortarZoom" };
	static readonly string[] Digits = Enumerable.Range(0, 10).Select(i => "" + i).ToArray();
	static readonly string[] Colours = { "W", "R", "C", "Y" };

	static GameObject Level()
	{
		// The codes are drawn before the room hides the zooms, so their locks may be visited first.
		Engine.SetExecutionOrder(typeof(TabScript), -19);
		Engine.SetExecutionOrder(typeof(Syrige), -19);
		return Play.Level("Scene_12", 12, (cam, all) =>
		{
			GameObject room = Room(cam, all, Zooms, new[] { "12Inventory_Injection", "12Inventory_Capsule" }, new[] { "Injection", "Capsule" }, 4, 6);
			Play.Spot<NextLevel>("DoorNextLevel", room, 4f, -2.8f).CurrentLevel = 12;
			GameObject nonCollider = Play.Spot("CrossNonCollider", room, 0, 0);

			GameObject z = Play.Obj("ReceptionZoom", all, 0, 0, typeof(ReceptionZoom));
			Play.Drag("RManSleeping", z, -2, 0, z, "ReceptionZoom");
			Art(z, -2, 0, "RManWokeUp");
			// Books on the line between the man and the sensor hide him; the pen stand sits above it.
			Play.Drag("RMoveObjectBooks", z, 1.3f, 0, z, "ReceptionZoom").GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 1);
			Play.Drag("RMoveObjectPenStand", z, 1.3f, 1.5f, z, "ReceptionZoom");
			Play.Obj("ManSensor", z, 2f, 0, typeof(ManCollided));
			GameObject drawer = Art(z, -3, -2, "RDrawerOpen");
			Play.Spot<HideShowInsideSubLevel>("RPharmacyRepationTopView", z, -3, 2).ShowGo = drawer;
			GameObject caught = Play.Obj("CaughtAnimation", z, 0, 0);
			Art(caught, 0, 0, "RedBg");
			Play.Obj("Text", Play.Obj("CaughtGO", caught, 0, 1), 0, 0, typeof(Text));
			Play.Obj("ReplayLevelText", caught, 0, -1, typeof(Text));
			Play.Sprite("ReplayBtn", caught, 3.5f, -2, typeof(ReplayBtn));

			z = Play.Obj("TabZoom", all, 0, 0, typeof(TabScript));
			Play.Obj("DrawerCodeText", z, 0, 2.5f, typeof(Text));
			foreach (string g in new[] { "PainOintment", "TripleOintment", "IVbottle", "Mask" })
			{
				GameObject shelf = Play.Obj(g == "IVbottle" ? "IVBottleZoom" : g + "Zoom", z, 0, 0);
				Art(shelf, 0, 0, Enumerable.Range(1, 6).Select(i => g + i).ToArray());
			}
			Art(Play.Find("MaskZoom"), 0, 0, "MaskBg 1");
			GameObject tab = Play.Obj("Tab", z, 0, 0);
			for (int i = 0; i < 4; i++) Play.Spot("Pin" + i, tab, -2 + i, -1, typeof(Change_Pin_Sprite));

			z.GetComponent<TabScript>().DrawerCode = Lock(Play.Obj("DrawerCodeZoom", all, 0, 0), "DrawerCode", "DrawerDial", 5, "PharmacyDrawerTop");

			z = Play.Obj("PharmacyDrawerTopOpen", all, 0, 0, typeof(DrawerOpen));
			foreach (string c in "YGROPB".Select(c => "" + c))
				Art(z, 0, 2, Enumerable.Range(0, 6).Select(i => "PharmacyDrawerTopOpenM" + c + i).ToArray());
			for (int i = 0; i < 4; i++) Play.Spot("PinFrefab" + i, z, -2 + i, -1, typeof(Change_Pin_Sprite));
			Play.Spot<AddingInventary>("PharmacyDrawerTopOpenFlap", z, 2, 1).InventaryObj = "12Inventory_Injection";

			z = Play.Obj("SyringeZoom", all, 0, 0, typeof(Syrige));
			Play.Obj("SyringeText", z, 0, 2.5f, typeof(Text));
			Play.Drag("SyringyZoom", z, -2, 1, z, "Syrige");
			// The press records where the pull starts, so the collider also reports its press.
			Play.Drag("SyringeCollider", z, 1, 0, z, "Syrige", "ObjectClick");
			Art(z, 0, 0, "SyringyBottle", "SyringyFill1", "SyringyFill2", "SyringyFill3", "SyringyBottleLiquid1", "SyringyBottleLiquid2", "SyringyBottleLiquid3");
			z.GetComponent<Syrige>().CrossMark = Lock(Play.Obj("CrossMarkZoom", all, 0, 0), "CrossMark", "CrossDial", 4, "CrossMarkOpen");

			z = Play.Obj("CrossBg", all, 0, 0, typeof(Scene12_CrossBg));
			z.GetComponent<Scene12_CrossBg>().NonCollider = nonCollider;
			Play.Drag("CrossRight", z, 1, 0, z, "Scene12_CrossBg", "ObjectRelease");
			Play.Drag("CrossLeft", z, -1, 0, z, "Scene12_CrossBg", "ObjectRelease");
			Play.Drag("CrossUp", z, 0, 1, z, "Scene12_CrossBg", "ObjectRelease");
			Play.Drag("CrossDown", z, 0, -1, z, "Scene12_CrossBg", "ObjectRelease");
			Art(z, 0, 0, "CrossDown1", "CrossRight1", "CrossUp1", "CrossLeft1");
			Play.Spot<AddingInventary>("CrossCapsuleFound", z, 3, -2.5f).InventaryObj = "12Inventory_Capsule";

			Container(all, false);

			z = Play.Obj("MortarZoom", all, 0, 0, typeof(Mortar));
			Play.Drag("Pestle", z, 0, 1.31f, z, "Mortar", "ObjectRelease");
			Art(z, 0, -1, "MortarPartOpen");
			Backs(Zooms);
		}, typeof(Scene3Camera), typeof(Scene12Script));
	}

	/// <summary>
	/// The capsule board: capsules in four columns between the bottles; bottle n (yellow, "C", rose, white)
	/// at x = -3 + 1.5(n-1) reports what comes above it, by a ray upward (level 12's BottleCollider), or,
	/// with triggers, by a trigger under the capsules' drop point (Scene13_BottleCollider).
	/// </summary>
	internal static void Container(GameObject all, bool triggers)
	{
		GameObject z = Play.Obj("ContainerBg", all, 0, 0, typeof(ContainerBgZoom));
		Art(z, 3.5f, 2, "4ContainerRDrawerOpen");
		Art(z, 3.5f, 1, "4ContainerLDrawerOpen");
		for (int n = 1; n < 5; n++)
		{
			Art(z, -3 + 1.5f * (n - 1), -2, "Bottle" + n);
			if (triggers)
			{
				GameObject t = Play.Spot("BottleCollider" + n, z, -3 + 1.5f * (n - 1), -1.5f, typeof(Rigidbody2D), typeof(Scene13_BottleCollider));
				t.GetComponent<BoxCollider2D>().isTrigger = true;
				t.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
				Scene13_BottleCollider s = t.GetComponent<Scene13_BottleCollider>();
				s.AllGo = z; s.ClassName = "ContainerBgZoom"; s.MethodName = "BottleCollider";
			}
			else
			{
				BottleCollider ray = Play.Obj("BottleCollider" + n, z, -3 + 1.5f * (n - 1), -2.5f, typeof(BottleCollider)).GetComponent<BottleCollider>();
				ray.AllGo = z; ray.ClassName = "ContainerBgZoom"; ray.MethodName = "BottleCollider";
			}
			for (int c = 0; c < 4; c++)
				if (n < 4 || Colours[c] == "C")
				{
					Play.Drag("4ContainerLDrawerCap" + Colours[c] + n, z, -2.25f + 1.5f * c, 2 - 0.8f * (n - 1), z, "ContainerBgZoom", "ObjectRelease").GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
					Art(z, 0, -2, "4ContainerLDrawerCapB" + Colours[c] + n);
				}
		}
	}

	/// <summary>Drops every capsule on its bottle: white on 4, rose on 3, "C" on 2, yellow on 1.</summary>
	internal static void SortCapsules()
	{
		for (int c = 0; c < 4; c++)
			for (int n = 1; n < (Colours[c] == "C" ? 5 : 4); n++)
			{
				Assert.False(Play.Shown("4ContainerRDrawerOpen"));
				Engine.Drag(Play.Find("4ContainerLDrawerCap" + Colours[c] + n), new Vector3(-3 + 1.5f * (3 - c), -1.2f));
				Play.Wait(0.1f);
				Assert.Null(Play.Find("4ContainerLDrawerCap" + Colours[c] + n));
			}
		Assert.True(Play.Shown("4ContainerRDrawerOpen") && Play.Shown("4ContainerLDrawerCapBC4"));
	}

	/// <summary>
	/// Registers the room and zooms (Scene3Camera) and the items with their found names and hint steps, and
	/// makes the room with a NetxSubLevel spot "To" + zoom for each zoom.
	/// </summary>
	internal static GameObject Room(GameObject cam, GameObject all, string[] zooms, string[] items, string[] found, params int[] hints)
	{
		Play.Register(cam, new[] { "Room" }.Concat(zooms).ToArray(), items, found, hints);
		GameObject room = Play.Obj("Room", all);
		for (int i = 0; i < zooms.Length; i++) Play.Go("To" + zooms[i], room, -3.6f + i * 0.6f, -2.8f, zooms[i]);
		return room;
	}

	/// <summary>Sprites (no collider) at one place; returns the last.</summary>
	internal static GameObject Art(GameObject parent, float x, float y, params string[] names)
	{
		return names.Select(n => Play.Sprite(n, parent, x, y)).ToArray().Last();
	}

	/// <summary>A dial lock: CheckingClickChange over digit dials, opening a sprite named open.</summary>
	internal static GameObject Lock(GameObject zoom, string name, string dial, int count, string open)
	{
		CheckingClickChange check = Play.Obj(name, zoom, 0, 0, typeof(CheckingClickChange)).GetComponent<CheckingClickChange>();
		check.ChangeSpriteGO = Enumerable.Range(0, count).Select(i => Play.Spot(dial + i, zoom, -2 + i, 0, typeof(ClickChangeCode))).ToArray();
		foreach (GameObject d in check.ChangeSpriteGO) { d.GetComponent<ClickChangeCode>().spriteMethod = 2; d.GetComponent<ClickChangeCode>().spriteNameArr = Digits; }
		check.OpenGameObj = Art(zoom, 0, -2, open);
		return check.gameObject;
	}

	/// <summary>Each zoom's back button (CloseBtn).</summary>
	internal static void Backs(string[] zooms) { foreach (string z in zooms) Play.Spot<CloseBtn>("Back", Play.Find(z), 4, -2.8f); }

	/// <summary>Goes back to the room (by the back button) when a zoom is open, then opens the zoom.</summary>
	internal static void Open(string zoom) { if (!Play.Shown("Room")) Play.Click("Back", 0.2f); Play.Click("To" + zoom, 0.2f); }

	internal static void Clicks(string name, int times) { for (int i = 0; i < times; i++) Engine.Click(Play.Find(name)); }

	internal static void Enter(string dial, string code) { for (int i = 0; i < code.Length; i++) Clicks(dial + i, code[i] - '0'); Play.Wait(0.2f); }

	static int ShownCount(string prefix, int from) { return Enumerable.Range(from, 6).Count(i => Play.Shown(prefix + i)); }

	[Fact]
	public void L12_moving_the_man_lets_the_reception_top_view_open_its_drawer()
	{
		Level();
		Open("ReceptionZoom");
		Engine.Drag(Play.Find("RManSleeping"), new Vector3(2, 0));
		Play.Click("RPharmacyRepationTopView");
		Assert.True(Play.Shown("RDrawerOpen"));
		Assert.False(Play.Shown("CaughtAnimation"));
		Play.NoErrors();
	}

	[Fact]
	public void L12_moving_the_books_off_the_sleeping_man_gets_him_caught_and_leaves_only_replay()
	{
		Level();
		Open("ReceptionZoom");
		Engine.Drag(Play.Find("RMoveObjectBooks"), new Vector3(3, 0));
		Play.Wait(3);
		Assert.True(Play.Shown("RManWokeUp") && Play.Shown("CaughtGO") && !Play.Shown("RManSleeping"));
		Assert.Null(Play.Find("RPharmacyRepationTopView").GetComponent<BoxCollider2D>());
		Assert.False(Play.Shown("SettingBtn"));
		Assert.Equal("ReplayBtn", Play.Click("ReplayBtn"));
		Assert.Equal("Scene_12", Application.loadedLevelName);
		Assert.True(Play.Shown("Room") && Play.Shown("SettingBtn") && Play.Shown("HelpBtn"));
		Play.NoErrors();
	}

	[Fact]
	public void L12_tablet_pins_set_to_the_stock_counts_show_the_code_that_opens_the_drawer()
	{
		Level();
		Open("DrawerCodeZoom");
		Open("TabZoom");
		int[] counts = { ShownCount("PainOintment", 1), ShownCount("Mask", 1), ShownCount("TripleOintment", 1), ShownCount("IVbottle", 1) };
		for (int i = 0; i < 4; i++) Clicks("Pin" + i, counts[i]);
		Play.Wait(0.2f);
		Assert.True(Play.Shown("DrawerCodeText"));
		Assert.Equal(3, GameController.controller.getHintVr());
		Open("DrawerCodeZoom");
		Enter("DrawerDial", Play.Text("DrawerCodeText"));
		Assert.True(Play.Shown("PharmacyDrawerTop"));
		Play.NoErrors();
	}

	/// <summary>Sets the marker pins to the marker counts and takes the injection from the flap.</summary>
	static void Injection()
	{
		Open("PharmacyDrawerTopOpen");
		string[] c = { "Y", "G", "R", "O" };
		for (int i = 0; i < 4; i++) Clicks("PinFrefab" + i, ShownCount("PharmacyDrawerTopOpenM" + c[i], 0));
		Play.Wait(0.2f);
		Assert.False(Play.Shown("PinFrefab0"));
		Play.Click("PharmacyDrawerTopOpenFlap");
	}

	[Fact]
	public void L12_marker_pins_set_to_the_yellow_green_rose_orange_counts_open_the_flap_with_the_injection()
	{
		Level();
		Injection();
		Assert.Contains("12Inventory_Injection", Play.IC.DisplayInventary);
		Assert.Equal(4, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L12_injection_fills_the_syringe_whose_code_opens_the_cross_mark()
	{
		Level();
		Injection();
		Open("CrossMarkZoom");
		Open("SyringeZoom");
		Play.Click("12Inventory_Injection", 0.2f);
		Play.Click("SyringyZoom", 0.2f);
		Assert.True(Play.Shown("SyringyFill1") && !Play.Shown("SyringyZoom"));
		Assert.DoesNotContain("12Inventory_Injection", Play.IC.DisplayInventary);
		Engine.Drag(Play.Find("SyringeCollider"), new Vector3(1, -0.5f));
		Assert.True(Play.Shown("SyringyFill3") && Play.Shown("SyringyBottleLiquid3") && !Play.Shown("SyringyFill1"));
		Open("CrossMarkZoom");
		Enter("CrossDial", Play.Text("SyringeText"));
		Assert.True(Play.Shown("CrossMarkOpen"));
		Play.NoErrors();
	}

	[Fact]
	public void L12_cross_arms_pulled_out_free_the_capsule()
	{
		Level();
		Open("CrossBg");
		Engine.Drag(Play.Find("CrossRight"), new Vector3(2.5f, 0));
		Engine.Drag(Play.Find("CrossLeft"), new Vector3(-3.5f, 0));
		Engine.Drag(Play.Find("CrossUp"), new Vector3(0, 2.5f));
		Assert.False(Play.Find("CrossCapsuleFound").GetComponent<BoxCollider2D>().enabled);
		Engine.Drag(Play.Find("CrossDown"), new Vector3(0, -2.5f));
		Play.Click("CrossCapsuleFound");
		Assert.Contains("12Inventory_Capsule", Play.IC.DisplayInventary);
		Assert.Equal(6, GameController.controller.getHintVr());
		Play.NoErrors();
	}

	[Fact]
	public void L12_capsules_dropped_on_their_bottles_open_the_right_drawer()
	{
		Level();
		Open("ContainerBg");
		SortCapsules();
		Play.NoErrors();
	}

	[Fact]
	public void L12_pestle_lifted_four_times_opens_the_mortar_and_the_door_leads_to_level_13()
	{
		Level();
		Open("MortarZoom");
		for (int i = 0; i < 4; i++)
		{
			Assert.False(Play.Shown("MortarPartOpen"));
			Engine.Drag(Play.Find("Pestle"), new Vector3(0, 3));
			Play.Wait(1);
		}
		Assert.True(Play.Shown("MortarPartOpen"));
		Assert.Equal(1.31f, Play.Find("Pestle").transform.position.y, 3);
		Play.Click("Back", 0.2f);
		Play.Click("DoorNextLevel");
		Assert.Equal("Scene_13", Application.loadedLevelName);
		Assert.Equal(13, GameController.controller.getCurrentLevel());
		Play.NoErrors();
	}
}
