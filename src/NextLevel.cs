/*
 * Loads the next level scene when clicked, and hides an optional previous-level button each time
 * this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextLevel : MonoBehaviour {
	public int CurrentLevel;
	public GameObject prevBtnGO;
	GameObject LevelText;
	Text LevelTextScript;
	// Use this for initialization
	void Start () {
		LevelText = GameObject.Find("LevelText");
		LevelTextScript = LevelText.GetComponent<Text>();
	}
	void OnEnable()
	{
		if(prevBtnGO != null)
		{
			prevBtnGO.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		// Switched off first so that further clicks do not advance the level again while the scene
		// loads.
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		int level = GameController.controller.getCurrentLevel()+1;
		GameController.controller.setCurrentLevel(level);
		// Levels below 10 get a leading zero: level 3 loads Scene_03 and level 12 loads Scene_12.
		// The label then reads Level3, with no space.
		if (level < 10)
		{
			GameController.controller.loadLevel("Scene_0"+level);
		}
		else
		{
			GameController.controller.loadLevel("Scene_"+level);
		}
		LevelTextScript.text = "Level"+level;
	}
}
