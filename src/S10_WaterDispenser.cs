/*
 * Runs the water dispenser view. Clicking the tap collider opens the zoomed tap; clicking the
 * tap-off image swaps in the running tap, plays its sound and, after a 1-second fade, returns to
 * the normal view with the spill and a message strip whose text comes from LanguageColumn. When
 * the 3-second strip tween ends, SceneCam.cleanChange is set and a cleaner animation loops through
 * frames 1, 2, 3, 2 at 0.2 s each while animationEnd is false, then fades the frames and the
 * spill.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class S10_WaterDispenser : MonoBehaviour {
	GameObject CleanerWaterSpill1;	
	GameObject CleanerWaterSpill2;
	GameObject CleanerWaterSpill3;
	public GameObject WaterTapOn;
	GameClass GC;
	GameObject WaterSpilled;
	GameObject WaterDispenserZoomGO;

	GameObject WaterNormal;
	GameObject WaterTapOff;
	GameObject WaterConversation;

	GameObject TextStrip;
	GameObject CleanerWaterSpill;

	SoundClass Sc;
	S10_Camera SceneCam;
	public bool animationEnd=false;
	void Start () {
		SceneCam = Camera.main.GetComponent<S10_Camera> ();
		Sc = Camera.main.GetComponent<SoundClass> ();
		CleanerWaterSpill1=transform.Search("CleanerWaterSpill1").gameObject;
		CleanerWaterSpill2= transform.Search("CleanerWaterSpill2").gameObject;
		CleanerWaterSpill3= transform.Search("CleanerWaterSpill3").gameObject; 
		CleanerWaterSpill= transform.Search("CleanerWaterSpill").gameObject; 

		WaterDispenserZoomGO=transform.Search("WaterDispenserZoomGO").gameObject;

		WaterNormal=transform.Search("WaterNormal").gameObject;
		WaterConversation=transform.Search("WaterConversation").gameObject;

		WaterSpilled=transform.Search("WaterSpilled").gameObject;
	

		WaterTapOff=transform.Search("WaterTapOff").gameObject;



		// The spill frames, the running tap, the message and the zoom view all start hidden.
		CleanerWaterSpill1.SetActive(false);
		CleanerWaterSpill2.SetActive(false);
		CleanerWaterSpill3.SetActive(false);
		WaterSpilled.SetActive(false);		
		WaterTapOn.SetActive(false);
		WaterConversation.SetActive (false);
		WaterDispenserZoomGO.SetActive (false);

		TextStrip=transform.Search("StripForText").gameObject;
		Text messageText = WaterConversation.transform.Search ("Text").GetComponent<Text> ();
		messageText.text = GameController.controller.LanguageColumn [31];

		TextStrip.SetActive (false);
		GC=Camera.main.GetComponent<GameClass>();
	}
	/// <summary>
	/// OnEnable runs before Start on first activation, while the fields are still null; the check
	/// skips that call, and later activations reset to the normal view.
	/// </summary>
	void OnEnable(){
		if (WaterDispenserZoomGO != null) {
			WaterDispenserZoomGO.SetActive(false);
			WaterNormal.SetActive(true);
		}
	}
	public void ObjectClick(string name){
		switch (name) {
		case "NurseStationCollider":
			ShowGameObj("NurseStation");
			// Set after the switch, so a later showParent returns to the nurse station.
			GC.ParentSceneName="NurseStation";
			break;
		case "WaterTapCollider":
			WaterDispenserZoomGO.SetActive (true);
			WaterNormal.SetActive (false);
			break;
		case "WaterTapOff":
			ClickingWaterTapOff ();
			break;
		}
	}

	void ShowGameObj(string name){
		GC.HideAll();
		GC.HideAndShowObject(name);
	}

	void ClickingWaterTapOff(){
		WaterTapOn.SetActive (true);
		WaterTapOff.SetActive (false);
		Sc.playSound (WaterTapOn.gameObject);
		LeanTween.alpha (WaterTapOn, 1, 1 ).setOnComplete (animationComplete);

	}
	void animationComplete(){
		WaterDispenserZoomGO.SetActive (false);
		WaterNormal.SetActive (true);
		WaterConversation.SetActive (true);
		TextStrip.SetActive (true);

		WaterSpilled.SetActive (true);

		LeanTween.alpha (TextStrip, 1,3 ).setOnComplete (textAnimationComplete);

		// Disabling the tap collider keeps the tap sequence from being started again.
		transform.Search ("WaterTapCollider").gameObject.GetComponent<BoxCollider2D> ().enabled = false;

	}
	void textAnimationComplete(){

		TextStrip.SetActive (false);
		WaterConversation.SetActive (false);
		SceneCam.cleanChange = true;
		LeanTween.alpha (CleanerWaterSpill1 , 0, 0.1f );
		// CleanerWaterSpill fades out over 0.5 s before the frame loop starts in
		// CleanerWaterSpillComplete.
		LeanTween.alpha (CleanerWaterSpill , 0, 0.5f ).setOnComplete (CleanerWaterSpillComplete);
	}
	void CleanerWaterSpillComplete(){
		// Checked once per pass, so a change to animationEnd takes effect when the loop next
		// returns here; the else branch fades all three frames and the spill over 1 s.
		if (!animationEnd) {
			CleanerWaterSpill1.SetActive (true);
			CleanerWaterSpill2.SetActive (false);
			CleanerWaterSpill3.SetActive (false);
		    LeanTween.alpha (CleanerWaterSpill1, 1, 0.2f).setOnComplete (CleanerWaterSpill1Complete);



		} else {
			LeanTween.alpha (CleanerWaterSpill1, 0, 1 );
			LeanTween.alpha (CleanerWaterSpill2, 0, 1 );
			LeanTween.alpha (CleanerWaterSpill3, 0, 1 );
			LeanTween.alpha (WaterSpilled, 0, 1 );
		}

	}
	void CleanerWaterSpill1Complete(){
		CleanerWaterSpill1.SetActive (false);
		CleanerWaterSpill2.SetActive (true);
		CleanerWaterSpill3.SetActive (false);
		LeanTween.alpha (CleanerWaterSpill2, 1, 0.2f).setOnComplete (CleanerWaterSpill2Complete);
	}
	void CleanerWaterSpill2Complete(){
		CleanerWaterSpill1.SetActive (false);
		CleanerWaterSpill2.SetActive (false);
		CleanerWaterSpill3.SetActive (true);
		LeanTween.alpha (CleanerWaterSpill3, 1, 0.2f).setOnComplete (CleanerWaterSpill3Complete);
	}
	void CleanerWaterSpill3Complete(){
		CleanerWaterSpill1.SetActive (false);
		CleanerWaterSpill2.SetActive (true);
		CleanerWaterSpill3.SetActive (false);
		LeanTween.alpha (CleanerWaterSpill2, 1, 0.2f).setOnComplete (CleanerWaterSpillComplete);
		
		// The nurse station collider is enabled at the end of each frame-3 step, so it is set
		// again on every pass of the loop.
		transform.Search ("NurseStationCollider").gameObject.GetComponent<BoxCollider2D> ().enabled = true;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
