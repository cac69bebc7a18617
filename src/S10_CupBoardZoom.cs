/*
 * Clicking the sling sets slingWear on S10_NurseStation and shows the figure that matches its
 * TShirtWear flag, then fades that figure out and destroys itself.
 */
using EscapeGame;
using UnityEngine.SceneManagement;
using UnityEngine;

public class S10_CupBoardZoom : MonoBehaviour {
	public GameObject NurseStation;
	public GameObject ManInTShirtSling;
	public GameObject ManWithSling;
	S10_NurseStation NurseScript;
	// Use this for initialization
	void Start () {
		NurseScript = this.NurseStation.GetComponent<S10_NurseStation>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown(){
		NurseScript.slingWear = true;
		if(NurseScript.TShirtWear){
			ManInTShirtSling.SetActive(true);
		}else{
			ManWithSling.SetActive(true);
		}
		gameObject.GetComponent<SpriteRenderer>().sprite = null;
		// This one-second tween on ManWithSling runs in both branches and sets the delay before
		// animationComplete.
		LeanTween.alpha(ManWithSling,1f,1.0f).setOnComplete(animationComplete);
	}

	void animationComplete(){
		if(NurseScript.TShirtWear){
			LeanTween.alpha(ManInTShirtSling,0f,0.5f);
		}else{
			LeanTween.alpha(ManWithSling,0f,0.5f);
		}
		Destroy(gameObject);
	}
}
