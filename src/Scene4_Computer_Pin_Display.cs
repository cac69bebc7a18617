/*
 * On click, swaps the sprites of the video and still images and tells Scene4_All that the computer
 * front was clicked. After a two-second alpha tween on the video image, it hides all sub-scenes
 * and shows "MonitorZoom".
 */
using UnityEngine;
using System;
public class Scene4_Computer_Pin_Display : MonoBehaviour {
	public GameObject CodeDisplay;
	public GameObject StillImage;
	public GameObject VideoImage;
	Sprite VideoImageSprite;
	Sprite StillImageSprite;
	Scene4_All Scene4;
	GameClass GC;
	void Start () {
		// Both sprites are cached once here, so every click assigns the same swapped pair rather
		// than toggling back and forth.
		VideoImageSprite = VideoImage.GetComponent<SpriteRenderer>().sprite;
		StillImageSprite = StillImage.GetComponent<SpriteRenderer>().sprite;
		CodeDisplay.SetActive(false);
		Scene4 = GameObject.Find("AllGameObject").GetComponent<Scene4_All>();
		GC = Camera.main.GetComponent<GameClass>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		VideoImage.GetComponent<SpriteRenderer>().sprite = StillImageSprite;
		StillImage.GetComponent<SpriteRenderer>().sprite = VideoImageSprite;
		LeanTween.alpha(VideoImage, 1f, 2f).setOnComplete(animationComplete);
		Scene4.ComputerFrontClickCode();
	}
	void animationComplete(){
		GC.HideAll();
		GC.HideAndShowObject("MonitorZoom");
	}
}
