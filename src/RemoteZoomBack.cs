/*
 * Lets the player put two batteries into the zoomed remote. Start saves each slot's sprite and
 * clears it, so both slots look empty. A click with either battery selected fills slot one, then
 * slot two. Each fill removes that battery from inventory and sets the matching MainCamera flag.
 */
using UnityEngine;

public class RemoteZoomBack : MonoBehaviour
{
    GameObject BatteryOne, BatteryTwo;
    Sprite BatteryOneSprite , BatteryTwoSprite;
    bool batteryOneAdded;
    private InventaryClass IC;
    private GameClass GC;
    private MainCamera MC;

    // Start is called before the first frame update
    void Start()
    {
        BatteryOne = GameObject.Find("BatteryRemoteOne");
        BatteryTwo = GameObject.Find("BatteryRemoteTwo");
        IC = Camera.main.GetComponent<InventaryClass>();
        MC = Camera.main.GetComponent<MainCamera>();
        GC = Camera.main.GetComponent<GameClass>();
        BatteryOneSprite = BatteryOne.GetComponent<SpriteRenderer>().sprite;
        BatteryTwoSprite = BatteryTwo.GetComponent<SpriteRenderer>().sprite;
        BatteryOne.GetComponent<SpriteRenderer>().sprite = null;
        BatteryTwo.GetComponent<SpriteRenderer>().sprite = null;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (IC.SelectedInventary == "Inventary_Battery" || IC.SelectedInventary == "Inventary_Battery1")
        {
            // batteryOneAdded is never reset, so every later battery click takes the second
            // branch.
            if (!batteryOneAdded)
            {
                BatteryOne.GetComponent<SpriteRenderer>().sprite = BatteryOneSprite;
                batteryOneAdded = true;
                IC.RemoveInventary(IC.SelectedInventary);
                MC.BatteryOne = true;
            }
            else
            {
                BatteryTwo.GetComponent<SpriteRenderer>().sprite = BatteryTwoSprite;
                MC.BatteryTwo = true;
                IC.RemoveInventary(IC.SelectedInventary);
                // Only the second battery returns to the parent scene and sets hint 2.
                GC.showParent();
                GameController.controller.setHintVr(2);
            } 
        }
    }
}
