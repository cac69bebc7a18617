using UnityEngine;

public class Scene2_Exit_Window : MonoBehaviour {
	GameClass GC;
	public GameObject ExitSecurity;
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Switches to the exit view and resets the guard to its starting spot beside the door.
	/// </summary>
	void OnMouseDown(){
		GC.HideAll();
		GC.HideAndShowObject("Exit",null);
		ExitSecurity.transform.position = new Vector2(2f, 0);
	}
}
