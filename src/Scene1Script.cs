/*
 * Passes a two-column table of name pairs to GameClass.setSceneDiffSprites once, when the scene
 * starts.
 */
using EscapeGame;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using System;


public class Scene1Script : MonoBehaviour {
	GameClass GC;
	/// <summary>
	/// Every row is a pair. Several first-column names can share one second-column name, as the two
	/// battery rows share "InventoryItem_Battery".
	/// </summary>
	string[,] diffTextureArr = {
		{"Inventary_Battery","InventoryItem_Battery"},
		{"Inventary_Battery1","InventoryItem_Battery"},
		{"Key","KeyOnDoor"},
		{"DrawyerOpen","DrawerOpen"},
		{"Bg","Wall"},
		{"Room","level1"},
		{"Drawyer","DrawerZoom"},
		{"1InventoryItem_Battery1","1InventoryItem_Battery"},
		{"RemoteZoom","RemoteFront"},
		{"RemoteZoomBack","RemoteBack"},
		{"BatteryRemoteOne","RemoteBack_Battery1"},
		{"BatteryRemoteTwo","RemoteBack_Battery2"},
		{"Locker","LockerClose"},
		{"LockerOpen","LockerOpen1"},
		{"DoorOpen","DoorClose"},
		{"DoorNextLevel","DoorOpen"},
	};
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
		GC.setSceneDiffSprites(diffTextureArr);
	}
}
