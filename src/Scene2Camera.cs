using UnityEngine;
using System.Linq;
using EscapeGame;
using System.Collections.Generic;
/// <summary>
/// Sets up the level's scenes, inventory and random padlock code, and shows a glow under the finger
/// while pressed.
/// </summary>
public class Scene2Camera : MonoBehaviour {

	GameClass GClass;
	GameObject Room;
	InventaryClass IClass;
	public string InventaryObj;
	public bool matEnabled = false;
	public bool glassBroken = false;
	public bool keyTaken = false;
	public string[] InventaryFoundName;
	public string[] InventaryFoundGameObj;
	public List<string> PendulumNo;
	public GameObject TouchSpriteGameObject;
	// Use this for initialization
	void Start () {
		TouchSpriteGameObject = GameController.controller.getTouchGlow();
		TouchSpriteGameObject.SetActive(false);
    	// The code is picked once per level load and handed to the padlock, so the pendulum clue
    	// and the lock always share it; it fills the list in place, as the pendulum may hold it already.
    	PendulumNo.AddRange(RandomNumberClass.getRandomNumberList(3, 1, 4));
		Debug.Log("PendulumNo"+PendulumNo);
        GameObject.Find("StoreroomDoorGo").GetComponent<PadKeyLocker>().Change_Pin_No = PendulumNo.ToArray();

		GClass = GetComponent<GameClass>();
		IClass = GetComponent<InventaryClass>();
		// Names must match the scene objects; "Hall" is the one shown first.
		string[] scenes  = new string[]{"Hall","Pendulum","StoreroomDoorGo","StoreRoom","Exit","StaffRoom","StaffRoomZoom","KeyFallingArea"};
		string[] InventaryName = new string[]{"2Inventory_Cutter","InventoryItem_Hammer","InventoryItem_Rod","InventoryItem_StaffroomKey","InventoryItem_Mat"};
		GClass.AddSubScenes(scenes);
		GClass.ParentSceneName = "Hall";
		GClass.showParent();
		IClass.AddInventaryObj(InventaryName);
		IClass.AddInventaryFoundNamesObj(InventaryFoundName);
		IClass.AddInventaryFoundObj(InventaryFoundGameObj);
		IClass.hideAllInventary();
	}

	void OnGUI(){

	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown (0)){

			TouchSpriteGameObject.SetActive(true);
			Vector2 mainmousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchSpriteGameObject.transform.position = mainmousePosition;
		}
		if(Input.GetMouseButtonUp (0)){
			TouchSpriteGameObject.SetActive(false);
		}
	}
}
