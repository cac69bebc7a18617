/*
 * Runs a cross step in which four arm pieces are each dragged outward along one axis to a fixed
 * converted limit. Reaching a limit latches that arm's flag, and a release after all four are set
 * shows CrossCapsuleFound and enables its collider, which Start had disabled. While this object is
 * enabled, NonCollider is deactivated, and it is reactivated on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;

public class Scene12_CrossBg : MonoBehaviour {
    GameObject CrossRight;
    GameObject CrossLeft;
    GameObject CrossUp;
    GameObject CrossDown;
    GameObject CrossCapsuleFound;
    public GameObject NonCollider;

    /// <summary>
    /// Each arm can only move outward, so once a flag is set it stays accurate; nothing clears
    /// these flags.
    /// </summary>
    bool CrossRightBool;
    bool CrossLeftBool;
    bool CrossUpBool;
    bool CrossDownBool;
    void Start() {
        CrossRight = transform.Search("CrossRight").gameObject;
        CrossLeft = transform.Search("CrossLeft").gameObject;
        CrossUp = transform.Search("CrossUp").gameObject;
        CrossDown = transform.Search("CrossDown").gameObject;
        CrossCapsuleFound = transform.Search("CrossCapsuleFound").gameObject;
        CrossCapsuleFound.GetComponent<BoxCollider2D>().enabled = false;

    }

    void OnEnable(){
        NonCollider.SetActive(false);
    }

    void OnDisable(){
        NonCollider.SetActive(true);
    }

    public void ObjectClick(string name) {        

    }

    public void ObjectDrag(string name) {
        Vector2 mousepos = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
        switch (name) {
        case "CrossRight":
            // The current x is the lower bound, so the arm only moves right. Clamp returns the
            // limit exactly, which is why the equality check below can succeed; the other three
            // cases mirror this leftward, upward and downward.
            mousepos.x = Mathf.Clamp (mousepos.x, CrossRight.transform.position.x, EscapeGame.screenResolver.resolverX(1.64f));
            CrossRight.transform.position = new Vector2 (mousepos.x, CrossRight.transform.position.y);
            if (mousepos.x == EscapeGame.screenResolver.resolverX(1.64f)){
                    CrossRightBool = true;
            }
            break;
        case "CrossLeft":
            mousepos.x = Mathf.Clamp (mousepos.x, EscapeGame.screenResolver.resolverX(-2.71f), CrossLeft.transform.position.x);
            CrossLeft.transform.position = new Vector2 (mousepos.x, CrossLeft.transform.position.y);
            if (mousepos.x == EscapeGame.screenResolver.resolverX(-2.71f)){
                    CrossLeftBool = true;
            }
            break;
        case "CrossUp":            
            mousepos.y = Mathf.Clamp (mousepos.y, CrossUp.transform.position.y, EscapeGame.screenResolver.resolverY(1.92f));
            CrossUp.transform.position = new Vector2 (CrossUp.transform.position.x, mousepos.y);
            if (mousepos.y == EscapeGame.screenResolver.resolverY(1.92f)){
                    CrossUpBool = true;
            }
            break;
        case "CrossDown":            
            mousepos.y = Mathf.Clamp (mousepos.y, EscapeGame.screenResolver.resolverY(-1.59f), CrossDown.transform.position.y);
            CrossDown.transform.position = new Vector2 (CrossDown.transform.position.x, mousepos.y);
            if (mousepos.y == EscapeGame.screenResolver.resolverY(-1.59f)){
                CrossDownBool = true;
            }
            break;
        }
    }

    public void ObjectRelease(string name) {
        // Checked on every release whichever arm was let go, so the capsule appears on the first
        // release after the fourth arm reaches its limit.
        if (CrossRightBool && CrossLeftBool && CrossDownBool && CrossUpBool) {
                CrossCapsuleFound.SetActive (true);
                CrossCapsuleFound.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

	// Update is called once per frame
	void Update () {
        
	}
}
