/*
 * Counts clicks on the exit door. The first click shows a text line and plays a sound. The second
 * slides the guard in and, three seconds later, back out. Every later click cancels that exit,
 * brings the guard in, locks the scene and starts the caught sequence. The sequence flashes the
 * red background through a chain of completion callbacks counted by caughtAnimationCount, then
 * shows the caught text and the replay button.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class Scene2_Exit_Door_Click : MonoBehaviour {
	GameObject ExitSecurity;
	GameObject ReplayBtn;
	GameObject ExitText;
	GameObject PrevScene;
	GameObject ExitDoor;
	GameObject TextPanel1280;
	public Sprite ExitTextSprite;
	SoundClass Sc;
	GameObject CaughtAnimation;
	GameObject RedBg;
	GameObject CaughtGO;
	GameObject ReplayLevelText;
	int caughtAnimationCount;
	// Use this for initialization
	void Start () {
		ExitSecurity = transform.Search("ExitSecurity1").gameObject;
		ExitDoor = transform.Search("ExitDoor").gameObject;
		ExitText = GameObject.Find("ExitDoorText").gameObject;
		ExitTextScript = ExitText.GetComponent<Text>();
		ExitTextScript.text = GameController.controller.LanguageColumn[0];
		PrevScene = transform.Search("PrevScene").gameObject;
		Sc = Camera.main.GetComponent<SoundClass>();
		TextPanel1280 = transform.Search("TextPanel1280").gameObject;
		CaughtAnimation = transform.Search("CaughtAnimation").gameObject;
		RedBg = transform.Search("RedBg").gameObject;
		CaughtGO = transform.Search("CaughtGO").gameObject;
		ReplayLevelText = transform.Search("ReplayLevelText").gameObject;
		this.ReplayBtn = transform.Search("ReplayBtn").gameObject;
		CaughtGO.SetActive(false);

		// These near-instant tweens fade out the replay text and move it and the button to start
		// positions, so they can be tweened in at the end.
		LeanTween.textAlpha (ReplayLevelText.GetComponent<RectTransform>(), 0f, 0.1f);
		LeanTween.moveLocalY (ReplayLevelText, screenResolver.resolverY (-80f), 0.01f);
		LeanTween.moveLocalY (ReplayBtn, screenResolver.resolverY (-2f), 0.01f);
		CaughtAnimation.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	int count;
	Text ExitTextScript;
	void OnMouseDown(){
		if (count == 0) {
			ExitTextScript.text = GameController.controller.LanguageColumn[1];
			Sc.playSound(ExitDoor.gameObject);
		} else if (count == 1){
			LeanTween.moveLocal(ExitSecurity, new Vector3(0.3f, 0), 0.8f);
			// Both tweens start now. The second waits three seconds, so the guard slides in over
			// 0.8 seconds and then slides back out.
			LeanTween.moveLocal(ExitSecurity, new Vector3(1.77f, 0), 0.8f).setDelay(3);
			ExitTextScript.text = string.Empty;
			Sc.playSound(ExitDoor.gameObject);
			TextPanel1280.SetActive(false);
		}
		else{
			ExitTextScript.text = string.Empty;
			ExitTextScript.color = Color.red;
			PrevScene.SetActive(false);
			// Cancelling first stops a pending delayed exit from pulling the guard back out during
			// the caught sequence.
			LeanTween.cancel(ExitSecurity);
			LeanTween.moveLocal(ExitSecurity, new Vector3(0.3f, 0), 0.8f);
		
		    Sc.playSound(ExitDoor.gameObject);
			CaughtAnimation.SetActive (true);
			GameObject go = GameObject.Find("AllGameObject");
			screenResolver.RemoveAllCollider(go.transform);
			GameController.controller.showHideAtCaughtAnim(true);
			LeanTween.alpha (RedBg, 0f, 1f).setOnComplete (caughtAnimationBegin);
		}
		// count keeps growing, so every click after the second takes the caught branch again.
		count++;
		

	}
	void caughtAnimationBegin(){
		// Each step chains back here until the count reaches 5. Counts 0 to 4 give fades to 1, 0,
		// 1, 0 and 1, so the background ends opaque before the final text appears.
		if (caughtAnimationCount < 5) {
			if (caughtAnimationCount % 2 == 0) {
				LeanTween.alpha (RedBg, 1f, 0.5f).setOnComplete (caughtAnimationBegin);
			} else {
				LeanTween.alpha (RedBg, 0f, 0.5f).setOnComplete (caughtAnimationBegin);
				}
				caughtAnimationCount++;
			} else {
				CaughtGO.SetActive (true);
				CaughtGO.transform.Search ("Text").gameObject.GetComponent<Text> ().text = GameController.controller.LanguageColumn [46]+" !";
				ReplayLevelText.GetComponent<Text> ().text = GameController.controller.LanguageColumn [47];

				LeanTween.textAlpha (ReplayLevelText.GetComponent<RectTransform>(), 1f, 0.5f).setDelay (0.5f);
				LeanTween.moveLocalY (ReplayBtn, screenResolver.resolverY (-0.86f), 0.5f);
				// The button gets its collider only at the end of the sequence.
				ReplayBtn.AddComponent<BoxCollider2D> ();
				LeanTween.moveLocalY (ReplayLevelText, screenResolver.resolverY (-55f), 0.5f).setDelay (0.5f);
			}
	}
}
