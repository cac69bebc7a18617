/*
 * Registers pairs of sprite names with GameClass.setSceneDiffSprites at start; each row pairs two
 * names, such as CleanerWaterSpill1 with CleanerWaterSpill.
 */
using UnityEngine;
using EscapeGame;

public class Scene10Script : MonoBehaviour {
	GameClass GC;
	string[,] diffTextureArr = { { "CleanerWaterSpill1", "CleanerWaterSpill" }, { "T-Shirt 1","T-Shirt" }, {"InventoryScissor", "Inventory_Scissor" } };
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass> ();
		GC.setSceneDiffSprites (diffTextureArr);
	}
}
