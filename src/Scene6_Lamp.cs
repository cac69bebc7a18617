/*
 * The lampshade: clicking with the ECG item selected places the reading behind it, spends the item
 * and raises hint 3. Later clicks open the zoomed reading. ECGSheet keeps this state across
 * re-shows.
 */
using UnityEngine;

public class Scene6_Lamp : MonoBehaviour {

	int count;
	public GameObject ReadingZoom;
	InventaryClass IC;
	public GameObject LampshadeEcgReading;
	bool ECGSheet;
	// Use this for initialization
	void Start () {
		IC = Camera.main.GetComponent<InventaryClass> ();
	}
	/// <summary>
	/// Rebuilds count and the reading's visibility from ECGSheet, because count alone is what
	/// OnMouseDown checks.
	/// </summary>
	void OnEnable()
	{
		if (!ECGSheet) {
				count = 0;
				LampshadeEcgReading.SetActive (false);
		} else {
				count = 1;
				LampshadeEcgReading.SetActive (true);
		}
		ReadingZoom.SetActive (false);
	}
	void OnMouseDown()
	{
		
		// Count 0 means no sheet yet; other items do nothing.
		if (count == 0) 
		{
			if (IC.SelectedInventary == "Inventory_ECG") 
			{
				LampshadeEcgReading.SetActive (true);
				IC.RemoveInventary("Inventory_ECG");
				ECGSheet = true;
				GameController.controller.setHintVr( 3);
				count ++;
			}
			
		} else 
		{
			ReadingZoom.SetActive (true);
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
