/*
 * Drives a box step where two pieces are dragged sideways toward fixed limits: ObjectOnBox only
 * toward MaxObjX and Stethoscope only toward MaxStethoscopeX. Each release latches a flag once a
 * piece sits exactly on its limit, and when both flags are set the BoxClose collider is enabled.
 */
using UnityEngine;
using EscapeGame;
public class MedicalBox : MonoBehaviour {
    GameObject BoxOpen;
    GameObject ObjectOnBox;
    GameObject Stethoscope;
    GameObject BoxClose;

    float MaxObjX = -4.5f;
    float MaxStethoscopeX = 4f;
    bool ObjectReached = false;
    bool StethoscopeReached = false;

	// Use this for initialization
	void Start () {
	    // The limits are converted once here, so Start must run before any drag or release
	    // compares positions against them.
	    MaxObjX = screenResolver.resolverX(MaxObjX);
	    MaxStethoscopeX = screenResolver.resolverX(MaxStethoscopeX);
	
        BoxOpen = transform.Search("BoxOpen").gameObject;
        BoxClose = transform.Search("BoxClose").gameObject;
        ObjectOnBox = transform.Search("ObjectOnBox").gameObject;
        Stethoscope = transform.Search("Stethoscope").gameObject;

        BoxOpen.SetActive(false);
        BoxClose.GetComponent<BoxCollider2D>().enabled = false;
	}

    public void ObjectClick(string name) {
        Vector2 mousepos = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
        switch (name) {
        case "ObjectOnBox":
            break;
        case "Stethoscope":
            break;
        }
    }

    public void ObjectDrag(string name){
        Vector2 mousepos = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
        switch (name) {
        case "ObjectOnBox":
            // The piece's own x is the upper bound, so it can only move left and never back;
            // taking -4.5 as the limit and the piece at 0, a mouse x of -6 clamps to -4.5 and a
            // mouse x of 2 leaves it at 0.
            mousepos.x = Mathf.Clamp (mousepos.x, MaxObjX, ObjectOnBox.transform.position.x);
            ObjectOnBox.transform.position = new Vector2 (mousepos.x, ObjectOnBox.transform.position.y);
            break;
        case "Stethoscope":
            mousepos.x = Mathf.Clamp (mousepos.x, Stethoscope.transform.position.x, MaxStethoscopeX);
            Stethoscope.transform.position = new Vector2 (mousepos.x, Stethoscope.transform.position.y);
            break;
        }
    }

    public void ObjectRelease(string name){
        // Clamp returns the bound itself, so exact equality holds once a drag pinned a piece;
        // flags are never reset and are checked on every release whatever name is passed.
        if(ObjectOnBox.transform.position.x == MaxObjX){
            ObjectReached = true;
        }
        if(Stethoscope.transform.position.x == MaxStethoscopeX){
            StethoscopeReached = true;
        }
        if(ObjectReached && StethoscopeReached){
            BoxClose.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
