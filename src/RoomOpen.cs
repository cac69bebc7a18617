/*
 * Gates a door behind a key: the first click with the key selected consumes it and reveals KeyGo,
 * and any later click hands off to GameClass to show "DoorNextLevel".
 */
using UnityEngine.UI;
using UnityEngine;
using System;


public class RoomOpen : MonoBehaviour {
	GameClass GC;
	InventaryClass IC;
	SoundClass Sc;
	public GameObject KeyGo;
	public int count;
	// Use this for initialization

	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
		IC = Camera.main.GetComponent<InventaryClass>();
		Sc = Camera.main.GetComponent<SoundClass>();
		KeyGo.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown(){
		// count is a one-way flag, and clicks without the key leave it at 0.
		if(count == 0){
			if(IC.SelectedInventary == "InventoryItem_Key"){
				IC.RemoveInventary("InventoryItem_Key");
				count = count + 1;
				KeyGo.SetActive (true);
			}
		}else{
			GC.HideAll();
			GC.HideAndShowObject("DoorNextLevel",null);

		}
	}
}
