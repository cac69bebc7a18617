/*
 * Creates a random five-digit code and sets it as the ECG object's PadKeyLocker pin. The code's
 * text stays hidden until every tab in TabTick has been ticked through Scene6_TabChangeSprite.
 * Then the tabs are hidden, the code is shown and hint 1 is raised.
 */
using UnityEngine;
using EscapeGame;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;

public class TabSpriteChanged : MonoBehaviour {

		public GameObject[] TabTick;
		private Scene6_TabChangeSprite[] TabTickCode;
		public GameObject Tab1,Tab2;
		public GameObject ECG;
		private GameObject CodeText;
		// Use this for initialization
		void Start () {
				
		List<string> ChangePinNo = RandomNumberClass.getRandomNumberList(5,0, 9);
		ECG.GetComponent<PadKeyLocker>().Change_Pin_No = ChangePinNo.ToArray();

		StringBuilder sb = new StringBuilder ();

		foreach(string item in  ChangePinNo.ToArray()) // Loop through List with foreach
		{	
			sb.Append(item);			 
		}  
		CodeText = this.transform.Search("CodeText").gameObject;
		CodeText.GetComponent<Text>().text = sb.ToString();
		CodeText.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Recounts the ticked tabs every frame; an empty TabTick array matches at once on the
		// first frame.
		int count = 0;
		for(int i = 0; i < TabTick.Length ; i++)
		{
			bool ticked = TabTick[i].GetComponent<Scene6_TabChangeSprite>().spriteChanged;
			if(ticked)
			{
				count ++;
			}
		}
		if(count == TabTick.Length)
		{

			Tab1.SetActive(false);
			Tab2.SetActive(false);
			CodeText.SetActive(true);
			GameController.controller.setHintVr(1);
			// Disabling the component stops Update, so the reveal and the hint happen once.
			enabled = false;
		}
	}
}
