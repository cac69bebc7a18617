/*
 * Registers seven name pairs with GameClass.setSceneDiffSprites when the scene starts. Six names
 * pair with TabTickMark and one pairs with CodePanel4Num.
 */
using UnityEngine;

public class Scene6Script : MonoBehaviour {

	private GameClass GC;

	private string[,] diffTextureArr = new string[,] 
	{
		{"00126","TabTickMark"},{"00127","TabTickMark"},{"00128","TabTickMark"},
		{"00129","TabTickMark"},{"00130","TabTickMark"},{"00131","TabTickMark"},
		{"CupBoardPin","CodePanel4Num"}
	};

	// Use this for initialization
	void Start () {

		GC = Camera.main.GetComponent<GameClass> ();
		GC.setSceneDiffSprites(diffTextureArr);

	}
}
