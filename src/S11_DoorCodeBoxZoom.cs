/*
 * Runs a nine-pin puzzle in which each pin flips between a round and a square piece when clicked.
 * Start reads puzzleNumber once from the S11_MRIRoom on MRIRoom to pick one of three target
 * patterns, and gives the pins sprites that match UserAnswer. Each pin click flips the sprite,
 * records its name in UserAnswer and has checkAnswerPin compare all nine slots. A full match hides
 * the code box and shows the open door, and a click on that door loads Scene_11_A.
 */
using System.Collections.Generic;
using UnityEngine;


using UnityEngine.UI;
using EscapeGame;

public class S11_DoorCodeBoxZoom : MonoBehaviour {

	GameObject Pin1, Pin2, Pin3, Pin4, Pin5, Pin6, Pin7, Pin8, Pin9,DoorCodeBoxZoom,DoorCodeBoxCollider, SmallRoomDoorZoomOpen;
	Sprite PuzzlePieceRound, PuzzlePieceSquare;
	GameClass GC;
	List<GameObject> DoorCodePin = new List<GameObject>();
	/// <summary>
	/// Target patterns, indexed like the pins: slot 0 is pin "1" and slot 8 is pin "9".
	/// </summary>
	List<string> Puzzle1 = new List<string> {"PuzzlePieceSquare","PuzzlePieceRound","PuzzlePieceSquare",
		"PuzzlePieceRound","PuzzlePieceRound","PuzzlePieceSquare",
		"PuzzlePieceRound","PuzzlePieceSquare","PuzzlePieceRound"};
	List<string> Puzzle2 = new List<string>{"PuzzlePieceRound","PuzzlePieceRound","PuzzlePieceSquare",
		"PuzzlePieceSquare","PuzzlePieceRound","PuzzlePieceRound",
		"PuzzlePieceSquare","PuzzlePieceRound","PuzzlePieceSquare"};
	List<string> Puzzle3 = new List<string>{"PuzzlePieceSquare","PuzzlePieceSquare","PuzzlePieceSquare",
		"PuzzlePieceRound","PuzzlePieceSquare","PuzzlePieceRound",
		"PuzzlePieceSquare","PuzzlePieceRound","PuzzlePieceRound"};
	/// <summary>
	/// Current state of the pins. It must start equal to the sprites Start assigns (round on pins
	/// 1, 4, 6 and 7, square elsewhere), because only clicked pins update it.
	/// </summary>
	List<string> UserAnswer = new List<string>{"PuzzlePieceRound","PuzzlePieceSquare","PuzzlePieceSquare",
		"PuzzlePieceRound","PuzzlePieceSquare","PuzzlePieceRound",
		"PuzzlePieceRound","PuzzlePieceSquare","PuzzlePieceSquare"};
	List<string> AnswerPuzzle;
	public GameObject MRIRoom ;
	S11_MRIRoom S11Room;
	bool answerCorrect;
	// Use this for initialization
	void Start () {
		Pin1 = transform.Search ("1").gameObject;
		Pin2 = transform.Search ("2").gameObject;
		Pin3 = transform.Search ("3").gameObject;
		Pin4 = transform.Search ("4").gameObject;
		Pin5 = transform.Search ("5").gameObject;
		Pin6 = transform.Search ("6").gameObject;
		Pin7 = transform.Search ("7").gameObject;
		Pin8 = transform.Search ("8").gameObject;
		Pin9 = transform.Search ("9").gameObject;
		SmallRoomDoorZoomOpen = transform.Search ("SmallRoomDoorZoomOpen").gameObject;
		DoorCodeBoxZoom = transform.Search ("DoorCodeBoxZoom").gameObject;
		DoorCodeBoxCollider = transform.Search ("DoorCodeBoxCollider").gameObject;

		S11Room = MRIRoom.GetComponent<S11_MRIRoom> ();
		GC=Camera.main.GetComponent<GameClass>();
		DoorCodePin.Add (Pin1); DoorCodePin.Add (Pin2); DoorCodePin.Add (Pin3);
		DoorCodePin.Add (Pin4); DoorCodePin.Add (Pin5); DoorCodePin.Add (Pin6);
		DoorCodePin.Add (Pin7); DoorCodePin.Add (Pin8); DoorCodePin.Add (Pin9);
		DoorCodeBoxZoom.SetActive (false); SmallRoomDoorZoomOpen.SetActive (false);

		string Answer = S11Room.puzzleNumber;
		// Any puzzleNumber other than "1", "2" or "3" leaves AnswerPuzzle unassigned.
		switch (Answer) {
		case "1":
			AnswerPuzzle = Puzzle1;
			break;
		case "2":
			AnswerPuzzle = Puzzle2;
			break;
		case "3":
			AnswerPuzzle = Puzzle3;
			break;
		}
		// Element 0 is taken as the round piece and element 1 as the square one, in the order the
		// names are requested.
		Sprite[] Sprites = GC.getSceneSprites(new string[] {"PuzzlePieceRound","PuzzlePieceSquare"});
		PuzzlePieceRound = Sprites [0];
		PuzzlePieceSquare = Sprites [1];
		Pin1.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceRound; Pin4.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceRound;
		Pin6.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceRound; Pin7.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceRound;
		Pin2.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceSquare; Pin3.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceSquare;
		Pin5.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceSquare; Pin8.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceSquare;
		Pin9.GetComponent<SpriteRenderer> ().sprite = PuzzlePieceSquare;
		Debug.Log ("AnswerPuzzle"+Answer);
	}

	/// <summary>
	/// Once the puzzle is solved, reopening this view returns the box to its closed state with its
	/// collider active.
	/// </summary>
	void OnEnable(){
		if (DoorCodeBoxZoom != null) {
			if (answerCorrect == true) {
				DoorCodeBoxZoom.SetActive (false);
				DoorCodeBoxCollider.SetActive (true);
			}
		}
	}
	public void ObjectClick(string name){
		if (name == "DoorCodeBoxCollider") {
			DoorCodeBoxZoom.SetActive (true);
			DoorCodeBoxCollider.SetActive (false);
		} else if (name == "SmallRoomDoorZoomOpen") {
			GameController.controller.loadLevel ("Scene_11_A");
			GameController.controller.setHintVr (1);
		} else {
			// Any other name is a pin; its name "1" to "9" becomes a list index, so clicking pin
			// "4" flips DoorCodePin[3] and updates UserAnswer[3].
			int pinNumber = int.Parse (name);
			SpriteRenderer pinRenderer = DoorCodePin [pinNumber-1].GetComponent<SpriteRenderer> ();
			// The flip compares the sprite asset's name, so the sprites must be named exactly like
			// the strings in the answer lists.
			if (pinRenderer.sprite.name == "PuzzlePieceRound") {
				pinRenderer.sprite = PuzzlePieceSquare;
			} else {
				pinRenderer.sprite = PuzzlePieceRound;
			}
			UserAnswer [pinNumber-1] = pinRenderer.sprite.name;
			checkAnswerPin ();
		}
	}

	void checkAnswerPin(){
		int count = 0;
		for (int i = 0; i < DoorCodePin.Count; i++) {
			if (AnswerPuzzle [i] == UserAnswer [i]) {
				count++;
			}
		}
		// All nine slots must match; against Puzzle1 the starting pins match only slots 2, 3, 6
		// and 7, so count starts at 4.
		if (count==9) {
			SmallRoomDoorZoomOpen.SetActive (true);
			DoorCodeBoxZoom.SetActive (false);
			DoorCodeBoxCollider.SetActive (false);
			answerCorrect = true;
		}
		print (count);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
