/*
 * Lets the player drag this object vertically; once it is pulled down to DragingPoint, its
 * collider turns off, ShowObj appears with its collider enabled and HideObj is hidden.
 */
using UnityEngine;

public class Swipe : MonoBehaviour {
	public float MaxLimit;
	public float MinLimit;
	public float DragingPoint;
	public bool StopDraging;
	public GameObject HideObj,ShowObj;
    SoundClass Sc;

	void Start () {
		Sc = Camera.main.GetComponent<SoundClass>();
		// The starting height becomes the upper bound of the drag.
		MinLimit = transform.position.y;
        if (ShowObj.GetComponent<BoxCollider2D>() != null) { ShowObj.GetComponent<BoxCollider2D>().enabled = false; }
	}

	void Update () {
	
	}
	void OnMouseDrag(){
		if (!StopDraging) {
			Vector2 position=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Clamp takes MaxLimit as its lower bound and the start height as its upper, e.g.
			// MaxLimit -3 and a start of 1 keep y within -3 to 1.
			position.y=Mathf.Clamp(position.y,MaxLimit,MinLimit);
			transform.position=new Vector2(transform.position.x,position.y);
             if (gameObject.GetComponent<AudioSource>() != null)
             {
                 Sc.playSound(gameObject);
             }
			if(position.y <= DragingPoint){
				// Without its collider this object gets no further drag events, so the swipe
				// completes once.
				GetComponent<BoxCollider2D>().enabled =false;
				if(ShowObj !=null){ ShowObj.SetActive (true);
					if(ShowObj.name=="SwipeMachineOpenGo")
					{
					GameController.controller.setHintVr(5);
					}
				
				}
				if(HideObj !=null){
				 HideObj.SetActive (false);}
				if(ShowObj.GetComponent<BoxCollider2D>()!= null){ShowObj.GetComponent<BoxCollider2D>().enabled = true;} 
			} 
		}
	}
}
