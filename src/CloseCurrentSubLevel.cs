/*
 * A back button for a zoomed sub-view. A click hides everything through GameClass, reactivates the
 * room recorded in ParentGo's InventaryZoomClick, and shows the selected inventory item again.
 * Start applies the back-button sprite when the object has one of three names.
 */
using UnityEngine;

public class CloseCurrentSubLevel : MonoBehaviour
{

    private GameClass GC;
    private InventaryClass IC;

    public string CurrentSubClass;
    public GameObject ParentGo;
    // Use this for initialization
    void Start()
    {

        GC = Camera.main.GetComponent<GameClass>();
        IC = Camera.main.GetComponent<InventaryClass>();

        if (this.gameObject.name == "PrevScene" || this.gameObject.name == "NurseStationPrevScene" || this.gameObject.name == "PrevScene 1")
        {
            SpriteRenderer sr = this.GetComponent<SpriteRenderer>();
            if (sr != null)
            {
                sr.sprite = GameController.controller.getGameSprite("BackBtn");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        GameObject RoomObj = ParentGo.GetComponent<InventaryZoomClick>().CurrentGameObject;

        GC.HideAll();
        RoomObj.SetActive(true);
        IC.showSelectedInv(IC.SelectedInventary);

    }
}
