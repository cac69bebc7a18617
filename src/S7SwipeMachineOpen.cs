/*
 * Clicking with the card selected spends it from the inventory, shows the swiped card, and
 * destroys the collider so the machine cannot be clicked again.
 */
using UnityEngine;

public class S7SwipeMachineOpen : MonoBehaviour {

	InventaryClass IC;
	public GameObject Card;
	public GameObject SwipeOpen;
	// Use this for initialization
	void Start () {
		IC = Camera.main.GetComponent<InventaryClass> ();
		SwipeOpen.SetActive (false);
		Card.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if (IC.SelectedInventary == "Inventory_Card") {
			IC.RemoveInventary("Inventory_Card");
			Card.SetActive(true);
			Destroy(GetComponent<BoxCollider2D>());
		}
	}

}
