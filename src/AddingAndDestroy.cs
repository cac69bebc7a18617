using UnityEngine;

/// <summary>
/// Tapping while the selected item equals inventarySelect destroys DGO, uses up that item and gives
/// InventaryObj in its place.
/// </summary>
public class AddingAndDestroy : MonoBehaviour
{

    public GameObject DGO;
    public string inventarySelect;          //add in InventaryClass
    public string InventaryObj;

    private InventaryClass IC;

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
        if (IC.SelectedInventary == inventarySelect)
        {
            Destroy(DGO.gameObject);
            IC.RemoveInventary(inventarySelect);
            IC.AddInventary(InventaryObj);

        }
    }
}
