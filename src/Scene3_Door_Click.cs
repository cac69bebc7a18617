/*
 * Opens a door in two stages. While no ID card is shown, a click with the ID card selected reveals
 * the card, removes it from inventory and hides PrevScene; other clicks do nothing. Once the card
 * is shown, each click hides the closed door and enables the open door's collider.
 */
using EscapeGame;
using UnityEngine;

public class Scene3_Door_Click : MonoBehaviour
{

   GameObject DoorClose, DoorOpen, RedBulb, GreenBulb;//game object
    SoundClass Sc;//Sound
   public GameObject PrevScene;
   GameObject IdCard;
   bool IdCardVisibility;//id card
    InventaryClass IC;//Inventary class
	// Use this for initialization
	void Start () {
        IC = Camera.main.GetComponent<InventaryClass>();//Getting Inventary class
        IdCard = Extensions.Search(transform, "IDCard").gameObject;
        IdCard.SetActive(false);//Disable - Id card
        DoorClose = Extensions.Search(transform, "DoorClose").gameObject;//Getting door and bulb objects
        DoorOpen = Extensions.Search(transform,"DoorOpen").gameObject;
        RedBulb = Extensions.Search(transform, "RedBulb").gameObject;
        GreenBulb = Extensions.Search(transform, "GreenBulb").gameObject;
        Sc = Camera.main.GetComponent<SoundClass>();
	}

    void OnMouseDown()
    {
        Debug.Log("InventoryIDCard" + IC.SelectedInventary);

            // This return ends every first-stage click, so the door cannot open on the same click
            // that places the card.
            if (IdCardVisibility == false)
            {
                if (IC.SelectedInventary == "InventoryIDCard")
                {
                    IdCard.SetActive(true);
                    IdCardVisibility = true;  
                    IC.RemoveInventary("InventoryIDCard");
                    PrevScene.SetActive(false);
                    
                }
                return;
            }
        
            DoorClose.SetActive(false);
            DoorOpen.GetComponent<BoxCollider2D>().enabled = true;
        
		
	}


	// Update is called once per frame
	void Update () {
	
	}
}
