using UnityEngine;

/// <summary>
/// The fallen key can be collected only when the mat was laid beforehand.
/// </summary>
public class Scene2_Key_Fall : MonoBehaviour {
	Scene2Camera MC;
	InventaryClass IC;
	// Use this for initialization
	void Start () {
		MC = Camera.main.GetComponent<Scene2Camera>();
		IC = Camera.main.GetComponent<InventaryClass>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 
	void OnMouseDown(){
		if(MC.matEnabled){
			IC.AddInventary("InventoryItem_StaffroomKey");
			Destroy(gameObject);
		}
	}
}
