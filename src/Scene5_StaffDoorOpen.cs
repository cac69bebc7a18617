using UnityEngine;

public class Scene5_StaffDoorOpen : MonoBehaviour {
	GameClass GC;
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown (){
		GC.ParentSceneName = "StaffDressingRoom";
	}
}
