/*
 * Ticks a clock hand once a second: changeRotate steps the angle and waits 0.9 s, and changeNeedle
 * rotates the hand in 0.1 s and calls changeRotate again. This stops once the battery is in the
 * inventory display, the back clock's battery is removed, or the object is disabled.
 */
using UnityEngine;
using System;

public class Scene1_Clock : MonoBehaviour {
	private bool enabled;
	private bool BatteryRemoved;
	private float rotateValue = 6;
	private float currentRotate;
	private InventaryClass IC;
	private SoundClass SC;
	public GameObject Scene1Back;
	private Scene1_BackClock SBC;
	// Use this for initialization
	void Start () {
		SC = Camera.main.GetComponent<SoundClass>();
		IC = Camera.main.GetComponent<InventaryClass>();
		SBC = Scene1Back.GetComponent<Scene1_BackClock>();
		changeRotate();
	}

	void OnEnable(){
		enabled = true;
		if(SC != null){

			changeRotate();

		}
	}

	void OnDisable(){
		enabled = false;
	}

	void changeRotate(){
		if(!IC.DisplayInventary.Contains ("Inventary_Battery") && SBC.BatteryRemoved == false && enabled){
			LeanTween.cancel(this.gameObject);

			// Each tick moves 6 degrees. From 0 the first tick gives -6, which wraps to 360, and
			// the next ticks give 354 and 348.
			currentRotate = currentRotate - rotateValue;
			if(currentRotate <= 0){
				currentRotate = 360;
			}
			
			SC.playSound(this.gameObject);
			LeanTween.alpha (this.gameObject, 1f, 0.9f).setOnComplete(changeNeedle);
		}
	}

	void changeNeedle(){
		LeanTween.rotateZ(this.gameObject, currentRotate, 0.1f).setOnComplete(changeRotate);
	}
	// Update is called once per frame
	void Update () {
	}
}
