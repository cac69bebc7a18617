/*
 * Runs the nurse station scene's input, which arrives as object names passed to ObjectClick,
 * ObjectDrag and ObjectRelease. A click on the reception zoom stores the press point, and later
 * drags compare the pointer with it to swap the door frames, locking the door fully open once the
 * pull passes 0.5 world units to the left. Other clicks switch views through GameClass, and the
 * T-shirt click shows the man dressed, picking the sling figure when slingWear is set, then fades
 * him out.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class S10_NurseStation : MonoBehaviour {
	GameObject NurseWokeUpFrontView;
	GameObject ManInTShirtSling;
	GameObject ManInTShirt;
	GameObject NurseReceptionDoorOpen3;
	GameObject NurseReceptionDoorOpen2;
	GameObject NurseReceptionDoorOpen1;
	bool DoorDrag;
	Vector2 DoorClickStartPos;


	GameClass GC;
	GameObject NurseReceptionZoom;
	GameObject NurseStationPrevScene;
	InventaryClass IC;

	int DoorCount = 1;
	public bool TShirtWear = false;
	public bool slingWear=false;

	// Use this for initialization
	void Start () {
		NurseWokeUpFrontView = transform.Search("NurseWokeUpFrontView").gameObject;
		ManInTShirtSling = transform.Search("ManInTShirtSling").gameObject;
		ManInTShirt=transform.Search("ManInTShirt").gameObject;
		NurseWokeUpFrontView=transform.Search("NurseWokeUpFrontView").gameObject;
		NurseReceptionDoorOpen3=transform.Search("NurseReceptionDoorOpen3").gameObject;
		NurseReceptionDoorOpen2=transform.Search("NurseReceptionDoorOpen2").gameObject;
		NurseReceptionDoorOpen1=transform.Search("NurseReceptionDoorOpen1").gameObject;
		NurseReceptionZoom=transform.Search("NurseReceptionZoom").gameObject;


		// Of the three door frames only NurseReceptionDoorOpen3 stays active, so it is the frame
		// shown before any drag.
		NurseWokeUpFrontView.SetActive (false);
		ManInTShirtSling.SetActive (false);
		ManInTShirt.SetActive (false);
		NurseStationPrevScene=transform.Search("NurseStationPrevScene").gameObject;
		NurseReceptionDoorOpen2.SetActive (false);
		NurseReceptionDoorOpen1.SetActive (false);
		GC = Camera.main.GetComponent<GameClass> ();
		IC=Camera.main.GetComponent<InventaryClass>();
	
	}
	public void ObjectRelease(string Name){
		switch(Name){
		case "NurseReceptionZoom":
			// DoorCount becomes 2 only when the half-open frame is the one showing at the moment
			// of release.
			if (NurseReceptionDoorOpen2.activeSelf) {
				DoorCount = 2;	
			}
			break;
		}
	}
	public void ObjectDrag(string Name){
		switch(Name){
		case "NurseReceptionZoom":
			// Once the door is fully open DoorDrag stays true, so further drags on the zoom are
			// ignored.
			if(!DoorDrag){
				Vector2 DragEndPos= Camera.main.ScreenToWorldPoint(Input.mousePosition);

				// Example: a press at x 1.0 dragged to x 0.6 gives dragDistance = 0.4, which shows
				// the half-open frame.
				float dragDistance= (DoorClickStartPos.x-DragEndPos.x);

				// The distance is positive only for leftward drags; without an earlier click on
				// the zoom, the start point is the default zero vector.
				if(dragDistance>0.3 && dragDistance<0.49){
					NurseReceptionDoorOpen3.SetActive(false);
					NurseReceptionDoorOpen2.SetActive(true);
					NurseReceptionDoorOpen1.SetActive(false);
				}
				if(dragDistance>0.5){
					DoorDrag=true;
					NurseReceptionDoorOpen2.SetActive(false);
					NurseReceptionDoorOpen1.SetActive(true);
					NurseReceptionDoorOpen3.SetActive(false);
					// Destroying the BoxCollider2D leaves the fully open frame as the final state
					// of this object.
					Destroy(NurseReceptionZoom.GetComponent<BoxCollider2D>());

				}
			}
			break;

		}
	}
	public void ObjectClick(string Name){
		
		switch(Name){
		case "NurseStationNurseView":
			GC.HideAll();
			GC.HideAndShowObject("NurseZoom");
			break;
			
		case "NurseStationCubBoard":
			GC.HideAll();
			GC.HideAndShowObject("CupboardZoom");

			break;
		case "NurseReceptionZoom":
			// The press point is converted to world space here, and ObjectDrag measures each drag
			// from it.
			DoorClickStartPos= Camera.main.ScreenToWorldPoint(Input.mousePosition);
			break;
		case "T-Shirt":

			TShirtWear = true;
			// Both figures are set fully opaque before one is activated, so whichever appears is
			// visible at once.
			LeanTween.alpha(ManInTShirt, 1, 0.1f);
			LeanTween.alpha(ManInTShirtSling, 1, 0.1f);
			if(slingWear){
				ManInTShirtSling.SetActive(true);
				GameController.controller.setHintVr(3);
			}
			else{
				ManInTShirt.SetActive(true);
				GameController.controller.setHintVr(3);
			}
			// The T-shirt object is destroyed, so this case can run only once.
			Destroy(transform.Search("T-Shirt").gameObject);
			// After this 3-second tween, TShirtWearAnimationComplete fades both figures to alpha 0
			// over 0.5 s.
			LeanTween.alpha(ManInTShirt, 1, 3).setOnComplete(TShirtWearAnimationComplete);
			break;
		case "NurseStationPrevScene":
			// Setting the parent name first makes showParent return to the waiting room.
			GC.ParentSceneName="WaitingRoom";
			GC.HideAll();
			GC.showParent();
			// Shows again the inventory item that is currently selected.
			IC.showSelectedInv(IC.SelectedInventary);
			break;
				
		}
	}
	void TShirtWearAnimationComplete()
	{
		if (slingWear)
		{
			LeanTween.alpha(ManInTShirtSling, 0, 0.5f);
			LeanTween.alpha(ManInTShirt, 0, 0.5f);

		}
		else
		{
			LeanTween.alpha(ManInTShirt, 0, 0.5f);
			LeanTween.alpha(ManInTShirtSling, 0, 0.5f);
		}


	}

	// Update is called once per frame
	void Update () {
	}
}
