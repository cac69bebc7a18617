/*
 * On every physics step, casts a 2D ray straight up from this object. It sends a two-item array to
 * the named method on the named component of AllGo: this object's name, then the name of the
 * object hit, or an empty string when nothing is hit.
 */
using UnityEngine;

public class Scene4_Wire : MonoBehaviour {
	public GameObject AllGo;
	public string ClassName;
	public string MethodName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void FixedUpdate(){
		
		RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.up);
		string[] text = new string[2];
		text [0] = gameObject.name;
		if (hit.collider != null) {
			text [1] = hit.collider.gameObject.name;
			AllGo.GetComponent(ClassName).SendMessage (MethodName, text);
		} else {
			text [1] = string.Empty;
			AllGo.GetComponent(ClassName).SendMessage (MethodName, text);
		}
	}
}
