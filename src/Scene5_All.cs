/*
 * Drives an opening sequence in which a nurse walks in and the man in the wheelchair either swaps
 * in at once or after a conversation. Only after he fades out do the file rack, dressing room door
 * and operation door colliders turn on. ObjectClick receives named clicks and routes them to
 * sub-scenes through GameClass. The wheelChairClicked flag, set by clicking the empty wheelchair
 * or the first conversation strip, decides which branch nurseCenterAnim and manWheelChairAnim
 * take.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class Scene5_All : MonoBehaviour {
	GameObject FileRackCollider;
	GameObject ConversationText;
	GameObject StaffDressingRoomDoorCollider;
	GameObject OperationDoorCollider;
	GameObject WheelchairMan;
	GameObject WheelchairEmpty;
	GameObject ManWithMask;
	GameObject NurseWalk;
	GameObject Converstaion;
	Text ConversationTextScript;
	GameClass GC;
	bool wheelChairClicked;
	int conversationCount;
	bool DoorOpened;
	public GameObject StaffDressingRoomDoor;
	Scene5_StaffRoomDoor STRScript;

		
	// Use this for initialization
	void Start () {
	
		STRScript = StaffDressingRoomDoor.GetComponent<Scene5_StaffRoomDoor>();
		FileRackCollider = Extensions.Search(transform,"FileRackCollider").gameObject;
		StaffDressingRoomDoorCollider = Extensions.Search(transform,"StaffDressingRoomDoorCollider").gameObject;
		OperationDoorCollider = Extensions.Search(transform,"OperationDoorCollider").gameObject;
		WheelchairMan = Extensions.Search(transform,"WheelchairMan").gameObject;
		WheelchairEmpty = Extensions.Search(transform,"WheelchairEmpty").gameObject;
		ManWithMask = Extensions.Search(transform,"ManWithMask").gameObject;
		NurseWalk = Extensions.Search(transform,"NurseWalk").gameObject;
		Converstaion = Extensions.Search(transform,"Converstaion").gameObject;
		ConversationText = Extensions.Search(Converstaion.transform,"ConversationText").gameObject;
		ConversationTextScript = ConversationText.GetComponent<Text>();
		FileRackCollider.SetActive(false);
		StaffDressingRoomDoorCollider.SetActive(false);
		OperationDoorCollider.SetActive(false);
		// A near-instant fade to zero alpha, so the later fade-in starts from transparent.
		LeanTween.alpha(WheelchairMan, 0f, 0.001f);
		GC = Camera.main.GetComponent<GameClass>();
		WheelchairMan.SetActive(false);
		Converstaion.SetActive(false);
		// Moves the nurse to a resolved x of 2 over two seconds, after a two-second delay.
		// nurseCenterAnim then picks the branch.
		LeanTween.moveLocalX(NurseWalk, screenResolver.resolverX(2f),2f).setDelay(2f).setOnComplete(nurseCenterAnim);
	}
	void nurseCenterAnim(){
		// If the wheelchair was already clicked, the nurse walks off, and after five seconds the
		// man fades out and enableCollider runs. Otherwise the conversation opens and
		// manWheelChairAnim fades the man in.
		if(wheelChairClicked){
			Converstaion.SetActive(false);
			LeanTween.moveLocalX(NurseWalk, screenResolver.resolverX(-6.42f),4f);
			LeanTween.alpha(WheelchairMan, 0f, 0.5f).setDelay(5f).setOnComplete(enableCollider);
			WheelchairEmpty.SetActive(true);

		}else{
			Converstaion.SetActive(true);
			ConversationTextScript.text = GameController.controller.LanguageColumn[8];
			manWheelChairAnim();
		}

	}
	void enableCollider(){
		FileRackCollider.SetActive(true);
		StaffDressingRoomDoorCollider.SetActive(true);
		OperationDoorCollider.SetActive(true);

	}
	/// <summary>
	/// Names that match no case do nothing.
	/// </summary>
	public void ObjectClick(string name){
		switch(name)
		{
			case"FileRackCollider":
				GC.HideAll();
				GC.HideAndShowObject("FileRack");
			WheelchairEmpty.SetActive(true);
			WheelchairMan.SetActive(false);
				break;
			case"StaffDressingRoomDoorCollider":
				GC.HideAll();
			Debug.Log(STRScript.DoorOpened + "GC.ParentSceneName");
			// Until Scene5_StaffRoomDoor reports the door open, the closed door view shows.
			// Afterwards the dressing room shows and is recorded as GameClass's parent scene.
			if (!STRScript.DoorOpened) {
				WheelchairEmpty.SetActive (true);
				WheelchairMan.SetActive(false);
				GC.HideAndShowObject ("StaffDressingRoomDoor");
			} else {
				GC.HideAndShowObject ("StaffDressingRoom");
				GC.ParentSceneName = "StaffDressingRoom";
			}
				break;
			case"OperationDoorCollider":
				GC.HideAll();
				WheelchairEmpty.SetActive(true);
				WheelchairMan.SetActive(false);
				GC.HideAndShowObject("OperationDoor");
				break;
			case"WheelchairEmpty":
				WheelchairEmpty.GetComponent<BoxCollider2D>().enabled = false;
				wheelChairClicked = true;
				manWheelChairAnim();
				break;
			case"StripForText":
			if (conversationCount == 0) {
				ConversationTextScript.text = GameController.controller.LanguageColumn[9];
				wheelChairClicked = true;
				conversationCount++;
			} else {
				nurseCenterAnim ();
			}
				break;
		}
	}
	void manWheelChairAnim(){
		WheelchairMan.SetActive(true);
		// On the clicked path both fades start at once. Otherwise they wait two seconds, so the
		// conversation text shows first.
		if(wheelChairClicked){
			LeanTween.alpha(ManWithMask, 0f, 1f);
			LeanTween.alpha(WheelchairMan,1f,1f).setOnComplete(animationComplete);
		}
		else{
			LeanTween.alpha(ManWithMask, 0f, 1f).setDelay(2f);
			LeanTween.alpha(WheelchairMan,1f,1f).setDelay(2f).setOnComplete(animationComplete);
		}
	}
	void animationComplete(){

		// The empty chair stays visible but takes no clicks once this fade ends.
		WheelchairEmpty.SetActive(true);
		WheelchairEmpty.GetComponent<BoxCollider2D>().enabled = false;

	}
	// Update is called once per frame
	void Update () {
	
	}
}
