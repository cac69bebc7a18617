/*
 * Resets the corridor staff door view each time this object is enabled. The door object shows and
 * the zoomed close view hides. When the AutoIncrementCounter object is active, the door's first
 * two children are hidden as well. Start finds these objects by name and sets the door label from
 * language column 7.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class Scene4_StaffRoomDoorAwake : MonoBehaviour {
	GameObject CorStaffDoor;
	GameObject CorridorStaffroomDoorZoomClose;
	GameObject StaffRoomDoorText;
	GameObject AutoIncrementCounter;

	// Use this for initialization
	void Start () {
		CorStaffDoor = Extensions.Search(transform,"CorStaffDoor").gameObject;
		AutoIncrementCounter = Extensions.Search(GameObject.Find ("AllGameObject").transform,"AutoIncrementCounter").gameObject;
		CorridorStaffroomDoorZoomClose = Extensions.Search(transform,"CorridorStaffroomDoorZoomClose").gameObject;
		StaffRoomDoorText = Extensions.Search(transform,"StaffRoomDoorText").gameObject;
		StaffRoomDoorText.GetComponent<Text>().text = GameController.controller.LanguageColumn[7];
	}
	void OnEnable(){
		// OnEnable runs before Start on the first enable, while these references are still null,
		// so this check skips that first pass.
		if(CorStaffDoor != null){
			CorStaffDoor.SetActive(true);
			CorridorStaffroomDoorZoomClose.SetActive(false);
			if(AutoIncrementCounter.activeSelf){
				CorStaffDoor.transform.GetChild (0).gameObject.SetActive (false);
				CorStaffDoor.transform.GetChild (1).gameObject.SetActive (false);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
