/*
 * Handles clicks on the staff room door. With the ID card selected, it shows the card on the door,
 * takes the card from the inventory and disables the collider. Otherwise, while Scene4_All's
 * animationOnce flag is false, it switches to the "SecurityConversation" sub-scene.
 */
using UnityEngine;
using EscapeGame;

public class Scene4_StaffRoomDoor : MonoBehaviour {
	public GameObject AllGO;
	Scene4_All SA;
	GameObject IdCard;
	InventaryClass IC;
	int count;
	GameClass GC;
	// Use this for initialization
	void Start () {
		IC = Camera.main.GetComponent<InventaryClass>();
		IdCard = Extensions.Search(transform,"IDCard").gameObject;
		IdCard.SetActive(false);
		GC = Camera.main.GetComponent<GameClass>();
		SA = AllGO.GetComponent<Scene4_All>();
	}
	
	void OnMouseDown(){
		if (IC.SelectedInventary == "InventoryIDCard") {
			IdCard.SetActive(true);
			IC.RemoveInventary("InventoryIDCard");
			GetComponent<BoxCollider2D> ().enabled = false;
		}else if(!SA.animationOnce){
			GC.HideAll();
			GC.HideAndShowObject("SecurityConversation");
		}
	}
}
