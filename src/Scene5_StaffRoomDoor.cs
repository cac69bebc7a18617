/*
 * Opens the staff room door with the opened pin. Clicking the closed zoom with "PinOpen_Inventory"
 * selected places the pin on the door and consumes it. Dragging the pin then counts strokes:
 * rising above upperLimitY counts one, and falling below lowerLimitY re-arms the count. On a drop
 * while the count is five, the open view shows and DoorOpened is set; Scene5_All reads that flag.
 */
using UnityEngine;
using EscapeGame;

public class Scene5_StaffRoomDoor : MonoBehaviour {

	InventaryClass IC;
	GameObject UPinOnDoor;
	GameObject StaffAcessRoomZoomOpen;
	GameObject StaffAcessRoomZoomClose;
	float upperLimitY;
	float lowerLimitY;
	bool atUpperLimit;
	public int count;
	public bool DoorOpened;
	GameClass GC;
	float strokeCount;
	// Use this for initialization

	void Start () {
		IC = Camera.main.GetComponent<InventaryClass>();
		UPinOnDoor = Extensions.Search(transform,"UPinOnDoor").gameObject;
		StaffAcessRoomZoomOpen = Extensions.Search(transform,"StaffAcessRoomZoomOpen").gameObject;
		StaffAcessRoomZoomClose = Extensions.Search(transform,"StaffAcessRoomZoomClose").gameObject;
		// upperLimitY adds a resolved 0.4 to the pin's resolved height. lowerLimitY adds a
		// resolved -0.4 back onto that value.
		upperLimitY = screenResolver.resolverY(UPinOnDoor.transform.position.y) + screenResolver.resolverY(0.4f);
		UPinOnDoor.SetActive(false);
		lowerLimitY = upperLimitY + screenResolver.resolverY(-0.4f);
		GC = Camera.main.GetComponent<GameClass>();
		StaffAcessRoomZoomOpen.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ObjectDrag(string name){
		switch(name){
		case "UPinOnDoor":
			Debug.Log(name);
			Vector2 dragP = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// atUpperLimit makes each rise count only once, until the pin drops below the lower
			// limit again.
			if(dragP.y > upperLimitY && !atUpperLimit){
				atUpperLimit = true;
				strokeCount ++;
			}
			if(dragP.y < lowerLimitY){
				atUpperLimit = false;
				// Only an exact count of five opens the door; this can repeat on later drops while
				// the count stays at five.
				if(strokeCount == 5){
					StaffAcessRoomZoomOpen.SetActive(true);
					Debug.Log("StaffDressingRoom" + DoorOpened);
					DoorOpened = true;
					GameController.controller.setHintVr(2);
				}
			}
			// y is clamped between lowerLimitY and 0. The pin then turns -45 degrees per unit
			// above the lower limit, so 0.2 above gives a rotation of -9.
			dragP.y = Mathf.Clamp(dragP.y, lowerLimitY , 0);
			float rotz = 0-(dragP.y - lowerLimitY)*45;
			Debug.Log("rotate value" + (lowerLimitY-dragP.y) );
			LeanTween.rotateZ(UPinOnDoor, rotz, 0.1f);
			break;
		}
	}
	public void ObjectClick(string name){
		switch(name){
		case "StaffAcessRoomZoomClose":
			// Any other selected item leaves the door unchanged.
			if(IC.SelectedInventary == "PinOpen_Inventory"){
				IC.RemoveInventary("PinOpen_Inventory");
				UPinOnDoor.SetActive(true);
				StaffAcessRoomZoomClose.GetComponent<BoxCollider2D>().enabled = false;
			}
			break;
		}
	}
}
