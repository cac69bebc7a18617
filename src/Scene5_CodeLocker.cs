using UnityEngine;
using System.Collections.Generic;
using EscapeGame;
using UnityEngine.UI;
public class Scene5_CodeLocker : MonoBehaviour {
	public GameObject CodeLockerOpen;
	public GameObject TorchLocker;
	public GameObject KeyText;
	public GameObject OperationDoor;
	PadKeyLocker PL;
	InventaryClass IC;
	public GameObject CodeOperationText;
	GameObject TextFile;
	bool CodeLockOpen; 
	Text OperationText;
	SoundClass Sc;
	// Use this for initialization
	void Start () {
		CodeLockerOpen.SetActive(false);
		TorchLocker.SetActive(false);
		OperationText = CodeOperationText.GetComponent<Text>();
		IC = Camera.main.GetComponent<InventaryClass>();
		Sc = Camera.main.GetComponent<SoundClass>();
		PL = OperationDoor.GetComponent<PadKeyLocker>();
		// The list gives five digits from 0 to 9; the door pad gets them as its pin and the text
		// shows them joined, so the two always agree. For example, 3,0,7,1,9 is shown as "30719".
		List<string> pinDigits = RandomNumberClass.getRandomNumberList(5, 0, 10);
		PL.Change_Pin_No = pinDigits.ToArray();
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach(string digit in pinDigits){
			sb.Append(digit);
		}
		TextFile = Extensions.Search(KeyText.transform,"Text").gameObject;
		OperationText.text = sb.ToString();
	}

		
	// Update is called once per frame
	void Update () {
		
	}
	void KeyGoComplete(){
		KeyText.SetActive(false);
	}
	/// <summary>
	/// The first key opens the locker; after that only the torch is accepted. Picking the wrong key
	/// only flashes a hint.
	/// </summary>
	void OnMouseDown(){
		if (!CodeLockOpen) {
			if (IC.SelectedInventary == "LockerKey2_Inventory") {
				CodeLockerOpen.SetActive (true);
				Sc.playSound(CodeLockerOpen.gameObject);
				IC.RemoveInventary("LockerKey2_Inventory");
				CodeLockOpen = true;
				// The hint stage moves forward as each step is solved, to 5 and then 6.
				GameController.controller.setHintVr(5);
			}
			if (IC.SelectedInventary == "LockerKey1_Inventory") {
				KeyText.SetActive (true);
				Debug.Log("cameee" );
				LeanTween.alpha (KeyText,1f, 1f).setOnComplete (KeyGoComplete);
			}
		} else if(IC.SelectedInventary == "Torch_Inventory") {
			TorchLocker.SetActive (true);
			IC.RemoveInventary("Torch_Inventory");
			GameController.controller.setHintVr(6);
		}
	}
}
