/*
 * On start, passes a table of name pairs to the camera's GameClass; each row pairs a scene object
 * name with a second sprite name.
 */
using UnityEngine;
using EscapeGame;
public class Scene2Script : MonoBehaviour {

	GameClass GC;
	string[,] diffTextureArr = new string[,] {
		{ "ExitSecurity1", "ExitSecurity" },
		{"KeyFallAnim", "KeyOnMat"},
		{"KeyInsideMat", "KeyOnMat"},
		{ "PendulumBall1", "PendulumBall" },
        { "PendulumBall2", "PendulumBall" },
        { "PendulumBall3", "PendulumBall" },
        { "PendulumBall4", "PendulumBall" }
		
	};
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
		GC.setSceneDiffSprites(diffTextureArr);
	}
	

}
