/*
 * The post-operative door: each click sets AutoIncrementCounter.DoorOpened and hides PrevBtn. The
 * first two clicks step through two door-opening sprites, and the third click moves to the next
 * level.
 */
using UnityEngine;

public class S7_PostOperative : MonoBehaviour {

	private Sprite[]  SpriteArray;
	public GameObject PrevBtn;
	private int count;
	private AutoIncrementCounter AC;
	private GameClass GC;
	// Use this for initialization
	void Start () {

		AC = Camera.main.GetComponent<AutoIncrementCounter>();
		GC = Camera.main.GetComponent<GameClass>();

		SpriteArray = GC.getSceneSprites (new string[] {"PostOperativeDoorOpen2","PostOperativeDoorOpen3"
		});
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		// Raising the flag ends a running countdown at its next tick and is picked up by
		// S7_InterComText.
		AC.DoorOpened = true;
		PrevBtn.SetActive (false);
		if (count < SpriteArray.Length) {
			GetComponent<SpriteRenderer>().sprite = SpriteArray[count];
			count++;
		} 
		else 
		{
			// Level 6, for example, stores 7 and loads "Scene_07".
			int nextLevel = GameController.controller.getCurrentLevel() + 1;
			GameController.controller.setCurrentLevel(nextLevel);
			GameController.controller.loadLevel("Scene_0" + nextLevel);
		}
	}
}
