/*
 * Toggles one keypad button on the computer screen. Each click flips its pressed state, tints the
 * button translucent green or clears the tint, and adds or removes this object's name on the
 * Computer_Pin of "ComputerFront", keeping its count in step.
 */
using UnityEngine;

public class Scene4_Computer_Pin : MonoBehaviour {
	public bool pressed;
	Computer_Pin MC;
	SpriteRenderer sprite;
	// Use this for initialization
	void Start () {
	
		MC = GameObject.Find("ComputerFront").GetComponent<Computer_Pin>();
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
