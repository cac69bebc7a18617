/*
 * Opens the cloth locker when it is clicked with "LockerKey1_Inventory" selected. It shows the
 * open locker, plays its sound, destroys this collider so the locker cannot be clicked again, and
 * removes the key from the inventory.
 */
using UnityEngine;
using EscapeGame;

public class Scene5_ClothLocker : MonoBehaviour {
	InventaryClass IC;
	SoundClass Sc;
	public GameObject ClothLockerOpen;
	// Use this for initialization
	void Start () {
		IC = Camera.main.GetComponent<InventaryClass>();
		ClothLockerOpen.SetActive(false);
		Sc = Camera.main.GetComponent<SoundClass>();
	}

		
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		if (IC.SelectedInventary == "LockerKey1_Inventory") {
			ClothLockerOpen.SetActive(true);
			Sc.playSound(ClothLockerOpen);
			Destroy(GetComponent<BoxCollider2D>());
			IC.RemoveInventary("LockerKey1_Inventory");
		}
	}
}
