/*
 * Handles clicks on the high key while the rod is selected. The first two clicks set the key to
 * fixed nudged positions. The third switches to the key falling view, destroys the key and tweens
 * the falling copy down. Its completion callback sets the mat and back button sprites or removes
 * them, then returns to the staff room. KeyClickedCount advances only on rod clicks, and counts
 * past 3 match no case.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class Scene2_Key_Click : MonoBehaviour {
	GameObject Key;
	GameClass GC;
	GameObject KeyFallMat;
	GameObject KeyFallText;
	GameObject KeyFallTextContent;
	GameObject KeyFallAnim;
	GameObject KeyOnMat;
	Scene2Camera MC;
	public Sprite PrevSceneSprite;
	public Sprite KeyFallMatSprite;
	GameObject PrevScene;
	InventaryClass IC;
	/// <summary>
	/// Starting at 1 lines the count up with the case labels.
	/// </summary>
	int KeyClickedCount = 1;
	GameClass Gc;
	SoundClass Sc;
	public Sprite KeyOnMatSprite;
	// Use this for initialization
	void Start () {
		Key = GameObject.Find("Key");
		PrevScene = GameObject.Find("KeyFallPrevScene");
		KeyFallMat = GameObject.Find("KeyFallMat");
		KeyFallText = GameObject.Find("KeyFallText");
		KeyFallAnim = GameObject.Find("KeyFallAnim");
		KeyOnMat = GameObject.Find ("KeyInsideMat");
		Gc = Camera.main.GetComponent<GameClass>();
		KeyFallText.transform.FindChild("Text").GetComponent<Text>().text = 
			GameController.controller.LanguageColumn[2];
		GC = Camera.main.GetComponent<GameClass>();
		MC = Camera.main.GetComponent<Scene2Camera>();
		IC = Camera.main.GetComponent<InventaryClass>();
		KeyFallText.SetActive(false);
		// These renderers start blank, so they show sprites only once the fall sets them.
		KeyFallMat.GetComponent<SpriteRenderer>().sprite = null;
		PrevScene.GetComponent<SpriteRenderer>().sprite = null;
		KeyOnMat.GetComponent<SpriteRenderer>().sprite = null;
		Sc = Camera.main.GetComponent<SoundClass>();
	}
  	
	// Update is called once per frame
	void Update () {
	 
	}
	void OnMouseDown(){
		Debug.Log("KeyClickedCount"+KeyClickedCount);
		if (IC.SelectedInventary == "InventoryItem_Rod") {
			switch(KeyClickedCount){
				case 1:
					Key.transform.position = new Vector2(-0.925f,1.87f);
					break;
				case 2:
					Key.transform.position = new Vector2(-0.9f,1.87f);
					break;
				case 3:

					// The sprites are looked up here and applied later, either now if the mat is
					// placed or in the completion callback.
					PrevSceneSprite = Gc.FindSprite("PrevScene");
					KeyFallMatSprite = Gc.FindSprite("KeyFallMat");
				    KeyOnMatSprite = Gc.FindSprite("KeyOnMat");

				    KeyFallMat.GetComponent<SpriteRenderer>().sprite = null;
					PrevScene.GetComponent<SpriteRenderer>().sprite = null;
					KeyOnMat.GetComponent<SpriteRenderer>().sprite = null;
					GC.HideAll();
					GC.HideAndShowObject("KeyFallingArea",null);
					Destroy(Key.gameObject);
					if(MC.matEnabled){
						KeyFallMat.GetComponent<SpriteRenderer>().sprite = KeyFallMatSprite;
						PrevScene.GetComponent<SpriteRenderer>().sprite = PrevSceneSprite;
					}
					// The falling copy drops to local y -2.5 over 0.5 seconds before
					// onAnimationComplete runs.
					LeanTween.moveLocal(KeyFallAnim, new Vector2(KeyFallAnim.transform.position.x, -2.5f), 0.5f).setOnComplete(onAnimationComplete);

				    break;
			}
			KeyClickedCount++;
		}
	}
	/// <summary>
	/// Without the mat the key lands out of reach: the mat is destroyed, the back button hidden and a
	/// message plays; either way the back button's tween then leads back to the staff room.
	/// </summary>
	void onAnimationComplete(){

		Destroy(KeyFallAnim.gameObject);

		KeyOnMat.GetComponent<SpriteRenderer>().sprite = KeyOnMatSprite;
		if(MC.matEnabled){
			KeyFallMat.GetComponent<SpriteRenderer>().sprite = KeyFallMatSprite;
			PrevScene.GetComponent<SpriteRenderer>().sprite = PrevSceneSprite;
		}
		else{
			Destroy(KeyFallMat.gameObject);
			PrevScene.SetActive(false);
			KeyFallText.SetActive(true);
			Sc.playSound(KeyOnMat);
		}
		// keyTaken is set in both outcomes; Scene2_Add_MAt reads it to slide the mat and reveal
		// the key. The rod is used up here.
		MC.keyTaken = true;
		IC.RemoveInventary("InventoryItem_Rod");
		// The back button's tween ends in GoBacktoSceneView, which hides everything and shows the
		// staff room.
		LeanTween.moveLocal (PrevScene, new Vector2 (-3.81f, -2), 0.5f).setOnComplete (GoBacktoSceneView);
	}
	void GoBacktoSceneView(){
		GC.HideAll();
		GC.HideAndShowObject("StaffRoom",null);
	}
}
