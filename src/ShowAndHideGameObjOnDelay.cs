/*
 * Each time it is enabled, hides HideGameObj after DelayHideTime seconds and shows ShowGameObj
 * after DelayShowTime seconds.
 */
using UnityEngine;

public class ShowAndHideGameObjOnDelay : MonoBehaviour {

	public GameObject HideGameObj, ShowGameObj;
	public float DelayHideTime,DelayShowTime;
	bool Started = false;
	void Start () {
		Started = true;
		
	}
	void OnEnable(){
		// A fade to full alpha serves as the timer, and its completion callback makes the switch.
		LeanTween.alpha(HideGameObj, 1,DelayHideTime).setOnComplete (ChangeHideGameObj);
		LeanTween.alpha(ShowGameObj,1, DelayShowTime).setOnComplete (ChangeShowGameObj) ;
	}

	void ChangeHideGameObj(){
		HideGameObj.SetActive (false);
	}
	void ChangeShowGameObj(){
		ShowGameObj.SetActive (true);
	} 
	void Update () {
	
	}
}
