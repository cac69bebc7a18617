/*
 * Runs a ventilator close-up. With 13InventoryClip selected, clicking VentilatorZoom1 consumes the
 * clip, shows VentClip1 and destroys this object's own BoxCollider2D. Clicking VentClip1 swaps it
 * for VentClip2, hides VentilatorFlap1 and enables the paper's collider, which Start disabled.
 * Clicking the paper then adds 13InventoryPaperP1 and destroys the paper.
 */
using UnityEngine;
using EscapeGame;

public class Ventilator : MonoBehaviour {

	GameObject VentilatorZoom1;
	GameObject VentClip1;
	GameObject VentClip2;
	GameObject VentilatorFlap2;
	GameObject VentilatorFlap1;
	GameObject PaperFlapStuck;
	InventaryClass IC;

	void Start () {
		IC = Camera.main.GetComponent<InventaryClass> ();		
		VentilatorZoom1 = transform.Search ("VentilatorZoom1").gameObject;
		VentClip1 = transform.Search ("VentClip1").gameObject;
		VentClip2 = transform.Search ("VentClip2").gameObject;
		VentilatorFlap2 = transform.Search ("VentilatorFlap2").gameObject;
		VentilatorFlap1 = transform.Search ("VentilatorFlap1").gameObject;
		PaperFlapStuck = transform.Search ("PaperFlapStuck").gameObject;

		VentClip1.SetActive (false);
		VentClip2.SetActive (false);

		PaperFlapStuck.GetComponent<BoxCollider2D> ().enabled = false;
	}

	public void ObjectClick(string name)
	{
		switch (name) {
		case "VentilatorZoom1":
			if (IC.SelectedInventary == "13InventoryClip") {
				IC.RemoveInventary ("13InventoryClip");
				VentClip1.SetActive (true);
				Destroy(gameObject.GetComponent<BoxCollider2D> ());
			}

			break;
		case "VentClip1":
			VentClip1.SetActive (false);
			VentClip2.SetActive (true);
			VentilatorFlap1.SetActive (false);
			PaperFlapStuck.GetComponent<BoxCollider2D> ().enabled = true;
			break;
		case "PaperFlapStuck":
			IC.AddInventary ("13InventoryPaperP1");
			Destroy (PaperFlapStuck.gameObject);
			break;
		}

	}

    // Update is called once per frame
    void Update () {
		
	}
}
