/*
 * Hides three book-code objects and then shows the one matching the pin that S10_Camera chose.
 */
using EscapeGame;
using UnityEngine.SceneManagement;
using UnityEngine;

public class S10_BookZoom : MonoBehaviour {
	private GameObject BookCode48956;
	private GameObject BookCode84765;
	private GameObject BookCode95476;
	// Use this for initialization
	void Start () {
		BookCode48956 = transform.Search("BookCode48956").gameObject;
		BookCode84765 = transform.Search("BookCode84765").gameObject;
		BookCode95476 = transform.Search("BookCode95476").gameObject;
		BookCode48956.SetActive(false);
		BookCode84765.SetActive(false);
		BookCode95476.SetActive(false);
		// A pin of 0, or any value outside 1–3, falls to default and leaves all three hidden.
		int pin = Camera.main.GetComponent<S10_Camera>().pin;
		switch (pin) {
		case 1:
			BookCode48956.SetActive (true);
			break;
		case 2:
			BookCode84765.SetActive (true);
			break;
		case 3:
			BookCode95476.SetActive (true);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Rerunning Start on every enable reapplies the choice each time this zoom view is reopened.
	/// </summary>
	void OnEnable(){
		Start ();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
