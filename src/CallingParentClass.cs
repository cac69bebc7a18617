/*
 * Forwards mouse events on this object to a component on ParentClass, found by the name in
 * ClassName, by using SendMessage with this object's name as the argument. When only a press
 * method is set, the press is not sent at once. It is copied into the release slot for a single
 * click, so the message goes out on mouse-up, and the slot is then cleared again.
 */
using UnityEngine;

public class CallingParentClass : MonoBehaviour {

    public string ClassName;               //Script Name
    public string MethodName;             //Method Name on Parent
    public string MouseDragMethod;        //Method Name on Parent
    public string MouseReleaseMethod;    //Method Name on Parent

    public GameObject ParentClass;    //ParentGameObject
    
    private SpriteResolver spriteResolver;
    private Sprite[] numberSprites;
    /// <summary>
    /// True while MouseReleaseMethod holds a press method that OnMouseDown copied in; OnMouseUp
    /// sends it once and then clears both.
    /// </summary>
    private bool releaseBorrowed;

	// Use this for initialization
	void Start () {

        if (this.gameObject.name == "PrevScene" || this.gameObject.name == "NurseStationPrevScene")
        {
            SpriteRenderer sr = this.GetComponent<SpriteRenderer>();
            if (sr != null)
            {
                sr.sprite = GameController.controller.getGameSprite("BackBtn");
            }

        }
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnMouseUp()
    {
        if (MouseReleaseMethod != string.Empty)
        {
            ParentClass.GetComponent(ClassName).SendMessage(MouseReleaseMethod, this.gameObject.name);
            if (releaseBorrowed)
            {
                MouseReleaseMethod = string.Empty;
                releaseBorrowed = false;
            }
        }
    }

    void OnMouseDrag()
    {
        if (MouseDragMethod != string.Empty)
        {
            ParentClass.GetComponent(ClassName).SendMessage(MouseDragMethod, this.gameObject.name);
        }
    }

    void OnMouseDown()
    {
        if (MethodName != string.Empty)
        {
            // If a release method is already set, the press method is sent right away; otherwise
            // it is sent as a one-time release message.
            if (MouseReleaseMethod != string.Empty)
            {
                ParentClass.GetComponent(ClassName).SendMessage(MethodName, this.gameObject.name);
            }
            else
            {
                MouseReleaseMethod = MethodName;
                releaseBorrowed = true;
            }

        }
    }
}
