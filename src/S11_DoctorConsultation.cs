/*
 * Routes clicks on the room's colliders to their zoomed views through showGameObject, which calls
 * GC.HideAll before GC.HideAndShowObject with the view's name. The bandage tray collider starts
 * inactive. It only becomes clickable after a click on the curtain collider, which snaps the
 * curtain to a fixed open position at half its width. That click then disables the curtain
 * collider, so the curtain opens only once.
 */
using UnityEngine;


using UnityEngine.UI;
using EscapeGame;


public class S11_DoctorConsultation : MonoBehaviour {

	GameClass GC;
	float CurtianMoveMinX, CurtainMoveMaxX = -1.8f;
	Vector2 startingPos;
	GameObject CurtainMove,BandageTrayCollider,CurtainMoveCollider;
	float diffValue;
	// Use this for initialization
	void Start () {
		CurtainMove=transform.Search("CurtainMove").gameObject;
		CurtianMoveMinX = screenResolver.resolverX(CurtainMove.transform.position.x);
		CurtainMoveMaxX = screenResolver.resolverX (-1.8f);
		GC = Camera.main.GetComponent<GameClass> ();
		float totalValue = 2.1f + CurtainMoveMaxX;
		diffValue = 0.5f / totalValue;
		BandageTrayCollider = transform.Search ("BandageTrayCollider").gameObject;
		CurtainMoveCollider = transform.Search ("CurtainMoveCollider").gameObject;
		BandageTrayCollider.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void ObjectDrag(string Name){
		
		switch (Name) {
		case "CurtainMoveCollider":
			Vector2 mousePos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			break;
		}
	}
	void ObjectClick(string Name){
		switch (Name) {
		case "BandageTrayCollider":
			showGameObject ("BandageTray");
			break;
		case "Drawer2Collider":
			showGameObject ("Drawer2");
			break;
		case "xRayCollider":
			showGameObject ("XRay");
			break;
			
		case "GoBackCollider":
			showGameObject ("Door");
			break;
		case "CupBoardCollider":
			showGameObject ("Cupboard");
			break;
		case "DrawerCollider":
			showGameObject ("Drawer");
			break;
		case "BpCollider":
			showGameObject ("BP");
			break;
		case "CurtainMoveCollider":
			// The click point is stored in startingPos; the curtain's open pose is set directly
			// rather than dragged.
			startingPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			CurtainMove.transform.localPosition = screenResolver.resolver(new Vector2 (-1.66f, 0.46f));
			CurtainMove.transform.localScale = screenResolver.resolver(new Vector2 (0.5f, 1f));
			CurtainMoveCollider.SetActive (false);
			BandageTrayCollider.SetActive (true);
			break;
		}

	}

	void showGameObject(string name){
		GC.HideAll ();
		GC.HideAndShowObject (name);
	}
}
