/*
 * Pulls an ECG sheet out with a two-finger hold. Pressing arms Update, and a second touch starts a
 * chain of tweens. In that chain, animationBegin shows each sprite frame for one second and calls
 * itself again. Releasing stops the chain at its next callback but keeps count, so the next hold
 * resumes from there. Releasing before the last frame flashes red warning text 43, and
 * ECGTextAnimation then restores hint text 42.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;

public class Scene6_ECGSheet : MonoBehaviour {

	bool mousePressed,once;
	public GameObject[] SpriteGameObject;
	GameObject ECGText;
	int count;
	bool ECGCameOut;
	int warningFadeCount;

	// Use this for initialization
	void Start () {
		ECGText = this.transform.Search ("ECGText").gameObject;
		ECGText.GetComponent<Text> ().text = GameController.controller.LanguageColumn [42];
	}

	void OnEnable()
	{
		if (ECGText) 
		{
			ECGText.GetComponent<Text> ().text = GameController.controller.LanguageColumn [42];
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The count check stops a new start once every frame has played.
		if (mousePressed && !once && count < SpriteGameObject.Length) {

						int finger_count = 0;
						// Only touches still on the screen count; the animation starts once, when a
						// second finger is found, and not after the last frame has played.
						foreach (Touch t in Input.touches) {
								if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) {
										finger_count++;
										if (finger_count == 2) {
												once = true;
												LeanTween.alpha (SpriteGameObject [count], 1, 1.0f).setOnComplete (animationBegin);
												ECGText.GetComponent<Text> ().text = string.Empty;
												LeanTween.cancel (ECGText);
										}
								}
						}
				}
	}

	/// <summary>
	/// Clears once, so each press can start the chain again.
	/// </summary>
	void OnMouseDown()
	{
		mousePressed = true;
		once = false;
	}

	/// <summary>
	/// With three frames, for example, calls show frames 0, 1, 2, and the fourth call marks the
	/// sheet out.
	/// </summary>
	void animationBegin()
	{
		if(mousePressed)
		{
			if (count < SpriteGameObject.Length) {

				for(int i = 0 ; i < SpriteGameObject.Length ; i++)
				{
					SpriteGameObject[i].SetActive (false);
				}
				SpriteGameObject [count].SetActive (true);

				LeanTween.alpha (SpriteGameObject [count], 1, 1.0f).setOnComplete (animationBegin);
				count++;
			} 
			else 
			{
				ECGCameOut = true;
			}
		}

	}

	/// <summary>
	/// Only a release before the sheet is fully out shows the warning.
	/// </summary>
	void OnMouseUp()
	{
		if (!ECGCameOut) {
						LeanTween.cancel (ECGText);
						ECGText.GetComponent<Text> ().text = GameController.controller.LanguageColumn [43];
						LeanTween.textColor (ECGText.GetComponent<RectTransform> (), new Color (1f, 0f, 0f), 0.01f);
						warningFadeCount = 0;
						ECGTextAnimation ();
				}
		mousePressed = false;
	}

	/// <summary>
	/// Counts 0 and 1 each fade the warning in over 0.5 s and out after 1 s, then re-call. At 2 the
	/// text goes back to blue and message 42.
	/// </summary>
	void ECGTextAnimation()
	{
		if(warningFadeCount < 2)
		{	
			LeanTween.textAlpha(ECGText.GetComponent<RectTransform>(), 1, 0.5f);
			LeanTween.textAlpha(ECGText.GetComponent<RectTransform>(), 0, 0.5f).setDelay(1.0f).setOnComplete(ECGTextAnimation);
			warningFadeCount ++;
		}
		else
		{	
			LeanTween.textColor (ECGText.GetComponent<RectTransform> (), new Color (0.44f, 0.47f, 1f), 0.01f);
			LeanTween.textAlpha(ECGText.GetComponent<RectTransform>(), 1, 0.5f);
			ECGText.GetComponent<Text> ().text = GameController.controller.LanguageColumn [42];
		}
	}
}
