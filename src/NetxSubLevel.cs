/*
 * Click handler that moves to another sub-scene; for inventory items it also toggles their
 * selection.
 */
using UnityEngine;

public class NetxSubLevel : MonoBehaviour
{
    public string NextSubLevelName;
    GameClass GC;
    InventaryClass IC;
    public bool InvenataryClick = false;
    // Use this for initialization
    void Start()
    {
        GC = Camera.main.GetComponent<GameClass>();
        IC = Camera.main.GetComponent<InventaryClass>();

    }
    void Update()
    {

    }
    void OnMouseDown()
    {
        // Inventory clicks toggle selection and skip HideAll. With an empty NextSubLevelName, the
        // click only selects or only hides.
        if (InvenataryClick)
        {
            IC.showSelectedInv(gameObject.name);
        }
        else
        {
            GC.HideAll();
        }
        if (NextSubLevelName != string.Empty)
        {
            GC.HideAndShowObject(NextSubLevelName, null);
        }
    }
}
