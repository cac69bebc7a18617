using UnityEngine;
using EscapeGame;

/// <summary>
/// Staff room door: shows which closed-door sprite applies and opens the door when the staff room
/// key is used.
/// </summary>
public class Scene2_StaffRoom : MonoBehaviour {
    public GameObject StaffroomDoorZoom;
    public GameObject DoorOpen, DoorClose;

    GameObject DoorCloseWokey, DoorCloseWkey;
    GameObject KeyOnMat;//Key on mat
    InventaryClass IC;//Inventary class
    Scene2Camera MC;//Scene camera script
	// Use this for initialization
	void Start () {
        //getting Scene2camera script
        MC = Camera.main.GetComponent<Scene2Camera>();
       
        //Get closed door objects
        DoorCloseWkey = GameObject.Find("DoorClose_WKey");
        // Both closed-door variants start hidden; Update turns them on from the camera flags.
        DoorCloseWokey = GameObject.Find("DoorClose_WOKey");

        DoorCloseWkey.SetActive(false);
        DoorCloseWokey.SetActive(false);
        
        KeyOnMat = GameObject.Find("KeyOnMat");
        StaffroomDoorZoom = GameObject.Find("StaffroomDoorZoom");
        DoorOpen.SetActive(false);//Door open
        IC = Camera.main.GetComponent<InventaryClass>();//Getting inventary class
	}

    void Update()
    {
        //if glass broken
        if (MC.glassBroken==true)
        {
            DoorCloseWkey.SetActive(true);
        }

        //If key take worked
        if (MC.keyTaken==true)
        {
            DoorCloseWkey.SetActive(false);
            DoorCloseWokey.SetActive(true);
            StaffroomDoorZoom.GetComponent<BoxCollider2D>().enabled = false;
        }
        //if staff room key inventaty
        if (IC.SelectedInventary == "InventoryItem_StaffroomKey")
        {
            var box = this.GetComponent<BoxCollider2D>();//Getting Door close 
            // The collider is added on demand and resized each frame while the key is selected, so
            // the door becomes clickable only then.
            if (box == null)
            {
                box = gameObject.AddComponent<BoxCollider2D>();//checking and add box collider
            }
            box.size = screenResolver.resolver(new Vector2(3.6f,6.4f));//Resizing 
        }
    }

   void OnMouseDown()
    {
        if (IC.SelectedInventary == "InventoryItem_StaffroomKey")//check key
        {
            DoorOpen.SetActive(true);   //enable Open door
            Camera.main.GetComponent<SoundClass>().playSound(DoorOpen); //Play sound
            Destroy(DoorClose.gameObject); //Destroy Close door
            // Shrinking the collider to zero stops later clicks; Update can enlarge it again if
            // the key stays selected.
            GetComponent<BoxCollider2D>().size = new Vector2(0,0);//Size 0
            IC.RemoveInventary("InventoryItem_StaffroomKey");   //Remove key inventary
        }
    }
}
