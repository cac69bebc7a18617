/*
 * Picks one of three digit lists at startup, stores its index in pin for S10_BookZoom, and gives
 * the digits to the cupboard's PadKeyLocker. Setting cleanChange makes Update move CleanerSmall
 * and fade it in, and the completion callback flags the dispenser and fades it out.
 */
using EscapeGame;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

public class S10_Camera : MonoBehaviour {
	public GameObject CupboardOpen;
	private GameObject ManInTShirtSling;
	List<string> Pin1 = new List<string>(){"4","8","9","5","6"};
	List<string> Pin2 = new List<string>(){"8","4","7","6","5"};
	List<string> Pin3 = new List<string>(){"9","5","4","7","6"};
	List<string> pinNumber = new List<string>{};
	public int pin;
	public GameObject CleanerSmall;
	public bool cleanChange;
	public GameObject cleanerDispenser;

	// Use this for initialization
	void Start () {
		// Only "1", "2" and "3" are matched, so any other first entry leaves pinNumber empty and
		// pin at 0.
		var random = RandomNumberClass.getRandomNumberList(1, 1, 4);
		switch (random[0]) {
		case "1":
			pinNumber = Pin1;
			pin = 1;
			break;
		case "2":
			pinNumber = Pin2;
			pin = 2;
			break;
		case "3":
			pinNumber = Pin3;
			pin = 3;
			break;
		}
		CupboardOpen.GetComponent<PadKeyLocker>().Change_Pin_No = pinNumber.ToArray();
	}

	/// <summary>
	/// Runs when the ten-second fade-in ends and tells the dispenser the animation is over.
	/// </summary>
	void animComplete(){
		cleanerDispenser.GetComponent<S10_WaterDispenser>().animationEnd = true;
		LeanTween.alpha (CleanerSmall, 0f, 1f);
	}
	// Update is called once per frame
	void Update () {
		// The flag is cleared at once so each request starts the fade only once.
		if(cleanChange == true){
			cleanChange = false;
			CleanerSmall.transform.localPosition = new Vector2(-1.1f,0.2175f);
			CleanerSmall.transform.localScale = new Vector2(-1f,1f);
			LeanTween.alpha (CleanerSmall, 1f, 10f).setOnComplete(animComplete);
		}
	}
}
