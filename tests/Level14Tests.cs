/*
 * Builds level 14's room and six zoom views and checks each puzzle in the order of its chain.
 * Room, Open, Art and Backs come from the static import of Level12Tests. Play is used by its full
 * name, because this class's own Level and Click hide Play's. Each fact builds a fresh level,
 * opens one zoom and plays that zoom's puzzle alone.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;
using static Level12Tests;

/// <summary>
/// Level 14 in the order of its chain (its hint rows repeat level 12's): bed, window and obstacles,
/// computer tiles, balls, capsule box, door card, then the Updates panel. Assumed where the code leaves it
/// open: zooms are reached from the room, the bed's WindowZoomCollider leads to the window; handlers with
/// only ObjectClick also get the drags (CallingParentClass MouseDragMethod "ObjectClick"); the ball hit
/// zones are the BallHighlight objects (trigger, kinematic body); the open door behind DoorClose is a
/// NextLevel of level 14. Every zoom has its back button.
/// </summary>
public class Level14Tests
{
	/// <summary>
	/// Names are listed in the order the rooms are registered; Backs gives each of these a back
	/// button at the end of the build.
	/// </summary>
	static readonly string[] Zooms = { "BedZoom", "WindowZoom", "ComputerZoom", "BallZoom", "CapsuleZoom", "DoorZoom" };
	static readonly string[] Balls = { "BlueBall", "GreenBall", "OrangeBall", "PinkBall", "RedBall", "YellowBall" };

	/// <summary>
	/// Takes a screen type so the capsule fact can run on a smaller screen, where its stop height
	/// is scaled.
	/// </summary>
	static void Level(string screen = "XDPI")
	{
		Play.Level("Scene_14", 14, (cam, all) =>
		{
			cam.GetComponent<GameClass>().ResolutionType = screen;
			Room(cam, all, Zooms, new string[0], new string[0]);
			GameObject z = Play.Obj("BedZoom", all, 0, 0, typeof(S14_WindowBed));
			Play.Drag("PWBedMove", z, 0, 0, z, "S14_WindowBed");
			Play.Go("WindowZoomCollider", z, 2, 2, "WindowZoom");

			z = Play.Obj("WindowZoom", all, 0, 0, typeof(S14_WindowZoom));
			Click("PWOpenWindowKnife", z, 2, 2);
			Art(z, 0, 2, "PWWindowSlide", "InsideWindow", "jumpCollider");
			// The inside of the window starts hidden; the knife's click is what brings it up.
			Play.Find("InsideWindow").SetActive(false);
			for (int i = 1; i < 5; i++) Click("PWObstacles" + i, z, 0, 2 - i);

			z = Play.Obj("ComputerZoom", all, 0, 0, typeof(S14_Computer));
			Art(z, 0, 2, "MoleculeStructureClue");
			GameObject puzzle = Play.Obj("Puzzle", z, 0, 0);
			// The tiles hang under Puzzle, but ParentClass points at the zoom, so their clicks and
			// drags reach the S14_Computer component there.
			for (int i = 1; i < 7; i++) Play.Drag("ComputerPuzzle" + i, puzzle, -3.5f + i, 0, puzzle, "S14_Computer").GetComponent<CallingParentClass>().ParentClass = z;

			z = Play.Obj("BallZoom", all, 0, 0, typeof(S14_BallStructure));
			for (int i = 0; i < 6; i++)
			{
				// Each ball sits at x = -2.5 + i with its hit zone 3 units above it at y = 1.5.
				// Both use 0.4-unit boxes, so a ball meets only its own zone when lifted straight
				// up.
				Play.Drag(Balls[i], z, -2.5f + i, -1.5f, z, "S14_BallStructure", "ObjectRelease").GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
				GameObject hit = Play.Spot("BallHighlight" + i, z, -2.5f + i, 1.5f, typeof(Rigidbody2D), typeof(S14_HittingBall));
				// count tells each hit zone which ball position it stands for, 0 to 5.
				hit.GetComponent<S14_HittingBall>().count = i;
				hit.GetComponent<BoxCollider2D>().isTrigger = true;
				hit.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
			}
			Art(z, 0, 2.5f, "BallStructureShelfOpen");

			z = Play.Obj("CapsuleZoom", all, 0, 0, typeof(S14_Capsule));
			Click("SCapsuleBoxCapsule", z, 0, 2.5f);
			Art(z, 0, 0, "SCapsuleBoxOpen");

			z = Play.Obj("DoorZoom", all, 0, 0, typeof(S14_NextLevel));
			Click("DoorCard", z, -2, 1);
			Art(z, -2, 2, "GreenBulb", "RedBulb");
			Play.Spot<NextLevel>("DoorNextLevel", z, 1, 0).CurrentLevel = 14;
			// DoorClose covers DoorNextLevel at the same spot, so a click there lands on the
			// closed door until the card opens it.
			Play.Spot("DoorClose", z, 1, 0);
			Backs(Zooms);
		}, typeof(Scene3Camera));
	}

	/// <summary>An object whose clicks and drags both go to the zoom script's ObjectClick.</summary>
	static void Click(string name, GameObject zoom, float x, float y)
	{
		// GetComponent<MonoBehaviour> finds the zoom's script, such as S14_WindowZoom, and its
		// type name is used as the handler; both clicks and drags go to ObjectClick.
		Play.Drag(name, zoom, x, y, zoom, zoom.GetComponent<MonoBehaviour>().GetType().Name).GetComponent<CallingParentClass>().MouseDragMethod = "ObjectClick";
	}

	[Fact]
	public void L14_bed_pushed_right_to_its_stop_reveals_the_way_to_the_window()
	{
		Level();
		Open("BedZoom");
		Engine.Drag(Play.Find("PWBedMove"), new Vector3(1, 0));
		Assert.False(Play.Shown("WindowZoomCollider"));
		// A push to x = 1 falls short, while a push to 3 stops at 1.25, the position where the way
		// to the window opens.
		Engine.Drag(Play.Find("PWBedMove"), new Vector3(3, 0));
		Assert.Equal(1.25f, Play.Find("PWBedMove").transform.position.x);
		Play.Click("WindowZoomCollider", 0.1f);
		Assert.True(Play.Shown("WindowZoom"));
		Play.NoErrors();
	}

	[Fact]
	public void L14_knife_opens_the_window_and_obstacles_pushed_aside_show_the_jump_collider()
	{
		Level();
		Open("WindowZoom");
		Play.Click("PWOpenWindowKnife", 0.1f);
		Assert.True(Play.Shown("InsideWindow") && !Play.Shown("PWOpenWindowKnife"));
		Assert.Equal(-3.95f, Play.Find("PWWindowSlide").transform.position.x);
		Assert.False(Play.Shown("jumpCollider"));
		// Obstacles 1 and 2 are pushed left to -3 and 3 and 4 right to 3, each staying in its own
		// row; only after all four moves does the jump collider show.
		for (int i = 1; i < 5; i++) Engine.Drag(Play.Find("PWObstacles" + i), new Vector3(i < 3 ? -3 : 3, 2 - i));
		Assert.True(Play.Shown("jumpCollider"));
		Play.NoErrors();
	}

	[Fact]
	public void L14_computer_tiles_swapped_back_to_their_places_show_the_molecule_clue()
	{
		Level();
		Open("ComputerZoom");
		// A tile counts as being in slot s when its x is within 0.01 of -2.5 + s. Each slot in
		// turn gets its right tile by clicking the tile there and then the tile that belongs
		// there, so there are at most six swaps.
		Func<int, int> tileAt = slot => Enumerable.Range(1, 6).First(t => Math.Abs(Play.Find("ComputerPuzzle" + t).transform.position.x - (-2.5f + slot)) < 0.01f);
		for (int s = 0; s < 6; s++)
			if (tileAt(s) != s + 1) { Play.Click("ComputerPuzzle" + tileAt(s), 0.1f); Play.Click("ComputerPuzzle" + (s + 1), 0.1f); }
		Assert.True(Play.Shown("MoleculeStructureClue"));
		Play.NoErrors();
	}

	[Fact]
	public void L14_balls_dropped_on_the_hit_zones_then_swapped_into_order_open_the_shelf()
	{
		Level();
		Open("BallZoom");
		// Each ball is lifted 3 units onto the hit zone above it, which hides that zone's
		// highlight.
		foreach (string b in Balls) Engine.Drag(Play.Find(b), Play.Find(b).transform.position + new Vector3(0, 3));
		Assert.False(Play.Shown("BallHighlight0"));
		string[] answer = { "RedBall", "BlueBall", "YellowBall", "GreenBall", "OrangeBall", "PinkBall" };
		Func<int, string> ballAt = slot => Balls.First(b => Math.Abs(Play.Find(b).transform.position.x - (-2.5f + slot)) < 0.01f);
		for (int s = 0; s < 6; s++)
			if (ballAt(s) != answer[s]) { Assert.False(Play.Shown("BallStructureShelfOpen")); Play.Click(ballAt(s), 0.1f); Play.Click(answer[s], 0.1f); }
		Assert.True(Play.Shown("BallStructureShelfOpen"));
		Play.NoErrors();
	}

	[Fact]
	public void L14_capsule_slid_down_to_its_stop_opens_the_box()
	{
		Level("HDPI");
		Open("CapsuleZoom");
		Engine.Drag(Play.Find("SCapsuleBoxCapsule"), new Vector3(0, 2));
		Assert.False(Play.Shown("SCapsuleBoxOpen"));
		Engine.Drag(Play.Find("SCapsuleBoxCapsule"), new Vector3(0, 0));
		Assert.True(Play.Shown("SCapsuleBoxOpen"));
		Assert.Equal(1.37f * 480 / 640, Play.Find("SCapsuleBoxCapsule").transform.position.y, 3); // its stop, scaled as a height
		Play.NoErrors();
	}

	[Fact]
	public void L14_card_swiped_down_opens_the_door_and_leaving_shows_the_updates_panel()
	{
		Level();
		Open("DoorZoom");
		// While the door is shut, the click lands on DoorClose rather than on the exit.
		Assert.Equal("DoorClose", Play.Click("DoorNextLevel", 0.1f));
		Engine.Drag(Play.Find("DoorCard"), new Vector3(-2, -1));
		Assert.True(Play.Shown("GreenBulb") && !Play.Shown("RedBulb") && !Play.Shown("DoorClose"));
		Play.Click("DoorNextLevel");
		Assert.True(Play.Shown("Updates"));
		// Leaving shows the Updates panel in place of loading a new scene, so the loaded scene is
		// still Scene_14.
		Assert.Equal("Scene_14", Application.loadedLevelName);
		Play.NoErrors();
	}
}
