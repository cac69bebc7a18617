/*
 * Polls AutoIncrementCounter each frame. When DoorOpened is set, it resets the intercom keypad,
 * hides the intercom and its texts, lights the green light, enables its own collider, and resets
 * the counter.
 */
using UnityEngine;

public class S7_InterComText : MonoBehaviour {

	public GameObject InterCom ;
	public GameObject GreenLight;
	public GameObject InterComText;
	public GameObject ConverstationText;
	private AutoIncrementCounter AC;
	// Use this for initialization
	void Start () {
		AC = Camera.main.GetComponent<AutoIncrementCounter>();
	}
	
	// Update is called once per frame
	void Update () {
		if (AC.DoorOpened) {
			GetComponent<BoxCollider2D>().enabled = true;
			InterCom.GetComponent<PadKeyLocker>().ResetValue();
			ConverstationText.SetActive(false);
			GreenLight.SetActive(true);
			InterComText.SetActive(false);
			InterCom.SetActive (false);
			// Clearing the flag makes this block run only once per opening.
			AC.DoorOpened = false;
			AC.Reset();
		}
	}
}
