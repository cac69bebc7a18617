using UnityEngine;
using System;

public class Scene1_BackClock : MonoBehaviour {
	private bool enabled;
	private InventaryClass IC;
	public bool BatteryRemoved;
	private SoundClass SC;
	// Use this for initialization
	void Start () {
		SC = Camera.main.GetComponent<SoundClass>();
		IC = Camera.main.GetComponent<InventaryClass>();
		changeRotate();
	}
	void OnEnable(){
		enabled = true;
		// SC is null on the first enable, before Start runs, so only later re-enables restart the
		// loop here.
		if(SC != null){

			changeRotate();

		}
	}

	void OnDisable(){
		enabled = false;
	}
	void changeRotate(){
		// The tick loop stops for good once the battery is in the display inventory, has been
		// taken, or this object is disabled.
		if(!IC.DisplayInventary.Contains ("Inventary_Battery") && BatteryRemoved == false && enabled){
			// Cancels any running tween so a restart from OnEnable does not leave two tick loops.
			LeanTween.cancel(this.gameObject);
			SC.playSound(this.gameObject);
			// A full-alpha tween changes nothing visible; it only serves as a 0.9 second timer
			// before the next tick.
			LeanTween.alpha (this.gameObject, 1f, 0.9f).setOnComplete(changeNeedle);
		}
	}

	void changeNeedle(){
		LeanTween.alpha (this.gameObject, 1f, 0.1f).setOnComplete(changeRotate);
	}

	void OnMouseDown(){
		IC.AddInventary("Inventary_Battery");
		this.BatteryRemoved = true;
		this.gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	}
}
