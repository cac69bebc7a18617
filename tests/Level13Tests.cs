using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Level12Tests;

/// <summary>
/// Level 13, the head nurse's rooms, in the order of its chain (its hint rows repeat level 12's, so they
/// order nothing here): vent, mat, paper halves, locker rods, box and monitor, bands, pads, powder, bottles,
/// trolley, then Scene_13_A. Assumed where the code leaves it open: each zoom is reached from the room;
/// the papers' zoom reads the halves' inventory slots; the box keypad is a PadKeyLocker with pins "1".."9"
/// opening SmallBoxOpen; the powder drawer is a dial lock; the bottles are level 12's capsule board with
/// Scene13_BottleCollider triggers sending to ContainerBgZoom.BottleCollider (the one receiver of that
/// message); items move no hint (-1), as the level has no hint row of its own. Items no script gives are
/// picked up where the chain opens a part before their step: the clip in the room, the cloth, scanner and
/// tape in the locker, the stuck pads and powder in the bands drawer, the rope in the capsules' right drawer.
/// </summary>
public class Level13Tests
{
	static readonly string[] Zooms = { "VentZoom", "MatZoom", "PaperZoom", "LockerZoom", "BoxZoom", "MonitorBg", "BandZoom", "SinkZoom", "DryerZoom", "PowderZoom", "PowderDrawerZoom", "ContainerBg", "TrolleyZoom" };
	static readonly string[] Items = { "Clip", "PaperP1", "PaperP2", "Cloth", "Scanner", "Tape", "PadsStuck", "PadWater", "Pad", "Powder", "Rope" };

	static void Level()
	{
		// The paper's code must be drawn before the locker reads it, both before the room hides their zooms.
		Engine.SetExecutionOrder(typeof(Scene13_PaperZoom), -30);
		Engine.SetExecutionOrder(typeof(Scene13_lockerZoom), -29);
		Engine.SetExecutionOrder(typeof(Powder), -19);
		Play.Level("Scene_13", 13, (cam, all) =>
		{
			string[] items = Items.Select(i => "13Inventory" + i).ToArray();
			GameObject room = Room(cam, all, Zooms, items, Items.Select(i => i == "Clip" ? " Paper Clip" : i).ToArray(), Items.Select(i => -1).ToArray());
			Pick(room, -2, 1, "Clip");
			GameObject door = Play.Spot("DoorOpen", room, 2, 1, typeof(S13_NextLevel));
			door.SetActive(false);

			GameObject z = Play.Obj("VentZoom", all, 0, 0, typeof(Ventilator));
			Play.Drag("VentilatorZoom1", z, 0, 0, z, "Ventilator");
			Play.Drag("VentClip1", z, 1.5f, 0, z, "Ventilator");
			Play.Drag("PaperFlapStuck", z, -1.5f, 0, z, "Ventilator");
			Art(z, 0, 1, "VentClip2", "VentilatorFlap1", "VentilatorFlap2");

			z = Play.Obj("MatZoom", all, 0, 0);
			GameObject paper = Play.Spot("PaperUnderMat", z, 0.88f, 0, typeof(AddingInventary));
			paper.GetComponent<AddingInventary>().InventaryObj = "13InventoryPaperP2";
			Play.Spot<Scene13_DraggingMat>("Mat", z, 0.88f, 0).PaperUnderMat = paper;

			z = Play.Obj("PaperZoom", all, 0, 0, typeof(Scene13_PaperZoom));
			z.GetComponent<Scene13_PaperZoom>().InventoryPaper1 = Play.Find("13InventoryPaperP1");
			z.GetComponent<Scene13_PaperZoom>().InventoryPaper2 = Play.Find("13InventoryPaperP2");
			Play.Drag("PaperZoom1", z, -1, 0, z, "Scene13_PaperZoom");
			Play.Drag("PaperZoom2", z, 1, 0, z, "Scene13_PaperZoom");
			GameObject canvas = Play.Obj("PaperCanvas", z, 0, 0);
			foreach (string n in new[] { "RedText", "GreenText", "YellowText" }) Play.Obj(n, canvas, 0, 0, typeof(Text));

			// The rods turn about the world origin; each sits just below the negative x axis.
			z = Play.Obj("LockerZoom", all, 0, 0, typeof(Scene13_lockerZoom));
			string[] rods = { "HNLockerRedRod", "HNLockerGreenRod", "HNLockerYellowRod" };
			for (int i = 0; i < 3; i++) Play.Drag(rods[i], z, -0.5f - i, -0.001f, z, "Scene13_lockerZoom", "ObjectRelease");
			Pick(Art(z, 0, 2, "HNLockerOpen"), -1, 2, "Cloth", "Scanner", "Tape");
			Art(z, 0, 2, "HNLockerClose");

			z = Play.Obj("BoxZoom", all, 0, 0, typeof(Scene13_BoxOpen));
			Play.Drag("DustOnBox", z, 0, 0, z, "Scene13_BoxOpen");
			Art(z, 0, 0, "SmallBoxOpen", "ClothOnBus", "ScannerOnBox");
			PadKeyLocker pad = Play.Spot<PadKeyLocker>("NumberPinDisplay", z, 3, 2);
			pad.NumberPanelGO = Art(pad.gameObject, 0, 0, "NumberPanel");
			pad.NumberPin = Enumerable.Range(1, 9).Select(i => Play.Spot("" + i, pad.NumberPanelGO, -5 + i, -2, typeof(PadKeyPin))).ToArray();
			pad.OpenGO = Play.Find("SmallBoxOpen");

			GameObject monitor = Play.Obj("MonitorBg", all, 0, 0, typeof(Scene13_MonitorBg));
			Play.Obj("MonitorText", monitor, 0, 2, typeof(Text));
			Art(monitor, 0, 0, "MonitorWireTaped");
			Play.Drag("MonitorWireCut", monitor, 0, 0, monitor, "Scene13_MonitorBg");
			monitor.GetComponent<Scene13_MonitorBg>().BoxOpen = z;
			z.GetComponent<Scene13_BoxOpen>().MonitorBg = monitor;

			z = Play.Obj("BandZoom", all, 0, 0, typeof(Scene13_BandZoom));
			string[] bands = { "BandGreen", "BandLightBlue", "BandOrange", "BandDarkBlue" };
			for (int i = 0; i < 4; i++) Play.Drag(bands[i], z, -1.5f + i, 0, z, "Scene13_BandZoom");
			Pick(Art(z, 0, 2, "BandsDrawerOpen"), -1, 2, "PadsStuck", "Powder");

			z = Play.Obj("SinkZoom", all, 0, 0, typeof(SinkZoom));
			Play.Drag("SinkUltrasoundPadB", z, -1, 0, z, "SinkZoom");
			Play.Drag("SinkUltrasoundPadS", z, 1, 0, z, "SinkZoom");
			Play.Drag("SinkCollider", z, 0, 2, z, "SinkZoom");
			Art(z, 0, 1, "SinkWater");

			z = Play.Obj("DryerZoom", all, 0, 0, typeof(Dryer));
			Play.Drag("DryerCollider", z, 0, 2, z, "Dryer");
			Play.Drag("DryerUltrasoundPad", z, 0, 0, z, "Dryer");
			Art(z, 0, 1, "DryerAir", "WaterOnPad");

			z = Play.Obj("PowderZoom", all, 0, 0, typeof(Powder));
			Play.Drag("PadZoom", z, -1, 0, z, "Powder");
			Play.Drag("PowderSprinkle", z, 1, 0.5f, z, "Powder");
			Art(z, -1, 0, "PowderOnPad");
			Play.Obj("PowderText", Play.Obj("PowderCanvas", z, 0, 2), 0, 0, typeof(Text));
			z.GetComponent<Powder>().Drawer = Lock(Play.Obj("PowderDrawerZoom", all, 0, 0), "PowderDrawer", "PowderDial", 4, "PowderDrawerOpen");

			Container(all, true);
			Pick(Play.Find("4ContainerRDrawerOpen"), 3.5f, 2, "Rope");

			z = Play.Obj("TrolleyZoom", all, 0, 0, typeof(Scene13_TrolleyFall));
			Play.Drag("TrolleyCollider", z, 0, 0, z, "Scene13_TrolleyFall");
			foreach (string n in new[] { "SmallTrolley", "TrolleyBig1", "TrolleyFallCupboardHandle1", "TrolleyFallCupboardHandle2", "TrolleyFallCupboardHandle3", "RopeStraight", "TrolleyRopeKnot" })
				Art(z, 2.48f, 1, n).SetActive(!n.StartsWith("Rope") && !n.EndsWith("Knot"));
			Play.Find("RopeStraight").transform.localScale = new Vector3(2.5f, 1, 1);
			z.GetComponent<Scene13_TrolleyFall>().DoorOpen = door;
			Backs(Zooms);
		}, typeof(Scene3Camera));
	}

	/// <summary>Pick-ups (AddingInventary) of the items, named after them, in a row from x in the part.</summary>
	static void Pick(GameObject part, float x, float y, params string[] items)
	{
		foreach (string i in items) Play.Spot<AddingInventary>(i, part, x++, y).InventaryObj = "13Inventory" + i;
	}

	/// <summary>Picks up the items, one found animation each.</summary>
	static void Take(params string[] items) { foreach (string i in items) Play.Click(i); }

	/// <summary>The clip on the vent and the mat slid away: both paper halves taken.</summary>
	static void Papers()
	{
		Take("Clip");
		Open("VentZoom");
		Use("Clip", "VentilatorZoom1");
		Play.Click("VentClip1", 0.2f);
		Play.Click("PaperFlapStuck");
		Open("MatZoom");
		Engine.Drag(Play.Find("Mat"), new Vector3(-2, 0));
		Play.Click("PaperUnderMat");
	}

	/// <summary>The rods turned to the paper's red, green and yellow digits.</summary>
	static void Locker()
	{
		string[] code = { Play.Text("RedText"), Play.Text("GreenText"), Play.Text("YellowText") };
		Open("LockerZoom");
		// A rod turned to 36(10 - d) degrees reads d; the pointer is taken round the origin to that angle.
		string[] rods = { "HNLockerRedRod", "HNLockerGreenRod", "HNLockerYellowRod" };
		for (int i = 0; i < 3; i++)
		{
			Assert.False(Play.Shown("HNLockerOpen"));
			float a = (36 * (10 - int.Parse(code[i])) - 180) * Mathf.Deg2Rad;
			Engine.Drag(Play.Find(rods[i]), new Vector3(2 * Mathf.Cos(a), 2 * Mathf.Sin(a)));
		}
		Play.Wait(0.1f);
	}

	/// <summary>The bands swapped into orange, green, dark blue, light blue.</summary>
	static void Bands()
	{
		Open("BandZoom");
		foreach (string[] swap in new[] { new[] { "BandGreen", "BandOrange" }, new[] { "BandLightBlue", "BandGreen" }, new[] { "BandLightBlue", "BandDarkBlue" } })
		{ Assert.False(Play.Shown("BandsDrawerOpen")); Play.Click(swap[0], 0.1f); Play.Click(swap[1], 0.1f); }
	}

	/// <summary>Selects the item in the inventory bar, then clicks the object with it.</summary>
	static void Use(string item, string target) { Play.Use("13Inventory" + item, target, 0.2f); }

	static bool Has(string item) { return Play.Has("13Inventory" + item); }

	[Fact]
	public void L13_clip_on_the_vent_opens_the_flap_and_frees_the_first_paper_half()
	{
		Level();
		Take("Clip");
		Assert.Equal("Paper Clip", Play.Text("InventaryFoundText"));
		Open("VentZoom");
		Assert.False(Play.Find("PaperFlapStuck").GetComponent<BoxCollider2D>().enabled);
		Use("Clip", "VentilatorZoom1");
		Assert.True(Play.Shown("VentClip1") && !Has("Clip"));
		Play.Click("VentClip1", 0.2f);
		Assert.True(Play.Shown("VentClip2") && !Play.Shown("VentilatorFlap1"));
		Play.Click("PaperFlapStuck");
		Assert.True(Has("PaperP1") && Play.Find("PaperFlapStuck") == null);
		Play.NoErrors();
	}

	[Fact]
	public void L13_mat_slid_to_the_left_end_uncovers_the_second_paper_half()
	{
		Level();
		Open("MatZoom");
		Assert.Equal("Mat", Play.Click("PaperUnderMat", 0.2f));
		Engine.Drag(Play.Find("Mat"), new Vector3(-2, 0));
		Assert.Equal(-0.42f, Play.Find("Mat").transform.position.x, 3);
		Play.Click("PaperUnderMat");
		Assert.True(Has("PaperP2"));
		Play.NoErrors();
	}

	[Fact]
	public void L13_paper_halves_joined_show_the_three_locker_digits()
	{
		Level();
		Papers();
		Open("PaperZoom");
		Assert.True(Play.Shown("PaperZoom1") && !Play.Shown("PaperZoom2") && !Play.Shown("PaperCanvas"));
		Use("PaperP2", "PaperZoom1");
		Assert.True(Play.Shown("PaperZoom2") && Play.Shown("PaperCanvas") && !Has("PaperP2"));
		Assert.All(new[] { "RedText", "GreenText", "YellowText" }, t => Assert.InRange(int.Parse(Play.Text(t)), 1, 8));
		Play.NoErrors();
	}

	[Fact]
	public void L13_locker_rods_turned_to_the_red_green_yellow_paper_digits_open_the_locker()
	{
		Level();
		Locker();
		Assert.True(Play.Shown("HNLockerOpen") && !Play.Shown("HNLockerClose"));
		Play.NoErrors();
	}

	[Fact]
	public void L13_dust_wiped_scanner_placed_and_wire_taped_show_the_code_that_opens_the_small_box()
	{
		Level();
		Locker();
		Take("Cloth", "Scanner", "Tape");
		Assert.Equal("Tape", Play.Text("InventaryFoundText"));
		Open("BoxZoom");
		Use("Cloth", "DustOnBox");
		Assert.True(Play.Shown("ClothOnBus") && !Has("Cloth"));
		Engine.Drag(Play.Find("DustOnBox"), new Vector3(1, 0));
		for (int i = 0; i < 5; i++) { Engine.Drag(Play.Find("DustOnBox"), new Vector3(-1, 0)); Engine.Drag(Play.Find("DustOnBox"), new Vector3(1, 0)); }
		Play.Wait(1);
		Assert.False(Play.Shown("ClothOnBus"));
		Use("Scanner", "DustOnBox");
		Assert.True(Play.Shown("ScannerOnBox") && !Play.Shown("DustOnBox"));
		Open("MonitorBg");
		Use("Tape", "MonitorWireCut");
		Assert.True(Play.Shown("MonitorWireTaped"));
		Play.Wait(3);
		string code = Play.Text("MonitorText");
		Assert.Equal(6, code.Length);
		Open("BoxZoom");
		Assert.True(Play.Shown("NumberPinDisplay"));
		Play.Click("NumberPinDisplay", 0.1f);
		foreach (char d in code) Play.Click("" + d, 0.1f);
		Assert.True(Play.Shown("SmallBoxOpen"));
		Play.NoErrors();
	}

	[Fact]
	public void L13_bands_swapped_into_orange_green_dark_blue_light_blue_open_the_drawer()
	{
		Level();
		Bands();
		Assert.True(Play.Shown("BandsDrawerOpen"));
		Play.NoErrors();
	}

	[Fact]
	public void L13_stuck_pads_soaked_in_the_running_sink_and_dried_give_the_pad()
	{
		Level();
		Bands();
		Take("PadsStuck");
		Open("SinkZoom");
		Use("PadsStuck", "SinkUltrasoundPadS");
		Assert.True(Play.Shown("SinkUltrasoundPadB") && !Play.Find("SinkUltrasoundPadB").GetComponent<BoxCollider2D>().enabled);
		Play.Click("SinkCollider", 0.1f);
		Assert.True(Play.Shown("SinkWater"));
		Play.Click("SinkUltrasoundPadB");
		Assert.True(Has("PadWater") && !Has("PadsStuck"));
		Open("DryerZoom");
		Use("PadWater", "DryerCollider");
		Assert.True(Play.Shown("DryerAir") && !Play.Find("DryerUltrasoundPad").GetComponent<BoxCollider2D>().enabled);
		Play.Wait(1);
		Play.Click("DryerUltrasoundPad");
		Assert.True(Has("Pad") && !Has("PadWater"));
		Play.NoErrors();
	}

	[Fact]
	public void L13_powder_sprinkled_six_times_shows_the_code_that_opens_the_drawer()
	{
		Level();
		Bands();
		Take("Powder");
		Open("PowderDrawerZoom");
		Open("PowderZoom");
		Use("Powder", "PadZoom");
		Assert.True(Play.Shown("PowderSprinkle") && !Has("Powder"));
		for (int i = 0; i < 6; i++)
		{
			Assert.False(Play.Shown("PowderCanvas"));
			Engine.Drag(Play.Find("PowderSprinkle"), new Vector3(1, 3.5f));
			Engine.Drag(Play.Find("PowderSprinkle"), new Vector3(1, -1));
		}
		Assert.True(Play.Shown("PowderCanvas"));
		Open("PowderDrawerZoom");
		Enter("PowderDial", Play.Text("PowderText"));
		Assert.True(Play.Shown("PowderDrawerOpen"));
		Play.NoErrors();
	}

	[Fact]
	public void L13_capsules_dropped_in_the_bottle_triggers_open_the_right_drawer()
	{
		Level();
		Open("ContainerBg");
		SortCapsules();
		Play.NoErrors();
	}

	[Fact]
	public void L13_rope_tied_and_trolley_pulled_seven_times_opens_the_door_to_scene_13_A()
	{
		Level();
		Open("ContainerBg");
		SortCapsules();
		Take("Rope");
		Open("TrolleyZoom");
		Use("Rope", "TrolleyCollider");
		Assert.True(Play.Shown("RopeStraight") && Play.Shown("TrolleyRopeKnot"));
		for (int i = 0; i < 6; i++) Play.Click("TrolleyCollider", 0.1f);
		Assert.Equal(0.45f, Play.Find("TrolleyBig1").transform.position.x, 3);
		Assert.Equal(1f, Play.Find("RopeStraight").transform.localScale.x, 3);
		Assert.False(Play.Shown("DoorOpen"));
		Play.Click("TrolleyCollider", 0.1f);
		Assert.True(Play.Shown("DoorOpen") && Play.Shown("Room"));
		Assert.Equal("DoorOpen", Play.Click("DoorOpen"));
		Assert.Equal("Scene_13_A", Application.loadedLevelName);
		Assert.Equal(13, GameController.controller.getCurrentLevel());
		Play.NoErrors();
	}
}
