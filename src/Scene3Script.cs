/*
 * Registers four pairs of sprite names with GameClass through setSceneDiffSprites once, when the
 * scene starts.
 */
using UnityEngine;

public class Scene3Script : MonoBehaviour {
    //Sprite Array
    string[,] diffTextureArr = { { "BlueBulbBig1", "BlueBulbBig" }, { "PinkBulbBig1", "PinkBulbBig" }, { "GreenBulbBig1", "GreenBulbBig" }, { "PaperInventory 1", "PaperInventory" } };
    GameClass GC;//game class
	// Use this for initialization
	void Start () {
        GC = Camera.main.GetComponent<GameClass>();
        GC.setSceneDiffSprites(diffTextureArr);
	}
	
}
