/*
 * Runs a blood-pressure mini-game that shows a six-digit code three digits at a time. Start picks
 * one of the five codes and splits it into two halves, and OnEnable restores the starting layout
 * on every later enable. Through ObjectDrag the player puts the band and the stethoscope on the
 * man. ObjectClick on BpPump1 then raises the mercury over three presses, each playing the pump
 * sprite cycle. Presses of BpRelease then lower the mercury to each half of the code with a fading
 * callout, and a third release empties it so pumping can start again.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using EscapeGame;

public class S11_BP : MonoBehaviour {

	GameObject BpPump1,CallOutForBpMachine,BpPump2, BpPump3, Band2, Band3, Band1, BpMan;
	GameObject StatoscopeOnTable, StatoscopeOnMan, BandInBpMachine;
	GameObject Mercury, BpCodeGo;
	Text BpCodeText;
	bool BandDragged, StretoscopeClicked;

	/// <summary>
	/// Candidate codes; each must have six digits, since Start cuts it into two three-digit halves.
	/// </summary>
	List<string> CodeAllNumber = new List<string>{"258163","290165","276140","230147","287156"};
	public string CodeNumber;
	string FirstCode,SecondCode;

	Sprite InitSprite;


	bool mercuryAnim = true;
	Vector2 StatoscopeOnTableInitPos,BandInBpMachineInitPos;
  bool BpanimationComplete = true;
	int BpPressCount, BpReleaseCount;

	// Use this for initialization
	void Start () {
		// The first element of the returned list is parsed as an index into CodeAllNumber; for
		// example, index 0 gives "258163", FirstCode "258" and SecondCode "163".
		int RandomNo = int.Parse ((RandomNumberClass.getRandomNumberList (1, 0, 5))[0]);
		CodeNumber = CodeAllNumber [RandomNo];
		FirstCode = CodeNumber.Substring (0, 3);
		SecondCode = CodeNumber.Substring (3, 3);
		CallOutForBpMachine=transform.Search("CallOutForBpMachine").gameObject;
		CallOutForBpMachine.SetActive (false);
		BpMan = transform.Search ("BpMan").gameObject;
		BpPump1 = transform.Search ("BpPump1").gameObject;
		BpPump2 = transform.Search ("BpPump2").gameObject;
		BpPump3 = transform.Search("BpPump3").gameObject;
		Band1 = transform.Search("Band1").gameObject;
		Band2 = transform.Search ("Band2").gameObject;
		BpCodeGo = transform.Search ("BpCodeText").gameObject;
		BpCodeText = BpCodeGo.GetComponent<Text> ();


		StatoscopeOnTable = transform.Search("StatoscopeOnTable").gameObject;
		StatoscopeOnTableInitPos = StatoscopeOnTable.transform.position;
		StatoscopeOnMan=transform.Search("StatoscopeOnMan").gameObject;
		Band3 = transform.Search ("Band3").gameObject;
		BandInBpMachine = transform.Search ("BandInBpMachine").gameObject;
		InitSprite = BandInBpMachine.GetComponent<SpriteRenderer> ().sprite;
		BandInBpMachineInitPos = BandInBpMachine.transform.position;
		Mercury = transform.Search ("Mercury").gameObject;
		BpPump1.SetActive (true); BpPump2.SetActive (false); BpPump3.SetActive (false);
		Band2.SetActive (false); Band3.SetActive (false); Band1.SetActive (false);
		StatoscopeOnTable.SetActive (true);StatoscopeOnMan.SetActive(false);
		Mercury.transform.localScale = new Vector2 (1f, 0f);
    LeanTween.alpha(BpMan,0f,1f);
	}
	void OnEnable(){
		// OnEnable also runs before Start on the first enable, while the fields are still
		// unassigned; checking BpPump1 limits this reset to later enables.
		if(BpPump1!=null){
          LeanTween.alpha(BpMan,0f,0.1f);
			BpPump1.SetActive (true); BpPump2.SetActive (false); BpPump3.SetActive (false); BpPressCount = 0;
			Band2.SetActive (false); Band3.SetActive (false); Band1.SetActive (false);
			StatoscopeOnTable.SetActive (true);	StatoscopeOnMan.SetActive (false);		
			BandInBpMachine.SetActive (true);
			Mercury.transform.localScale = new Vector2 (1f, 0f);
			BandDragged = false; StretoscopeClicked = false; mercuryAnim = true;
			CallOutForBpMachine.SetActive (false);
      BpReleaseCount = 0;
      BpanimationComplete = true;
			BandInBpMachine.GetComponent<SpriteRenderer>().sprite=InitSprite;
			StatoscopeOnTable.transform.position = StatoscopeOnTableInitPos;
			BandInBpMachine.transform.position = BandInBpMachineInitPos;
			BpCodeText.text = string.Empty;
      LeanTween.alpha(BpMan,1f,1f);
		}
	}

	public void ObjectDrag(string name){
		Vector2 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		switch (name) {

		case "BandInBpMachine":
			if (BandDragged == false) {
				// The upper clamp is the band's own current x, so a drag can only move it left. It
				// counts as placed when x reaches the left limit and y is at least -1.65, and then
				// Band1 takes its place on the man.
				mousePos.x= Mathf.Clamp (mousePos.x, screenResolver.resolverX(-1.5f),BandInBpMachine.transform.position.x);
				BandInBpMachine.transform.position = new Vector2 (mousePos.x, mousePos.y);
				if(mousePos.x==screenResolver.resolverX(-1.5f) && mousePos.y>=-1.65){
					Band1.transform.position=new Vector2(screenResolver.resolverX(-2.35f),screenResolver.resolverY(0.41f));
					BandInBpMachine.SetActive (false);
					BandDragged = true;
					Band1.SetActive (true);
                }

			}
			break;
		case "StatoscopeOnTable":
				// Same leftward-only clamp; reaching the limit puts the stethoscope on the man,
				// with no y condition.
				mousePos.x= Mathf.Clamp (mousePos.x,screenResolver.resolverX(-2.35f), StatoscopeOnTable.transform.position.x);
			StatoscopeOnTable.transform.position = new Vector2 (mousePos.x, mousePos.y);
				if(mousePos.x==screenResolver.resolverX(-2.35f)){
					StatoscopeOnTable.SetActive (false);
					StatoscopeOnMan.SetActive (true);
					StretoscopeClicked = true;
				}
			break;

		}

	}

	/// <summary>
	/// Pump sprite cycle goes 1, 2, 3, 2, 1; each step waits on a 0.2s alpha tween of BpPump1 to 1,
	/// used only as a timer for the next step.
	/// </summary>
	void changeBpMachine2(){
		BpPump2.SetActive (true);
		BpPump1.SetActive (false);
		LeanTween.alpha (BpPump1, 1f, .2f).setOnComplete (changeBpMachine3);
	}
	void changeBpMachine3(){
		BpPump3.SetActive (true);
		BpPump2.SetActive (false);
		LeanTween.alpha (BpPump1, 1f, .2f).setOnComplete (ReseteBpMachine3);
	}
	void ReseteBpMachine3(){
		BpPump2.SetActive (true);
		BpPump3.SetActive (false);
		LeanTween.alpha (BpPump1, 1f, .2f).setOnComplete (ReseteBpMachine2);
	}
	void ReseteBpMachine2(){
		BpPump1.SetActive (true);
		BpPump2.SetActive (false);
	}
	/// <summary>
	/// A stethoscope let go before reaching its target snaps back to its start; the band has no
	/// such return.
	/// </summary>
	void ObjectRelease(string Name){
		switch (Name) {

		case "StatoscopeOnTable":
			if (StretoscopeClicked == false) {
				StatoscopeOnTable.transform.position = StatoscopeOnTableInitPos;
			}
			break;
		}
	}

	public void ObjectClick(string Name){
		switch (Name) {
		case "StatoscopeOnTable":
                Debug.Log("came here");
			break;
		case "BandInBpMachine":
			BandInBpMachine.GetComponent<SpriteRenderer>().sprite=Band1.GetComponent<SpriteRenderer>().sprite;
			break;
		case "BpPump1":
			// Pumping needs mercuryAnim true and both the band and the stethoscope in place; the
			// third press clears mercuryAnim until the mercury has been emptied.
			if (mercuryAnim == true && StretoscopeClicked==true && BandDragged==true) {
				if (BpPressCount == 0) {
					
					LeanTween.scaleY (Mercury, 0.33f, .5f).setOnComplete (changeBpMachine2);
					BpPressCount++;
				} else if (BpPressCount == 1) {
					
					LeanTween.scaleY (Mercury, 0.66f, .5f).setOnComplete (changeBpMachine2);
					BpPressCount++;
				} else {
					
					// Third press: a 0.5s alpha tween delays the pump cycle while the mercury
					// fills to full height, and the release stages start over from 0.
					LeanTween.alpha (BpPump1, 1f, .5f).setOnComplete (changeBpMachine2);
					mercuryAnim = false;
					BpReleaseCount = 0;
					LeanTween.scaleY (Mercury, 1f, .5f);

				}
			}
			break;

		case "BpRelease":
			if (mercuryAnim == false) {
				if (BpReleaseCount == 0) {
                            Debug.Log(BpReleaseCount + "BpReleaseCount");
					// Mercury height is the three digits divided by 300; for "258" that is 2.58 /
					// 3 = 0.86.
					float Firstfloat = float.Parse (FirstCode) / 100 / 3;
					LeanTween.cancel(CallOutForBpMachine);
					CallOutForBpMachine.SetActive (true);
                            BpanimationComplete = false;
					LeanTween.alpha (CallOutForBpMachine, 1f,.1f);
					LeanTween.textAlpha (BpCodeGo.GetComponent<RectTransform>(), 1f, .1f);
					BpCodeText.text = FirstCode;
					LeanTween.scaleY (Mercury, Firstfloat, .5f);
					// After a 1s pause the callout and its text fade out over 0.5s, and
					// CalloutHide then sets BpanimationComplete back to true; the next release
					// stage waits for this.
					LeanTween.alpha (CallOutForBpMachine, 0f, .5f).setDelay (1f).setOnComplete (CalloutHide);
					LeanTween.textAlpha (BpCodeGo.GetComponent<RectTransform>(), 0f, .5f).setDelay (1f);
					BpReleaseCount = 1;

                        }else if (BpReleaseCount == 1 &&  BpanimationComplete == true) {
                            Debug.Log(BpReleaseCount + "BpReleaseCount");
                            float Secondfloat = float.Parse (SecondCode) / 100 / 3;

					CallOutForBpMachine.SetActive (true);
					BpCodeText.text = SecondCode;
					LeanTween.cancel(CallOutForBpMachine);
					LeanTween.alpha (CallOutForBpMachine, 1f,.1f);
					LeanTween.textAlpha (BpCodeGo.GetComponent<RectTransform>(), 1f, .1f);
					LeanTween.scaleY (Mercury, Secondfloat, .5f);
					LeanTween.alpha (CallOutForBpMachine, 0f, .5f).setDelay (1f).setOnComplete (CalloutHide);
					LeanTween.textAlpha (BpCodeGo.GetComponent<RectTransform>(), 0f, .5f).setDelay (1f);
					BpReleaseCount = 2;
				} else if (BpReleaseCount == 2 && BpanimationComplete == true) {
                            Debug.Log(BpReleaseCount + "BpReleaseCount");
					// Third release empties the mercury and, through animationComplete, allows a
					// new round of three pumps; BpReleaseCount stays 2 until the third pump resets
					// it.
					LeanTween.scaleY (Mercury, 0f, .5f).setOnComplete (animationComplete);
				
				}

			}
			break;
		}
	}

	void animationComplete(){
		mercuryAnim = true;
		BpPressCount = 0;
	}

  /// <summary>
  /// Ends one callout showing: hides it, clears the digits and lets the next release stage run.
  /// </summary>
  void CalloutHide()
  {
       CallOutForBpMachine.SetActive (false);
      BpCodeText.text = string.Empty;
      BpanimationComplete = true;
  }

	// Update is called once per frame
	void Update () {
		
	}
}
