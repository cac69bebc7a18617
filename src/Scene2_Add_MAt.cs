/*
 * Clicking this spot while the mat is selected swaps in the mat sprite, uses up the mat and sets
 * matEnabled. Once keyTaken is set, a click slides the mat and the key on it down together, and
 * the key gets a collider when its tween ends. Both checks can pass on the same click.
 */
using UnityEngine;

public class Scene2_Add_MAt : MonoBehaviour {
	Scene2Camera MC;
	GameClass GC;
	InventaryClass IC;
	Sprite MatSprite;
	public GameObject KeyOnMat;
	// Use this for initialization
	void Start () {
		GC = Camera.main.GetComponent<GameClass>();
		MC = Camera.main.GetComponent<Scene2Camera>();
		IC = Camera.main.GetComponent<InventaryClass>();
		MatSprite = GetComponent<SpriteRenderer>().sprite;
		KeyOnMat.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if (IC.SelectedInventary == "InventoryItem_Mat") {
			MatSprite = GC.getSceneSprites (new string[]{"Mat"}) [0];
			GetComponent<SpriteRenderer>().sprite = MatSprite;
			IC.RemoveInventary("InventoryItem_Mat");
			MC.matEnabled = true;
			GameController.controller.setHintVr(5);
		}
		if (MC.keyTaken) {
			KeyOnMat.SetActive(true);
			LeanTween.moveLocal (gameObject, new Vector2 (transform.position.x, -2.1f), 0.5f);
			LeanTween.moveLocal (KeyOnMat, new Vector2 (KeyOnMat.transform.position.x, -2.1f), 0.5f).setOnComplete (AddBoxCollider);
		}
	}
	void AddBoxCollider(){
		BoxCollider2D box = KeyOnMat.AddComponent<BoxCollider2D> ();
		// The collider is added only after the slide finishes, so the key cannot be clicked while
		// it is moving.
		box.size = new Vector2 (2f, 2f);
	}
}
