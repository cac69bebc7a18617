/*
 * Back button for the pin view. It takes the sub-scene that Scene5_InventaryPin recorded when the
 * pin was opened, hides all sub-scenes, shows that one again and re-shows the selected inventory
 * item.
 */
using UnityEngine;

public class Scene5_Pin_Prev : MonoBehaviour {
	GameClass GC;
	InventaryClass IC;
	GameObject PinInventoryGo;
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
		IC =  Camera.main.GetComponent<InventaryClass>();
		// GameObject.Find only returns active objects, so "Pin_Inventory" must be active when
		// Start runs.
		PinInventoryGo = GameObject.Find ("Pin_Inventory");
		SpriteRenderer backButtenSR = GetComponent<SpriteRenderer> ();
		if (backButtenSR != null) {
			backButtenSR.sprite = GameController.controller.getGameSprite("BackBtn");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		GameObject PreviousObject =PinInventoryGo.GetComponent<Scene5_InventaryPin>().CurrentGameObject;
		GC.HideAll();
		PreviousObject.SetActive(true);
		IC.showSelectedInv(IC.SelectedInventary);
	}
}
