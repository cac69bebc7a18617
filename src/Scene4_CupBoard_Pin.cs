/*
 * Toggles one cupboard keypad button. Each click flips its pressed state, tints the button
 * translucent green or clears the tint, and adds or removes this object's name on the CupBoardPin
 * of "Cupboard", keeping its count in step.
 */
using UnityEngine;

public class Scene4_CupBoard_Pin : MonoBehaviour {
	public bool pressed;
	CupBoardPin MC;
	SpriteRenderer sprite;
	// Use this for initialization
	void Start () {
		MC = GameObject.Find("Cupboard").GetComponent<CupBoardPin>();
		sprite = GetComponent<SpriteRenderer>();
		sprite.color = Color.clear;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(!pressed) {
			sprite.color = new Color (0.36f, 0.67f, 0.1f, 0.5f);
			pressed = true;
			MC.AddUserPin(name);
			MC.LockerPinCount ++;
		} else {
			sprite.color = Color.clear;
			pressed = false;
			MC.RemoveUserPin(name);
			MC.LockerPinCount --;
		}
	}
}
