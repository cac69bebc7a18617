/*
 * Puts the shared "TextPanel1280" game sprite on this object's SpriteRenderer at start, if it has
 * one.
 */
using UnityEngine;
public class KeyTextScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		SpriteRenderer keyTextSR = GetComponent<SpriteRenderer> ();
		if (keyTextSR != null) {
			keyTextSR.sprite = GameController.controller.getGameSprite("TextPanel1280");
		}
	}
}
