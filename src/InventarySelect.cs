using UnityEngine;

public class InventarySelect : MonoBehaviour
{
    InventaryClass IC;
    // Use this for initialization
    void Start()
    {
        IC = Camera.main.GetComponent<InventaryClass>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // This object's name must match an InventaryNames entry, and clicking it toggles that
        // selection.
        IC.showSelectedInv(gameObject.name);
    }
}
