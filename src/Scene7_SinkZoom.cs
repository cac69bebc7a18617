/*
 * Handles the sink close-up: a tap toggles the water, and using the hot knife from the inventory
 * places the knife. The knife's collider is switched on only when the knife is placed and the
 * water is running, checked after whichever of the two happens last.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class Scene7_SinkZoom : MonoBehaviour
{

    int count;
    public GameObject WaterflowGO;
    public GameObject knifeGameObj;
    InventaryClass IC;
    GameObject knifeinve;

    // Use this for initialization
    void Start()
    {
        IC = Camera.main.GetComponent<InventaryClass>();

        // The knife stays unclickable until checkEnableKnifeCollider finds both conditions met.
        knifeGameObj.GetComponent<BoxCollider2D>().enabled = false;

        knifeinve = transform.Search("knifeinve").gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ObjectClick(string name)
    {

        switch (name)
        {
            case "tapOnCollider":
                {

                    // Turning the water off leaves an already enabled knife collider on.
                    if (WaterflowGO.activeSelf)
                    {
                        WaterflowGO.SetActive(false);
                    }
                    else {
                        WaterflowGO.SetActive(true);
                        checkEnableKnifeCollider();
                    }
                }
                break;

            case "knifeinve":{

                    // Works only with that inventory item selected; any other click on the spot is
                    // ignored.
                    if (IC.SelectedInventary == "Inventory_KnifeHot125") {
                        knifeGameObj.SetActive(true);
                        IC.RemoveInventary("Inventory_KnifeHot125");
                        knifeinve.SetActive(false);
                    checkEnableKnifeCollider();
                    }
                }
                break;
            default:
                break;
        }
    }

    void checkEnableKnifeCollider() {

        if (knifeGameObj.activeSelf && WaterflowGO.activeSelf)
        {
            knifeGameObj.GetComponent<BoxCollider2D>().enabled = true;
        }

    }
}
