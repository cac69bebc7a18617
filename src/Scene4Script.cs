/*
 * At Start, this passes a fixed table of sprite-name pairs to the GameClass on the main camera
 * through setSceneDiffSprites. How the pairs are used depends on that method.
 */
using UnityEngine;
using EscapeGame;

public class Scene4Script : MonoBehaviour
{
	
	GameClass GC;
	
	/// <summary>
	/// Each row pairs an object name with a second name. Several rows share one second name, such
	/// as the six Knob entries.
	/// </summary>
	private string[,] diffTextureArr =
	{
		{"CaughtSecurityGuard",	"SecurityGuard"},
		{"SecurityGuardCaught",	"SecurityGuard"},
		
		{"Knob1","Knob"},
		{"Knob2","Knob"},
		{"Knob3","Knob"},
		{"Knob4","Knob"},
		{"Knob5","Knob"},
		{"Knob6","Knob"},
		
		{"BlueWire1",	"BlueWire"},
		{"RedWire1",	"RedWire"},
		{"YellowWire1",	"YellowWire"},
		{"GreenWire1",	"GreenWire"},
		
		{"MoniterZoomInner", "MoniterZoom"},
		
		{"ConvControlRoomDoorZoom","ControlRoomDoorZoom"},
		{"ConvControlRoomDoorOpen","ControlRoomDoorOpen"},
		
		{"CorStaffDoor 1","CorStaffDoor"}
	};
	
	
	// Use this for initialization
	void Start () 
	{
		GC = Camera.main.GetComponent<GameClass>();
		GC.setSceneDiffSprites(diffTextureArr);
	}
}
