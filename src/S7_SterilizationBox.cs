/*
 * A sterilization box built on ShowSubLevelOnInventartCond. A click with the required inventory
 * item runs the base MouseDown. Any other click flashes the message at index DisplayText. The box
 * plays its sound each time it is re-shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class S7_SterilizationBox : ShowSubLevelOnInventartCond {
	public GameObject TextPanel,CanvasText,ScalpelText;
	public int DisplayText;
	SoundClass SC;
	// Use this for initialization
	void Start () {
		StartCall ();
		SC = Camera.main.GetComponent<SoundClass> ();
		// Fades panel and text to transparent so they start hidden.
		LeanTween.alpha(TextPanel,0.0F, 0.1F);
		LeanTween.textAlpha(ScalpelText.GetComponent<RectTransform>(),0.0F, 0.1F);
	}
	void OnEnable()
	{
		// SC is only set once Start has run, so the first enable is silent.
		if(SC != null)
		{
			SC.playSound (gameObject);
		}

	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown()
	{
		if (IC.SelectedInventary == InventaryCondition)
			MouseDown ();
		else {
			ScalpelText.GetComponent<Text> ().text = GameController.controller.LanguageColumn[DisplayText];
			CanvasText.SetActive (true);
			LeanTween.cancel (TextPanel);
			LeanTween.cancel (ScalpelText);
			// Fade in over one second, then out after a two-second delay; cancel stops overlapping
			// fades.
			LeanTween.alpha (TextPanel, 1.0F, 1.0F);
			LeanTween.textAlpha (ScalpelText.GetComponent<RectTransform> (), 1.0F, 1.0F);
			LeanTween.alpha (TextPanel, 0, 1.0F).setDelay (2);
			LeanTween.textAlpha (ScalpelText.GetComponent<RectTransform> (), 0, 1.0F).setDelay (2);
		}
	}
}
