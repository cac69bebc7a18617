/*
 * At start, registers with GameClass a table in which each row pairs a numbered sprite name with
 * its shared base name. For example, "Screw2" is paired with "Screw" and "TapeOnWire0" with
 * "TapeOnWire".
 */
using UnityEngine;
using EscapeGame;
public class Scene4_DuplicateImageScript : MonoBehaviour {
	GameClass GC;
	
	string[,] diffTextureArr = new string[,] {{"Screw0","Screw"},
		{"Screw1","Screw"},{"Screw2","Screw"},{"Screw3","Screw"},
		{"ScrewOut3","ScrewOut"},{"ScrewOut2","ScrewOut"},{"ScrewOut1","ScrewOut"},{"ScrewOut0","ScrewOut"},
		{"TapeOnWire0","TapeOnWire"}, {"TapeOnWire1","TapeOnWire"}, {"TapeOnWire2","TapeOnWire"}, {"TapeOnWire3","TapeOnWire"}};
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
		GC.setSceneDiffSprites(diffTextureArr);
	}
}
