/*
 * Opens the operation theatre once every number pin shows the right digit. Clicking shows the
 * number panel. Update then compares each Change_Pin_Sprite's count, less one, against a fixed
 * five-digit code. On the fifth match it destroys the panel, disables the collider and shows the
 * open theatre.
 */
using UnityEngine;
using System.Collections.Generic;
using EscapeGame;

public class Scene5_OperationTheatre : MonoBehaviour {
	public GameObject NumberPanelGO;
	public GameObject OperationTheatreOpen;
	public GameObject[] NumberPin;
	bool checkPinCalc;
	List<Change_Pin_Sprite> PinSprite = new List<Change_Pin_Sprite>();
	int[] Change_Pin_No = new int[]{8 , 5 , 4 , 1, 6 };
	// Use this for initialization
	void Start () {
		OperationTheatreOpen.SetActive(false);
		NumberPanelGO.SetActive(false);
		for(int i = 0 ; i < NumberPin.Length; i ++){
			Change_Pin_Sprite pin = NumberPin[i].GetComponent<Change_Pin_Sprite>();
			PinSprite.Add(pin);
		}
	}
	
	// Update is called once per frame
	void Update () {
		int correct = 0;
		
		if(!checkPinCalc){
			for(int i = 0; i < PinSprite.Count; i ++){
				// count runs one ahead of the digit shown, so for the first pin a count of 9
				// matches 8.
				if(PinSprite[i].count-1 == Change_Pin_No[i]){
				   correct ++;
				}
				// The check sits inside the loop, so it fires on the pass where the fifth match is
				// counted.
				if(correct == 5){
					Destroy(NumberPanelGO.gameObject);
					gameObject.GetComponent<BoxCollider2D>().enabled = false;
					OperationTheatreOpen.SetActive(true);
					checkPinCalc = true;
				}
			}
		}
	}
	void OnMouseDown(){
		NumberPanelGO.SetActive(true);
		GetComponent<BoxCollider2D>().enabled = false;
	}
}
