/*
 * Handles a sink close-up. The sink collider toggles the water. Using the selected
 * 13InventoryPadsStuck item on the small pad consumes it and shows the big pad. The big pad's
 * collider starts disabled and is enabled only when the water is switched on while the big pad is
 * showing. Clicking the big pad then adds 13InventoryPadWater and hides it.
 */
using UnityEngine;
using EscapeGame;

public class SinkZoom : MonoBehaviour {

	GameObject SinkUltrasoundPadB;
	GameObject SinkUltrasoundPadS;
	GameObject SinkCollider;
	GameObject SinkWater;

	InventaryClass Ic;

	void Start () {
		Ic = Camera.main.GetComponent<InventaryClass> ();
		SinkUltrasoundPadB = transform.Search ("SinkUltrasoundPadB").gameObject;
		SinkUltrasoundPadS = transform.Search ("SinkUltrasoundPadS").gameObject;
		SinkCollider = transform.Search ("SinkCollider").gameObject;
		SinkWater = transform.Search ("SinkWater").gameObject;
		SinkWater.SetActive (false);

		SinkUltrasoundPadB.GetComponent<BoxCollider2D> ().enabled = false;
		SinkUltrasoundPadB.SetActive (false);

	}

	public void ObjectClick (string name) {
		switch (name)
		{
			case "SinkCollider":
				if (SinkWater.activeSelf) {
					SinkWater.SetActive (false);
				} else {
					SinkWater.SetActive (true);
					if (SinkUltrasoundPadB.activeSelf) {
						SinkUltrasoundPadB.GetComponent<BoxCollider2D> ().enabled = true;	
					}
				}
				break;

			case "SinkUltrasoundPadS":
				if (Ic.SelectedInventary == "13InventoryPadsStuck") {
					SinkUltrasoundPadS.SetActive (false);
					SinkUltrasoundPadB.SetActive (true);
					Ic.RemoveInventary ("13InventoryPadsStuck");
				}
				break;
			case "SinkUltrasoundPadB":
				Ic.AddInventary ("13InventoryPadWater");
				SinkUltrasoundPadB.SetActive (false);
				break;

		}
	}

	void Update () {
		
	}

}
