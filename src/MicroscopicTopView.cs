/*
 * Builds the microscope puzzle: a random six-digit code is shown in the view and set as the Door's
 * PadKeyLocker pin. The code's canvas starts at a very low dynamicPixelsPerUnit, so it is barely
 * readable. Each left or right knob turn counts toward a random limit for that knob. While the
 * total is short of both limits combined, each turn only sets a random low resolution. Reaching
 * the total sets a sharp 0.8 and raises hint 5.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using EscapeGame;

public class MicroscopicTopView : MonoBehaviour {

	public GameObject CodeGO;

	private float alphaValue;
	private float maxAlphaValue;

	private int leftCount;
	private int rightCount;

	public float maxLeftCount;
	public float maxRightCount;

	public float totalCount;

	public GameObject Door;

	private GameObject CodeText,MicroCode1;

	UnityEngine.UI.CanvasScaler CS;

	List<string> CodeString = new List<string>(); 

	// Use this for initialization
	void Start () {

		CodeString = RandomNumberClass.getRandomNumberList(6,0, 9);

		Door.GetComponent<PadKeyLocker>().Change_Pin_No = CodeString.ToArray();

		// Each knob gets its own random turn limit from RandomNumberClass with bounds 3 and 5.
		maxRightCount = float.Parse(RandomNumberClass.getRandomNumberList(1,3, 5)[0]);
		maxLeftCount = float.Parse(RandomNumberClass.getRandomNumberList(1,3, 5)[0]);

		alphaValue = (0.6F / (maxLeftCount + maxRightCount));

		Debug.Log ("aaa" + alphaValue);

		// The digits are joined with no separator, so ["4","0","7","1","9","2"] shows as "407192".
		CodeText = Extensions.Search(this.transform,"Text").gameObject;

		MicroCode1 = Extensions.Search(this.transform,"MicroCode1").gameObject;

		StringBuilder sb = new StringBuilder ();

		foreach(string item in  CodeString.ToArray()) // Loop through List with foreach
		{	
			sb.Append(item);			 
		}  

		CodeText.GetComponent<Text> ().text = sb.ToString ();
		CS = MicroCode1.GetComponent<UnityEngine.UI.CanvasScaler> ();
		CS.dynamicPixelsPerUnit = 0.1f;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ObjectClick(string name)
	{

		// Called with the clicked knob's name; any other name does nothing.
		switch(name)
		{
			
		case "LeftKnobTurn":
			// Caps turns per knob: with limits 4 and 3, the fifth left turn is ignored, and only 4
			// left plus 3 right reach the total of 7.
			if(leftCount < maxLeftCount)
			{
				leftCount++;
				totalCount++;
				Debug.Log ("alphaValue * totalCount" +alphaValue * totalCount);
				CS.dynamicPixelsPerUnit = Random.Range(0.2f,0.28f);
				if(totalCount >= maxLeftCount + maxRightCount)
				{
					CS.dynamicPixelsPerUnit = 0.8f;
					GameController.controller.setHintVr(5);
				}


			}
			break;
			
		case "RightKnobTurn":
			if(rightCount < maxRightCount)
			{
				rightCount++;
				totalCount++;
				Debug.Log ("alphaValue * totalCount" +alphaValue * totalCount);
				CS.dynamicPixelsPerUnit = Random.Range(0.2f,0.28f);
				if(totalCount >= maxLeftCount + maxRightCount)
				{
					CS.dynamicPixelsPerUnit = 0.8f;
					GameController.controller.setHintVr(5);
				}
				
			}
			break;

			}
		}
	}
