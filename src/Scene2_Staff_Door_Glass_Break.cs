using UnityEngine;

/// <summary>
/// Breaks the staff door glass when the item named in inventarySelect is used on DGO.
/// </summary>
public class Scene2_Staff_Door_Glass_Break : MonoBehaviour {

    public string inventarySelect;
    public GameObject DGO;//Game object
    Scene2Camera MC;//Scene2 camera script
    InventaryClass IC;//Inventary class
	
	// Use this for initialization
	void Start () {
	    //getting scene 2 camera script and inventary script
        IC = Camera.main.GetComponent<InventaryClass>();
        MC = Camera.main.GetComponent<Scene2Camera>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        if (IC.SelectedInventary == inventarySelect)//check inventary stone selected
        {
            IC.RemoveInventary(inventarySelect);//Remove inventaty - stone
            Camera.main.GetComponent<SoundClass>().playSound(DGO);//Play sound
            // Removing the renderer and collider hides the glass and stops further clicks on it
            // while DGO itself stays.
            Destroy(DGO.gameObject.GetComponent<SpriteRenderer>());//Destroy - Sprite renderer
            Destroy(DGO.gameObject.GetComponent<BoxCollider2D>());//Destroy - box collider
            MC.glassBroken = true;//Glass broken
        
        //check door locked or not and show vr
            if (!MC.matEnabled)
            {
                GameController.controller.setHintVr(4);
            }
            else
            {
                GameController.controller.setHintVr(5);
            }
        }
        
    }
}
