/*
 * Runs the door countdown started by S7Conversation setting AutoIncrementStart. Update starts
 * repeatLoop once, and repeatLoop then re-schedules itself through a one-second LeanTween
 * callback, showing the remaining seconds in the selected language. When the counter hits zero the
 * door closes and a closing message fades out. DoorOpened is shared with S7_InterComText and
 * S7_PostOperative, and setting it ends the loop at its next tick. noOfAttempts tells
 * S7Conversation that the countdown has already run.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoIncrementCounter : MonoBehaviour {

	public bool AutoIncrementStart = true;
	bool once;
	public int counter = 20;
	public bool DoorOpened;
	public GameObject TextObject;
	public GameObject DoorOpen;
	public GameObject TextPanel;
	private Text TextScript;
	/// <summary>
	/// Becomes 1 after the first countdown; S7Conversation then picks its second-time dialog.
	/// </summary>
	public int noOfAttempts;
	// Use this for initialization
	void Start () {
		counter = 20;
		TextPanel.SetActive (false);
		TextScript = TextObject.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Runs only on the frame the flag is raised, because the block clears it again.
		if(this.AutoIncrementStart)
		{
			// Starts the self-repeating tick; this call already shows the first value and
			// decrements the counter.
			repeatLoop();
			TextScript.text = string.Empty ;
			LangugaeChange();
			DoorOpen.SetActive(true);
			TextPanel.SetActive (true);
			noOfAttempts = 1;
			AutoIncrementStart = false;
		}
	}
	/// <summary>
	/// Picks the countdown text by getLangSelVr values 0 to 7; any other value leaves the text
	/// unchanged.
	/// </summary>
	void LangugaeChange()
	{
		if (GameController.controller.getLangSelVr () == 0) 
		{
			TextScript.text = "The Door will close in "+ counter.ToString() + " seconds";
		}
		if (GameController.controller.getLangSelVr () == 1) 
		{
			TextScript.text = "ドアで閉じます "+ counter.ToString() + " 秒";
		}
		if (GameController.controller.getLangSelVr () == 2) 
		{
			TextScript.text = "Дверь закроется в "+ counter.ToString() + " секунд";
		}
		if (GameController.controller.getLangSelVr () == 3) 
		{
			TextScript.text = "A porta se fechará em "+ counter.ToString() + " segundos";
		}
		if (GameController.controller.getLangSelVr () == 4) 
		{
			TextScript.text = "La porte se fermera dans "+ counter.ToString() + " secondes";
		}
		if (GameController.controller.getLangSelVr () == 5) 
		{
			TextScript.text = "Die Tür schließt sich in "+ counter.ToString() + " Sekunden";
		}
		if (GameController.controller.getLangSelVr () == 6) 
		{
			TextScript.text = "La porta si chiuderà in "+ counter.ToString() + " secondi";
		}
		if (GameController.controller.getLangSelVr () == 7) 
		{
			TextScript.text = "La puerta se cerrará en "+ counter.ToString() + " segundos";
		}
	}

	/// <summary>
	/// Readies a later run: the next countdown starts from 30.
	/// </summary>
	public void Reset()
	{
		counter = 30;
		DoorOpened = false;
		TextPanel.SetActive (false);
		AutoIncrementStart = false;
	}

	/// <summary>
	/// Each call shows the counter, decrements it and schedules itself one second later, so 20
	/// gives about 20 one-second ticks before the else branch.
	/// </summary>
	void repeatLoop()
	{
		if (!DoorOpened) {
						TextObject.SetActive (true);
						if (counter > 0) {
								LangugaeChange ();
								counter--;
								LeanTween.alpha (TextObject, 1.0f, 1.0f).setOnComplete (repeatLoop);
						} else {
								DoorOpen.SetActive (false);
								AutoIncrementStart = false;
								DoorOpened = true;
								TextScript.text = GameController.controller.LanguageColumn [45];
								TextPanel.SetActive (true);
								LeanTween.alpha (TextObject, 0.1f, 2.0f).setOnComplete (clearText);
						}
				} else {
						TextObject.SetActive (false);
						TextPanel.SetActive (false);
				}
	}

	void clearText()
	{
		TextPanel.SetActive (false);
		TextScript.text = string.Empty;
	}
}
