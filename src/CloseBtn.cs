/*
 * A back button: a click hides everything through GameClass, then shows the parent view, or, when
 * DifferentOpen names an object, shows that object instead. Start gives it the shared back-button
 * sprite.
 */
using UnityEngine;

public class CloseBtn : MonoBehaviour {

    private GameClass GC;
    private InventaryClass IC;

    public string DifferentOpen;

	// Use this for initialization
	void Start () {

        GC = Camera.main.GetComponent<GameClass>();
        IC = Camera.main.GetComponent<InventaryClass>();
        SpriteRenderer sr = this.GetComponent<SpriteRenderer>();
        if (sr != null)
        {
            sr.sprite = GameController.controller.getGameSprite("BackBtn");
        }
	}

	// Update is called once per frame
	void Update () {
	}
    void OnMouseDown()
    {
        GC.HideAll();
        if (DifferentOpen == string.Empty)
        {
            GC.showParent();
        }
        else
        {
            GC.HideAndShowObject(DifferentOpen, null);
        }
    }


}
