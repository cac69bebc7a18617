/*
 * Clicking this object hides it and the key message. It then fades in a figure in green clothes
 * with text from language column 41. Two seconds later the figure fades out, and enableKey turns
 * on the key's collider.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class Scene5_ClothLockerObj : MonoBehaviour {
	public GameObject KeyText;
	public GameObject Key;
	public GameObject ManGreenClothes;
	Text ManGreenClothText;
	InventaryClass IC;
	// Use this for initialization
	void Start () {
		ManGreenClothes.SetActive(false);
		// Sets alpha to zero while the figure is inactive, so the first fade-in starts from
		// transparent.
		LeanTween.alpha(ManGreenClothes, 0f, 1f);
		ManGreenClothText = Extensions.Search(ManGreenClothes.transform,"ManGreenClothesText").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown()
	{
		ManGreenClothText.text = GameController.controller.LanguageColumn[41];
		KeyText.SetActive(false);
		ManGreenClothes.SetActive(true);
		LeanTween.alpha(ManGreenClothes,1f, 1f);
		LeanTween.alpha(ManGreenClothes,0f, 1f).setDelay(2f).setOnComplete (enableKey);
		gameObject.SetActive(false);
	}
	void enableKey(){
		
		ManGreenClothes.SetActive(false);
		Key.GetComponent<BoxCollider2D> ().enabled = true;
	}
}
