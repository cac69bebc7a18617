/*
 * Drives the cupboard steps in order: using the 11InventoryMSymbol item on CupboardBg shows the
 * symbol and removes the item, clicking the symbol shows CupboardOpen, and clicking the coat
 * destroys it and fades in ManWithCoat. When that fade ends, animationComplete fades the man out
 * again and sets coatTaken, which is what lets LockerZoomCollider open the LockerZoom view.
 */
using UnityEngine;


using UnityEngine.UI;
using EscapeGame;

public class S11_CupBoard : MonoBehaviour {

	GameObject ManWithCoat, CupboardMedicalSymbol, CupboardBg, CupboardOpen,CoatInCupboard;
	GameClass GC;
	InventaryClass IC;
	bool coatTaken;
	// Use this for initialization
	void Start () {
		GC=Camera.main.GetComponent< GameClass>();
		IC=Camera.main.GetComponent<InventaryClass>();
		ManWithCoat = transform.Search ("ManWithCoat").gameObject;
		CupboardMedicalSymbol=transform.Search("CupboardMedicalSymbol").gameObject;
		CupboardBg = transform.Search ("CupboardBg").gameObject;
		CupboardOpen = transform.Search ("CupboardOpen").gameObject;
		CupboardMedicalSymbol.SetActive (false); ManWithCoat.SetActive (false);
		CupboardOpen.SetActive (false);
		CoatInCupboard = transform.Search ("CoatInCupboard").gameObject;
		coatTaken = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void ObjectClick(string name){
		switch (name) {
		case "LockerZoomCollider":

			// Until the coat is taken, clicks on the locker do nothing.
			if (coatTaken == true) {
				GC.HideAll ();
				GC.HideAndShowObject ("LockerZoom");
			}
			break;
		case "CupboardBg":
			if (IC.SelectedInventary == "11InventoryMSymbol") {
				Destroy (CupboardBg.GetComponent<BoxCollider2D>());
				CupboardMedicalSymbol.SetActive (true);
				IC.RemoveInventary ("11InventoryMSymbol");
			}
			break;
		case "CupboardMedicalSymbol":
			Destroy (CupboardMedicalSymbol.GetComponent<BoxCollider2D>());
			CupboardOpen.SetActive (true);
			break;
		case "CoatInCupboard":
                Destroy (CoatInCupboard.gameObject);
			ManWithCoat.SetActive (true);
			// coatTaken is set only after this 1s fade-in finishes.
			LeanTween.alpha (ManWithCoat, 1f, 1f).setOnComplete (animationComplete);
			break;
		}
	}

	void animationComplete(){
		LeanTween.alpha (ManWithCoat, 0f, 1f);
		coatTaken = true;
	}
}
