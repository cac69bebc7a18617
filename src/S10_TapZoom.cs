using UnityEngine;
using EscapeGame;

/// <summary>
/// Fades in the tapped sprite over 1.5 seconds, then opens the water dispenser view.
/// </summary>
public class S10_TapZoom : MonoBehaviour {
	GameClass GC;
	public GameObject ColliderObj;
	// Use this for initialization
	void Start () {
	 GC= Camera.main.GetComponent<GameClass>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		LeanTween.alpha(gameObject,1,1.5f).setOnComplete(AnimationComplete);

	}
	void AnimationComplete(){
		GC.HideAll();
		GC.HideAndShowObject("WaterDispenser");

		// ColliderObj must be assigned in the inspector, or this line fails after the fade.
		ColliderObj.SetActive(false);
	}
}
