/*
 * Advances the pin image on each click, through the sprites "Pin2", "Pin3" and "Pin4". Once every
 * sprite has been shown, it marks the pin done on Scene5_InventaryPin and swaps "Pin_Inventory"
 * for "PinOpen_Inventory". After a three-second tween it returns to the parent scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class Scene5_PinGO : MonoBehaviour {
	public GameObject InventaryPin;
	GameClass GC;
	Scene5_InventaryPin InvPin; 
	public int count;
	InventaryClass IC;
	public List<Sprite> SpriteArray = new List<Sprite>();
	// Use this for initialization
	void Start () {
		InvPin = InventaryPin.GetComponent<Scene5_InventaryPin>();
		IC  = Camera.main.GetComponent<InventaryClass>();
		GC = Camera.main.GetComponent<GameClass>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		// The list needs at least three entries, since slots 0 to 2 are overwritten on every
		// click.
		SpriteArray[0] = GC.FindSprite ("Pin2");
		SpriteArray[1] = GC.FindSprite ("Pin3");
		SpriteArray[2] = GC.FindSprite ("Pin4");
		if(count < SpriteArray.Count) {
			GetComponent<SpriteRenderer>().sprite = SpriteArray[count];
			count ++;
		}
		// With three sprites, the third click brings count to 3 and triggers the swap. The
		// collider is then disabled, so this runs once.
		if(count == SpriteArray.Count){
			InvPin.pinSpriteComp = true;
			IC.RemoveInventary("Pin_Inventory");
			IC.AddInventary("PinOpen_Inventory");
			LeanTween.alpha(gameObject,1f, 3f).setOnComplete(animationComplete);
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	void animationComplete(){
		GC.HideAll();
		GC.showParent();
	}
}
