/*
 * Clicking with the card selected places it in the microscope and spends the item. After that,
 * clicks switch the view to MicroscopeTopView, where MicroscopicTopView runs the knob puzzle.
 */
using UnityEngine;

public class Scene6_MicroScope : MonoBehaviour {

	private GameClass MC;
	private InventaryClass IC;
	public GameObject MicroscopeCard;
	bool cardPlaced;
	// Use this for initialization
	void Start () {
		MC = Camera.main.GetComponent<GameClass> ();
		IC = Camera.main.GetComponent<InventaryClass> ();
		MicroscopeCard.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if (!cardPlaced) 
		{
			if(IC.SelectedInventary == "Inventory_Card"){
				MicroscopeCard.SetActive (true);
				IC.RemoveInventary("Inventory_Card");
				cardPlaced = true;
			}
		}else 
		{
			// Everything is hidden first, then the top view is shown.
			MC.HideAll();
			MC.HideAndShowObject("MicroscopeTopView",null);
		}
	}
}
