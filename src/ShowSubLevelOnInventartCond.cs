/*
 * Reveals ShowGameObject when this object is clicked while the inventory's selected item equals
 * InventaryCondition, optionally consuming the item, disabling this collider and hiding
 * HideGameObject.
 */
using UnityEngine;

public class ShowSubLevelOnInventartCond : MonoBehaviour {
	public string InventaryCondition;
	public GameObject ShowGameObject;
	public GameObject HideGameObject;
	public bool DestroyBoxCollider;
	protected InventaryClass IC;
	SoundClass Sc;
	public bool removeInventary = true;
	 
	void Start () {
		StartCall ();
		
	}
	public void StartCall()
	{
		IC = Camera.main.GetComponent<InventaryClass> ();
		Sc=Camera.main.GetComponent<SoundClass>();
		// The revealed object starts hidden, and IC and Sc are set here, so StartCall must run
		// before any click.
		ShowGameObject.SetActive (false); 
	}
	
	/// <summary>
	/// Any other selection does nothing; the sound plays only if the revealed object has an
	/// AudioSource.
	/// </summary>
	protected void MouseDown()
	{ 
		if (IC.SelectedInventary == InventaryCondition) {
		 
			if(ShowGameObject !=null){
				 ShowGameObject.SetActive (true);

                 if (ShowGameObject.GetComponent<AudioSource>()!= null)
                 {
                     Sc.playSound(ShowGameObject);
                 }
			} 
			if (removeInventary) {
				IC.RemoveInventary (InventaryCondition);
			}
			if(DestroyBoxCollider){
				GetComponent<BoxCollider2D>().enabled =false;
			}
			if(HideGameObject !=null){
				HideGameObject.SetActive (false);
			}
		} 
	}
	void OnMouseDown()
	{
		MouseDown ();
	}
}
