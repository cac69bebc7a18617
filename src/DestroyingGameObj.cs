using UnityEngine;

public class DestroyingGameObj : MonoBehaviour {

    public GameObject DGO;
    public string inventarySelect;          //add in InventaryClass
    private InventaryClass IC;   //add InventaryClass
	// Use this for initialization

	void Start () {

        IC = Camera.main.GetComponent<InventaryClass>();

	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Only a tap with the matching item selected destroys DGO and uses up that item; any other tap
    /// does nothing.
    /// </summary>
    void OnMouseDown()
    {
        if (IC.SelectedInventary == inventarySelect)
        {
            Destroy(DGO.gameObject);
            IC.RemoveInventary(inventarySelect);

        }
    }
}
