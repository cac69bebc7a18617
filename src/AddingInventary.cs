using UnityEngine;

public class AddingInventary : MonoBehaviour {

    public string InventaryObj;
    private InventaryClass Ic;

	// Use this for initialization
	void Start () {

        Ic =Camera.main.GetComponent<InventaryClass>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A tap picks the object up: the item is added, then this object is destroyed at the end of
    /// the frame.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log(InventaryObj);
        Ic.AddInventary(InventaryObj);
        if(this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }
}
