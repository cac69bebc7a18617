/*
 * Plays a five-line click-through dialog before the door countdown. The lines come from
 * LanguageColumn 16–20 the first time, and from 21–25 once AutoIncrementCounter.noOfAttempts shows
 * a countdown has run. After the last line, the dialog's parent is hidden and AutoIncrementStart
 * is raised, which starts the countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;
public class S7Conversation : MonoBehaviour {

	AutoIncrementCounter  AC;
	public GameObject AutoIncrementGo;
	public GameObject TextGo;

	Text TextGoScript; 

	int count;
	string[] ConverstationArray = new string[5];
	string[] ConverstationSecondTime = new string[5];
	private string[] whichArray;
	// Use this for initialization
	void Start () {

		ConverstationArray[0] = GameController.controller.LanguageColumn[16];
		ConverstationArray[1] = GameController.controller.LanguageColumn[17];
		ConverstationArray[2] = GameController.controller.LanguageColumn[18];
		ConverstationArray[3] = GameController.controller.LanguageColumn[19];
		ConverstationArray[4] = GameController.controller.LanguageColumn[20];

		ConverstationSecondTime[0] = GameController.controller.LanguageColumn[21];
		ConverstationSecondTime[1] = GameController.controller.LanguageColumn[22];
		ConverstationSecondTime[2] = GameController.controller.LanguageColumn[23];
		ConverstationSecondTime[3] = GameController.controller.LanguageColumn[24];
		ConverstationSecondTime[4] = GameController.controller.LanguageColumn[25];

		TextGo = this.transform.Search ("ConverstaionText").gameObject;
		TextGoScript = TextGo.GetComponent<Text> ();

		AC = Camera.main.GetComponent<AutoIncrementCounter>();
		AutoIncrementGo.SetActive (false);
		count = 0;
		if (AC.noOfAttempts > 0) {
			whichArray = ConverstationSecondTime;
			TextGoScript.text = whichArray [count];
		} else {
			whichArray = ConverstationArray;
			TextGoScript.text = whichArray [count];
		}
	}

	/// <summary>
	/// Picks the line set again on every re-show. The AC check skips the first enable, which comes
	/// before Start has found the counter.
	/// </summary>
	void OnEnable()
	{
		count = 0;
		if (AC != null) {
			if (AC.noOfAttempts > 0) {
				whichArray = ConverstationSecondTime;
				TextGoScript.text = whichArray [count];
			} else {
				whichArray = ConverstationArray;
				TextGoScript.text = whichArray [count];
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown()
	{
		count ++;
		if (count < whichArray.Length) {
				TextGoScript.text = whichArray[count];
		} 
		else 
		{
				transform.parent.gameObject.SetActive(false);
				AC.AutoIncrementStart = true;
				AutoIncrementGo.SetActive (true);
		}
	}
}
