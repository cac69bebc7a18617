/*
 * Plays a code reveal started by the remote. With the remote selected and MC.BatteryTwo set, a
 * click shows four locker-pin digits, one per second, over four backgrounds. It then clears them,
 * re-enables the click and sets hint 3.
 */
using System.Collections.Generic;
using UnityEngine;

public class TvZoom : MonoBehaviour {
	GameObject TvCodeBg;
	GameObject TvCode;
	Sprite[] TvCodeSprite;
	Sprite[] NumberDisplay;
	List<string> PinCode;
	GameClass GC;
	MainCamera MC;
	InventaryClass IC;
	int DisplayCount;
	SoundClass Sc;

	void Start () {
		GC = Camera.main.GetComponent<GameClass> ();
		MC = Camera.main.GetComponent<MainCamera> ();
		IC = Camera.main.GetComponent<InventaryClass>();
		TvCodeBg = GameObject.Find ("TVCodeBg");
		TvCode = GameObject.Find ("TvCode");
		Sc = Camera.main.GetComponent<SoundClass>();

		TvCodeSprite = GC.getSceneSprites(new string[]{
			"TVCodeBg1",
			"TVCodeBg2",
			"TVCodeBg3",
			"TVCodeBg4"
		});

		NumberDisplay = GC.getSceneSprites(new string[]{
			"10010",
			"10001",
			"10002",
			"10003",
			"10004",
			"10005",
			"10006",
			"10007",
			"10008",
			"10009"
		});

	}

	// Update is called once per frame
	void Update () {
	}

	void DisplayCode(){
		// Each PinCode entry must parse to 0–9 to index the ten digit sprites. For example, with
		// DisplayCount 2 and entry "7", NumberDisplay[7] is shown.
		if (DisplayCount < 4) {
			PinCode = MC.LockerPinCode;
			TvCodeBg.GetComponent<SpriteRenderer> ().sprite = TvCodeSprite [DisplayCount];
			Debug.Log ("Code" + PinCode [0]);
			TvCode.GetComponent<SpriteRenderer> ().sprite = NumberDisplay [int.Parse(PinCode [DisplayCount])];

			LeanTween.alpha (TvCode, 1f, 1f).setOnComplete (CodeAnimComplete);
		} else {
			TvCodeBg.GetComponent<SpriteRenderer> ().sprite = null;
			TvCode.GetComponent<SpriteRenderer> ().sprite = null;
			GetComponent<BoxCollider2D> ().enabled = true;
			GameController.controller.setHintVr(3);
		}
	}

	/// <summary>
	/// The completion of each one-second fade drives the loop, counting up until DisplayCount
	/// reaches 4.
	/// </summary>
	void CodeAnimComplete(){
		
		DisplayCount = DisplayCount + 1;
		DisplayCode ();
	}

	void OnMouseDown(){
		if(IC.SelectedInventary == "InventoryItem_Remote" && MC.BatteryTwo == true){
			DisplayCount = 0;
			// The collider stays off during the sequence so a click can't restart it.
			GetComponent<BoxCollider2D> ().enabled = false;
			Sc.playSound(this.gameObject);
			DisplayCode ();
		}
	}
}
