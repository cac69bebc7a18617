/*
 * Shows a short localized message when the locker is clicked while one of the listed inventory
 * items is selected. The message panel starts hidden. On each click, its child named "text" gets
 * the string for the current language index, from 0 to 7. A one-second alpha tween to full opacity
 * then hides the panel again when it completes.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;
public class NotALockerKey : MonoBehaviour {
	public GameObject DisplayText;
	/// <summary>
	/// Inventory names that trigger the message. A match on any entry shows the panel.
	/// </summary>
	public string[] InventaryCondition;
	InventaryClass IC;
	Text DisplayTextScript;
	// Use this for initialization
	void Start () {
		IC = Camera.main.GetComponent<InventaryClass>();
		DisplayText.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		DisplayTextScript = Extensions.Search (DisplayText.transform, "text").GetComponent<Text> ();
		// Only indexes 0 to 7 set the text, so any other index leaves the earlier text in place.
		// The text is set even when no item matches, but the panel then stays hidden.
		if(GameController.controller.getLangSelVr() == 0){
					DisplayTextScript.text = "Key does not open this locker.";
				}
		if(GameController.controller.getLangSelVr() == 1){

			DisplayTextScript.text = "キーは、このロッカーを開けません";
		} 
		if (GameController.controller.getLangSelVr() == 2) {

			DisplayTextScript.text = "Ключ не открывает этот шкафчик .";
		} 
		if (GameController.controller.getLangSelVr() == 3) {

			DisplayTextScript.text = "O Key não abrir este armário.";
		} 
		if (GameController.controller.getLangSelVr() == 4) {

			DisplayTextScript.text = "Key ne s'ouvre pas ce casier.";
		} 
		if (GameController.controller.getLangSelVr() == 5) {

			DisplayTextScript.text = "Key nicht über diese Schließfach öffnen.";
		} 
		if (GameController.controller.getLangSelVr() == 6) {

			DisplayTextScript.text = "Chiave non apre questo armadietto.";
		} 
		if (GameController.controller.getLangSelVr() == 7) {

			DisplayTextScript.text = "Key no se abre este casillero.";
		} 
		// Each matching entry starts its own tween, so a name listed twice starts two.
		for (int count = 0; count <InventaryCondition.Length ; count ++) {
			if (IC.SelectedInventary == InventaryCondition[count]) {
				DisplayText.SetActive (true);
				LeanTween.alpha (DisplayText,1f, 1f).setOnComplete (HideText);
			}
		}
	}
	void HideText(){
		DisplayText.SetActive (false);
	}
}
