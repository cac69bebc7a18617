/*
 * Clicking the pin inventory item selects it and records the active sub-scene other than "Pin",
 * which Scene5_Pin_Prev later restores. It then opens the "Pin" view, but only until Scene5_PinGO
 * sets pinSpriteComp.
 */
using UnityEngine;

public class Scene5_InventaryPin : MonoBehaviour {

	GameClass GC;
	InventaryClass IC;
	public bool pinSpriteComp;
	public GameObject CurrentGameObject;
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
		IC = Camera.main.GetComponent<InventaryClass>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		IC.showSelectedInv(name);
		for(int i = 0; i < GC.GameSubScenes.Count; i ++){
			// If several sub-scenes are active, the last one in the list wins.
			if(GC.GameSubScenes[i].activeSelf && GC.GameSubScenes[i].name != "Pin"){
				CurrentGameObject = GC.GameSubScenes[i];
			}
		}
		if(!pinSpriteComp) {
			GC.HideAndShowObject("Pin");
		}
	}
}
