using UnityEngine;

public class RemoveInventary : MonoBehaviour 
{
	public string InventaryObj;
	
	private InventaryClass Ic;
	// Use this for initialization
	void Start () 
	{
		Ic = Camera.main.GetComponent<InventaryClass>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each click removes the item named in InventaryObj from the main camera's inventory.
	/// </summary>
	void OnMouseDown()
	{
		Ic.RemoveInventary(InventaryObj);
	}
}
