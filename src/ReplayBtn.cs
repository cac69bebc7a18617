/*
 * Clicking hides the caught animation and reloads the current scene, after reading currentLevel
 * from PlayerPrefs.
 */
using UnityEngine;

public class ReplayBtn : MonoBehaviour 
{
	public int currentLevel;
	private string LevelName;
	void Start () {
	}
	
	void Update () {
	
	}
	void OnMouseDown()
	{
		currentLevel = PlayerPrefs.GetInt("CurrentLevel");
		GameController.controller.showHideAtCaughtAnim(false);
		Application.LoadLevel(Application.loadedLevel);
	}
}
