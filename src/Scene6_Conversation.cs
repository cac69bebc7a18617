/*
 * Runs the nurse-and-man opening dialog of four lines from LanguageColumn 10–13. Start hides the
 * listed objects and characters and shows the first line. It fades the man in, then slides the
 * nurse into place, and the finish callback shows the canvas and the alpha figures. Each click
 * advances a line and shows the matching arranged character. After the last line the hidden
 * objects come back, the dialog closes and the tab goes into the inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;

public class Scene6_Conversation : MonoBehaviour {

	public GameObject[] DisablingGameObj;
	public GameObject[] CharacterArray;
	public GameObject[] CharacterArrangeArray;
	public GameObject TextGO;
	public GameObject ManAlpha,NurseAlpha,Canvas;
	public GameObject NurseActive,ManActive;
	InventaryClass IC;

	private Text TextScript;
	private string[] ConversationString = new string[4];

	int count;
	// Use this for initialization

	void Start () {

		ConversationString [0] = GameController.controller.LanguageColumn [10];
		ConversationString [1] = GameController.controller.LanguageColumn [11];
		ConversationString [2] = GameController.controller.LanguageColumn [12];
		ConversationString [3] = GameController.controller.LanguageColumn [13];

		for(int i = 0; i < DisablingGameObj.Length ; i++)
		{
			DisablingGameObj[i].SetActive (false);
		}
		for(int i = 0; i < CharacterArray.Length ; i++)
		{
			CharacterArray[i].SetActive (false);
		}
		IC = Camera.main.GetComponent<InventaryClass> ();

		TextScript = TextGO.GetComponent<Text> ();

		// Child objects found by name replace whatever the inspector fields held.
		ManAlpha = this.transform.Search ("ManAlpha").gameObject;
		NurseAlpha = this.transform.Search ("NurseAlpha").gameObject;
		NurseActive = this.transform.Search ("NurseActive").gameObject;
		ManActive = this.transform.Search ("ManActive").gameObject;

		ManAlpha.SetActive (false);
		NurseAlpha.SetActive (false);
		NurseActive.SetActive (true);
		ManActive.SetActive (true);

		Canvas = this.transform.Search ("Canvas").gameObject;
		Canvas.SetActive (false);

		LeanTween.alpha (ManActive, 1, 1.0f);
		TextScript.text = ConversationString [0];
		// The nurse moves after a one-second delay, once the man has faded in; screenResolver
		// adjusts the target x.
		LeanTween.moveLocalX (NurseActive, screenResolver.resolverX (2.69f), 1.0f).setDelay (1.0f).setOnComplete (converstationAnimComplete);
	}
	void converstationAnimComplete()
	{
		Canvas.SetActive (true);
		ManAlpha.SetActive (true);
		NurseAlpha.SetActive (true);
		NurseActive.SetActive (true);
		ManActive.SetActive (false);

	}
	/// <summary>
	/// Re-showing the dialog restores the line at the current count, not the first one.
	/// </summary>
	void OnEnable()
	{
		TextScript = TextGO.GetComponent<Text> ();
		TextScript.text = ConversationString [count];
		if(NurseActive != null)
		{
			NurseActive.SetActive (true);
		}
	}

	/// <summary>
	/// Clears every character before showing the next. CharacterArrangeArray needs entries at
	/// indexes 1 to 3, and index 0 is never used.
	/// </summary>
	void OnMouseDown()
	{
		for(int i = 0; i < CharacterArray.Length ; i++)
		{
			CharacterArray[i].SetActive (false);
		}
		count++;
		if (count < ConversationString.Length) {
			TextScript.text = ConversationString [count];
			CharacterArrangeArray[count].SetActive(true);

		} 
		else 
		{
			for(int i = 0; i < DisablingGameObj.Length ; i++)
			{
				DisablingGameObj[i].SetActive (true);
			}
			gameObject.SetActive(false);
			IC.AddInventary("Inventory_Tab");
		}
	}
}
