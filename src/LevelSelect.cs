using UnityEngine;

/// <summary>
/// The way into the levels: "PlayBtn" on the home screen opens LevelScene, and there "Level1" to
/// "Level14" enter a level, up to the one after the last completed.
/// </summary>
public class LevelSelect : MonoBehaviour {

	public void ObjectClick(string name)
	{
		if (name == "PlayBtn")
		{
			GameController.controller.loadLevel("LevelScene");
			return;
		}
		// "Level5" gives 5; completedLevel "Level3" lets levels 1 to 4 in.
		int level = int.Parse(name.Substring(5));
		if (level > int.Parse(GameController.controller.getcompletedLevel().Substring(5)) + 1)
		{
			print ("locked: " + name);
			return;
		}
		GameController.controller.setCurrentLevel(level);
		// Scene names use two digits, as NextLevel's.
		GameController.controller.loadLevel(level < 10 ? "Scene_0" + level : "Scene_" + level);
	}
}
