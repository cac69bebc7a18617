/*
 * Runs a drying step. Start hides the water, pad and air children and disables the pad's collider.
 * ObjectClick, chosen by clicked name, swaps the wet pad item for a shown pad whose water fades
 * out, and a later click on that pad returns the dry pad item.
 */
using UnityEngine;
using EscapeGame;
public class Dryer : MonoBehaviour {
    GameObject DryerCollider;
    GameObject DryerUltrasoundPad;
    GameObject DryerAir;
    GameObject WaterOnPad;

    InventaryClass IC;
	// Use this for initialization
	void Start() {
        IC = Camera.main.GetComponent<InventaryClass>();
	    DryerCollider = transform.Search("DryerCollider").gameObject;
	    DryerUltrasoundPad = transform.Search("DryerUltrasoundPad").gameObject;
	    DryerAir = transform.Search("DryerAir").gameObject;
	    WaterOnPad = transform.Search("WaterOnPad").gameObject;


		WaterOnPad.SetActive(false);
		DryerUltrasoundPad.SetActive (false);
		DryerAir.SetActive (false);
		DryerUltrasoundPad.GetComponent<BoxCollider2D>().enabled = false;
	
	}

	public void ObjectClick(string name) {
	    switch (name){
	        case "DryerCollider":
	            if (IC.SelectedInventary == "13InventoryPadWater") {
	                WaterOnPad.SetActive(true);
	                DryerUltrasoundPad.SetActive(true);
	                DryerAir.SetActive(true);
	                // Fades the water to alpha 0 over one second; the pad's collider is enabled
	                // only in the completion callback, so the pad cannot be picked up while the
	                // fade runs.
	                LeanTween.alpha(WaterOnPad, 0, 1).setOnComplete(animationComplete);
	                DryerCollider.SetActive(false);
	                IC.RemoveInventary("13InventoryPadWater");
	            }
	            break;
            case "DryerUltrasoundPad":
                IC.AddInventary("13InventoryPad");
                DryerUltrasoundPad.SetActive(false);
                break;
            }
	}

	void animationComplete(){
	    DryerUltrasoundPad.GetComponent<BoxCollider2D>().enabled = true;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
