/*
 * Creates a random three-digit code and sets it as the intercom dial's PadKeyLocker pin. The code
 * is shown as "Post Operative = " plus the digits. The object then deactivates itself, so the page
 * stays hidden until it is shown again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using EscapeGame;
using UnityEngine.UI;

public class S7_BookOpenCode : MonoBehaviour {

	public GameObject InterComDial;
	private GameObject codeText;
	private List<string> randomText;
	
	// Use this for initialization
	void Start () {

		codeText = this.transform.Search ("codeText").gameObject;
		// Three entries give a code such as "508", one digit per pin slot.
		randomText = RandomNumberClass.getRandomNumberList(3, 0, 9);
		InterComDial.GetComponent<PadKeyLocker>().Change_Pin_No = randomText.ToArray();

		
		StringBuilder sb = new StringBuilder ();
		
		foreach(string item in  randomText.ToArray()) // Loop through List with foreach
		{	
			sb.Append(item);			 
		} 
		codeText.GetComponent<Text> ().text = "Post Operative = " + sb.ToString();
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
