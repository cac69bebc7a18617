/*
 * Handles items used on the card: the plain knife is spent to show the knife in the swipe machine.
 * The hot knife instead flashes message 44.
 */
using UnityEngine;
using UnityEngine.UI;

public class S7_CardClick : MonoBehaviour {

	InventaryClass IC;
	public GameObject SwipeMachineKnife;
	public GameObject ScalpelText;
	public GameObject CanvasText;
	public GameObject TextPanel;
	// Use this for initialization
	void Start () {
		IC = Camera.main.GetComponent<InventaryClass> ();
		SwipeMachineKnife.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if (IC.SelectedInventary == "Inventory_Knife") {
			IC.RemoveInventary("Inventory_Knife");
			SwipeMachineKnife.SetActive(true);
			// Disabling the collider stops later clicks from using a second knife.
			GetComponent<BoxCollider2D>().enabled = false;
		}
		else if (IC.SelectedInventary == "Inventory_KnifeHot125") 
		{
			ScalpelText.GetComponent<Text>().text = GameController.controller.LanguageColumn[44];
			CanvasText.SetActive(true);
			// Cancelling first keeps earlier fades from overlapping this one on repeat clicks.
			LeanTween.cancel(TextPanel);
			LeanTween.cancel(ScalpelText);
			LeanTween.alpha(TextPanel,1.0F, 1.0F);
			LeanTween.textAlpha(ScalpelText.GetComponent<RectTransform>(),1.0F, 1.0F);
			// The text fades in over one second, holds, and starts fading out two seconds after
			// the click.
			LeanTween.alpha(TextPanel,0.0F, 1.0F).setDelay(2.0F);
			LeanTween.textAlpha(ScalpelText.GetComponent<RectTransform>(),0.0F, 1.0F).setDelay(2.0F);
		}
	}
}
