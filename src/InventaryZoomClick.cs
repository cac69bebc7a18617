/*
 * Opens a zoomed sub-scene when this inventory item is clicked. It toggles the item's selection
 * and remembers the sub-scene being left in CurrentGameObject. It then hides all sub-scenes and
 * shows NextSubLevelName.
 */
using UnityEngine;

public class InventaryZoomClick : MonoBehaviour
{
    public string NextSubLevelName;
    GameClass GC;
    InventaryClass IC;
    public GameObject CurrentGameObject;
    // Use this for initialization
    void Start()
    {
        GC = Camera.main.GetComponent<GameClass>();
        IC = Camera.main.GetComponent<InventaryClass>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        IC.showSelectedInv(gameObject.name);
        for (int i = 0; i < GC.GameSubScenes.Count; i++)
        {
            // The target is skipped, and if several other sub-scenes are active, the last one
            // listed is kept.
            if (GC.GameSubScenes[i].activeSelf && GC.GameSubScenes[i].name != NextSubLevelName)
            {
                CurrentGameObject = GC.GameSubScenes[i];
            }
        }
        GC.HideAll();
        GC.HideAndShowObject(NextSubLevelName, null);
    }
}
