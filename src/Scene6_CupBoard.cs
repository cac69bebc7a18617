/*
 * A four-digit cupboard lock: clicking opens the number panel. Each frame, Update compares every
 * pin's count minus one with the target digits 5, 6, 3, 2. When all match, the open cupboard is
 * shown with its sound, and checking stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class Scene6_CupBoard : MonoBehaviour {

	public GameObject NumberPanelGO;
	GameObject CupBoardOpen;
	List<Change_Pin_Sprite> PinSprite = new List<Change_Pin_Sprite>();
	public GameObject[] NumberPin;
	int[] Change_Pin_No = new int[]{5,6,3,2};
	bool checkPinCalc = false;

	SoundClass Sc;
	// Use this for initialization
	void Start () {
		Sc=Camera.main.GetComponent<SoundClass>();
		// GameObject.Find only finds active objects, so the open cupboard must be active at scene
		// start before it is hidden here.
		CupBoardOpen = GameObject.Find ("CupboardOpenZoom");
		CupBoardOpen.SetActive (false);
		NumberPanelGO.SetActive (false);

		// NumberPin may hold at most four entries, one per target digit.
		for(int i=0;i<NumberPin.Length;i++)
		{
			Change_Pin_Sprite Pin = NumberPin[i].GetComponent<Change_Pin_Sprite>();
			PinSprite.Add(Pin);
		}
	}
	/// <summary>
	/// Re-enables clicking when re-shown, unless the lock is already solved.
	/// </summary>
	void OnEnable()
	{
		if(!checkPinCalc)
		{
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}
		NumberPanelGO.SetActive (false);
	}
	// Update is called once per frame
	void Update () 
	{
		int count =0;
		if(!checkPinCalc)
		{
			for(int i = 0; i < PinSprite.Count; i++)
			{
				// A pin count of 6 matches the target 5, so counts 6, 7, 4, 3 open the lock.
				if(PinSprite[i].count-1 == Change_Pin_No[i])
				{
					count = count+1;                                        //Code For Checking Correct No
				}
				// Reaches 4 only on the last pin when all match, so checkPinCalc then stops
				// further checks.
				if(count == 4)
				{
					NumberPanelGO.SetActive (false);
					CupBoardOpen.SetActive (true);
					Sc.playSound(CupBoardOpen.gameObject);
					checkPinCalc =true;
				}
			}
		}
	}
	void OnMouseDown()
	{
		NumberPanelGO.SetActive (true);
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
	}
}
