/*
 * Drives a short hospital sequence through ObjectClick, which other code calls with the clicked
 * object's name. The sequence runs from the wheelchair to the doctor, who takes the file and hands
 * over an MRI slip. The slip opens the MRI door and is then given to the nurse, which enables
 * NurseCollider. Flags read from S10_NurseStation gate the first step, and IC.SelectedInventary
 * gates the item steps. Conversation lines come from GameController.controller.LanguageColumn.
 * textAnimation fades them out after two seconds and then hides the canvas.
 */
using EscapeGame;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class S10_MRIScan : MonoBehaviour {
	GameObject MRIDoorOpen;
	GameObject WheelChairManSitting;
	GameObject DoctorAskGiveSlip;
	GameObject DoctorCheckingFile;
	GameObject MRIDoorZoom;
	GameObject BlindGirl;
	GameObject AllGameObject;
	GameObject DoctorGivingSlip;
	GameObject WheelChairEmpty;
	GameObject ConversationText;
	GameObject ConversationCanvas;
	GameObject TextPanel;
	GameObject Nurse;
	GameObject NurseCollider;
	InventaryClass IC;
	public GameObject NurseStation;
	S10_NurseStation NurseScript;
	Text ConversationTextScript;
	int BlindCount;
	SoundClass Sc;

	// Use this for initialization
	void Start () {
		// Children are found by name once here, and every handler below relies on these
		// references.
		AllGameObject = GameObject.Find("AllGameObject");
		BlindGirl = transform.Search("BlindGirl").gameObject;
		WheelChairManSitting = transform.Search("WheelChairManSitting").gameObject;
		WheelChairEmpty = transform.Search("WheelChairEmpty").gameObject;
		TextPanel = transform.Search("TextPanel").gameObject;

		MRIDoorOpen = transform.Search("MRIDoorOpen").gameObject;
		DoctorAskGiveSlip = transform.Search("DoctorAskGiveSlip").gameObject;
		DoctorCheckingFile = transform.Search("DoctorCheckingFile").gameObject;
		DoctorGivingSlip = transform.Search("DoctorGivingSlip").gameObject;
		Nurse = transform.Search("Nurse").gameObject;
		NurseCollider = transform.Search("NurseCollider").gameObject;
		NurseScript = this.NurseStation.GetComponent<S10_NurseStation>();
		ConversationCanvas = transform.Search("ConversationCanvas").gameObject;
		ConversationText = transform.Search("ConversationText").gameObject;
		ConversationTextScript = ConversationText.GetComponent<Text>();
		MRIDoorZoom = transform.Search("MRIDoorZoom").gameObject;
		ConversationCanvas.SetActive(false);
		MRIDoorOpen.SetActive(false);
		WheelChairManSitting.SetActive(false);
		DoctorAskGiveSlip.SetActive(false);
		DoctorCheckingFile.SetActive(false);
		DoctorGivingSlip.SetActive(false);
		Sc = Camera.main.GetComponent<SoundClass>();
		IC = Camera.main.GetComponent<InventaryClass>();
		// These near-instant tweens to zero alpha make the figures transparent before they are
		// activated, so later tweens to 1 fade them in.
		LeanTween.alpha(DoctorAskGiveSlip,0f,0.01f);
		LeanTween.alpha(WheelChairManSitting,0f,0.01f);
		LeanTween.alpha(DoctorGivingSlip,0f,0.01f);
		LeanTween.alpha(DoctorCheckingFile,0f,0.01f);
		// The nurse's collider stays off until the nurse fades away after receiving the slip.
		NurseCollider.GetComponent<BoxCollider2D>().enabled = false;

	}

	/// <summary>
	/// Runs after the doctor has faded in, shows that prompt, and disables BlindGirl's collider.
	/// </summary>
	void DisplayText(){
		ConversationCanvas.SetActive(true);
		BlindGirl.GetComponent<BoxCollider2D>().enabled = false;
		ConversationTextScript.text = GameController.controller.LanguageColumn[33];
	}

	void clearText(){
		TextPanel.SetActive(false);
		ConversationTextScript.text = string.Empty;
	}

	/// <summary>
	/// Names not listed in the switch get only the opening fade-in.
	/// </summary>
	public void ObjectClick(string name){
		// Returning text and panel to full alpha undoes the fade-out left by an earlier
		// textAnimation.
		LeanTween.textAlpha(ConversationText.GetComponent<RectTransform>(),1f,0.1f);
		LeanTween.alpha(TextPanel,1f,0.1f);
		switch (name) {
		case "WheelChairEmpty":
			Debug.Log(NurseScript.TShirtWear);
			Debug.Log(NurseScript.slingWear);
			// Both flags are needed, and slingWear is set by S10_CupBoardZoom.
			if(NurseScript.TShirtWear && NurseScript.slingWear){
				WheelChairManSitting.SetActive(true);
				DoctorAskGiveSlip.SetActive(true);
				LeanTween.alpha(WheelChairManSitting,1f,1f);
				// The doctor fades in after a two-second delay and DisplayText then shows the
				// prompt. Removing the wheelchair's collider keeps this branch from running again.
				LeanTween.alpha(DoctorAskGiveSlip,1f,1f).setDelay(2f).setOnComplete(DisplayText);
				Destroy(WheelChairEmpty.GetComponent<BoxCollider2D>());
				GameController.controller.setHintVr(4);
			}else{
				ConversationCanvas.SetActive(true);
				IC.GetCurrentGameObj();
				ConversationTextScript.text = GameController.controller.LanguageColumn[32];
				LeanTween.alpha(ConversationCanvas,1f,2f).setOnComplete(textAnimation);
			}
			break;
		case "DoctorAskGiveSlip":
			// With the file selected, the doctor switches to the checking pose. The longer
			// three-second tween sets when hideDoctorAskGiveSlip runs.
			if(IC.SelectedInventary == "10Inventory_FileInv"){
				DoctorCheckingFile.SetActive(true);
				LeanTween.alpha(DoctorAskGiveSlip,0f,1f);
				LeanTween.alpha(DoctorCheckingFile,1f,1f);
				IC.RemoveInventary("10Inventory_FileInv");
				LeanTween.alpha(DoctorCheckingFile,1f,3f).setOnComplete(hideDoctorAskGiveSlip);
			}
			break;
		case "DoctorGivingSlip":
			LeanTween.alpha(DoctorGivingSlip,0f,1f);
			LeanTween.alpha(DoctorAskGiveSlip,1f,1f);
			LeanTween.alpha(DoctorAskGiveSlip,0f,1f).setDelay(2f).setOnComplete(clearText);
			// Both doctor colliders are removed so the slip can be given only once.
			Destroy(DoctorAskGiveSlip.GetComponent<BoxCollider2D>());
			Destroy(DoctorGivingSlip.GetComponent<BoxCollider2D>());
			IC.AddInventary("10Inventory_MRISlipInv");
			ConversationCanvas.SetActive(true);
			ConversationTextScript.text = GameController.controller.LanguageColumn[34];
			break;
		case "MRIDoorZoom":
			// The slip stays in the inventory here and is removed only in the Nurse case.
			if(IC.SelectedInventary == "10Inventory_MRISlipInv"){
				MRIDoorZoom.GetComponent<BoxCollider2D>().enabled = false;
				ConversationCanvas.SetActive(true);
				MRIDoorOpen.SetActive(true);
				TextPanel.SetActive(true);
				ConversationTextScript.text = GameController.controller.LanguageColumn[35];
				Sc.playSound(MRIDoorOpen);
			}else{
				ConversationCanvas.SetActive(true);
				ConversationTextScript.text = GameController.controller.LanguageColumn[36];
				IC.GetCurrentGameObj();
				LeanTween.alpha(ConversationCanvas,1f,2f).setOnComplete(textAnimation);
			}
			break;
		case "Nurse":
			if(IC.SelectedInventary == "10Inventory_MRISlipInv"){
				// enableNextLevelCollider turns on NurseCollider once the nurse has faded out.
				LeanTween.alpha(Nurse,0f,1f).setOnComplete(enableNextLevelCollider);
				TextPanel.SetActive(false);
				ConversationTextScript.text = string.Empty;
				IC.RemoveInventary("10Inventory_MRISlipInv");
			}
			break;
		case "BlindGirl":
			// The first click shows entry 37, and every later click shows entry 38.
			if(BlindCount == 0){
				IC.GetCurrentGameObj();
				TextPanel.SetActive(true);
				ConversationCanvas.SetActive(true);
				ConversationTextScript.text = GameController.controller.LanguageColumn[37];
				LeanTween.alpha(ConversationCanvas,1f,2f).setOnComplete(textAnimation);
				BlindCount = 1;
			}else{
				IC.GetCurrentGameObj();
				TextPanel.SetActive(true);
				ConversationCanvas.SetActive(true);
				ConversationTextScript.text = GameController.controller.LanguageColumn[38];
				LeanTween.alpha(ConversationCanvas,1f,2f).setOnComplete(textAnimation);
			}
			break;
		}
	}
	void enableNextLevelCollider(){
		NurseCollider.GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// The completion callback for the two-second canvas tween re-enables game colliders through
	/// IC, fades the text and panel out, and then hides the canvas.
	/// </summary>
	void textAnimation(){
		IC.EnableGameCollider();
		LeanTween.textAlpha(ConversationText.GetComponent<RectTransform>(),0f,0.1f);
		LeanTween.alpha(TextPanel,0f,0.1f).setOnComplete(animationComplete);
	}

	void animationComplete(){
		ConversationCanvas.SetActive(false);
	}

	/// <summary>
	/// Runs after the file check and shows the giving pose, whose click (the DoctorGivingSlip case)
	/// hands over the slip.
	/// </summary>
	void hideDoctorAskGiveSlip(){
		ConversationCanvas.SetActive(true);
		ConversationTextScript.text = "You need a MRI scan and here is your slip.";
		DoctorGivingSlip.SetActive(true);
		LeanTween.alpha(DoctorCheckingFile,0f,1f);
		LeanTween.alpha(DoctorGivingSlip,1f,1f);
	}

	// Update is called once per frame
	void Update () {
	}
}
