/*
 * Picks up the remote: a click stores it as "InventoryItem_Remote", destroys this object and the
 * RemoteInScene object that MainCamera found, then returns to the parent scene and hides the
 * Drawyer view.
 */
using UnityEngine;

public class Remote : MonoBehaviour
{
    private InventaryClass IC;
    private GameObject RemoteRoom;
    private MainCamera Mc;
    private GameClass GC;
    // Start is called before the first frame update
    void Start()
    {
        IC = Camera.main.GetComponent<InventaryClass>();
        Mc = Camera.main.GetComponent<MainCamera>();
        GC = Camera.main.GetComponent<GameClass>();
    }

    void OnMouseDown()
    {
       
            IC.AddInventary("InventoryItem_Remote");
            Destroy(gameObject);
            GC.showParent();
            Mc.RemoteRoom.SetActive(true); 
            Destroy(Mc.RemoteRoom.gameObject);
            GC.HideAndShowObject("Drawyer", null);
    }
}
