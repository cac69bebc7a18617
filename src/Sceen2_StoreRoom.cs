/*
 * Runs the store room box puzzle through drag and click handlers that are called with a child
 * object's name. Start caches the children, hides the later stages and records the base heights
 * and the cutter's start point. The piles must be cleared in order: BoxPile1's collider starts
 * disabled and is switched on only once BoxPile2 is dragged to its left stop. When BoxPile1
 * reaches the same stop, its drop tween enables the zoom collider. In the zoom view, dragging the
 * cutter right draws the cut and opens the box.
 */
using UnityEngine;
using EscapeGame;

public class Sceen2_StoreRoom : MonoBehaviour {
	GameObject BoxPile1;
	GameObject BoxPile2;
	GameObject BoxOpenScene;
	GameObject BoxOpen;
	GameObject BoxZoom;
	GameObject CutterCut;
	GameObject StoreRoomAll;
	GameObject BoxZoomCollider;
	float BoxPile2Y;
	float BoxPile1Y;
	SoundClass Sc;
	LineRenderer LR;
	Vector2 StartingPos;

	// Use this for initialization
	void Start () {
		Sc = Camera.main.GetComponent<SoundClass>();
		BoxPile1 = transform.Search("BoxPile1").gameObject;
		BoxPile2 = transform.Search("BoxPile2").gameObject;
		BoxOpenScene = transform.Search("BoxOpenScene").gameObject;
		BoxOpen = transform.Search("BoxOpen").gameObject;
		BoxZoom = transform.Search("BoxZoom").gameObject;
		CutterCut = transform.Search("CutterCut").gameObject;
		StoreRoomAll = transform.Search("StoreRoomAll").gameObject;
		BoxZoomCollider = transform.Search("BoxZoomCollider").gameObject;
		BoxOpenScene.SetActive(false);
		BoxOpen.SetActive(false);
		BoxZoom.SetActive(false);
		BoxZoomCollider.SetActive(false);
		BoxPile1.GetComponent<BoxCollider2D> ().enabled = false;
		// The base heights are stored so that later drags move the piles only sideways.
		BoxPile1Y = screenResolver.resolverY(BoxPile1.transform.position.y);
		BoxPile2Y = screenResolver.resolverY(BoxPile2.transform.position.y);
		StartingPos = CutterCut.transform.position;

		LR = CutterCut.GetComponent<LineRenderer>();
		// This overwrites the raw position set above with the resolved one, which becomes the
		// fixed first point of the cut line.
		StartingPos = screenResolver.resolver(CutterCut.transform.position);
	}
	/// <summary>
	/// On the first enable Start has not run yet, so BoxZoom is still null and nothing happens. On
	/// later enables the full room view comes back.
	/// </summary>
	void OnEnable(){
		if (BoxZoom!=null) {
			BoxZoom.SetActive (false);
			StoreRoomAll.SetActive (true);
		}
		
	}
	public void ObjectDrag(string name){
		switch (name) {
			case "BoxPile2":
				Vector2 mainmousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// The upper bound is the pile's own current x, so the pile can only move left. For
				// example, with the pile at 3 and the mouse at 4, x stays at 3.
				mainmousePosition.x = Mathf.Clamp(mainmousePosition.x, screenResolver.resolverX(1.56f), BoxPile2.transform.position.x);
				BoxPile2.transform.position = new Vector2(mainmousePosition.x, BoxPile2Y);
				// Exact equality holds only when the clamp returned the lower bound, that is, when
				// the mouse is at or past the stop.
				if (mainmousePosition.x == screenResolver.resolverX(1.56f)) {
					BoxPile2.GetComponent<BoxCollider2D>().enabled = false;
					BoxPile1.GetComponent<BoxCollider2D>().enabled = true;
					BoxPile1.GetComponent<SpriteRenderer>().sortingOrder = 3;
					LeanTween.moveLocalY(BoxPile2, screenResolver.resolverY(-1.44f), 0.3f);
				}
				break;
			case "BoxPile1":
				 mainmousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				mainmousePosition.x = Mathf.Clamp(mainmousePosition.x, screenResolver.resolverX(1.56f), BoxPile1.transform.position.x);
				BoxPile1.transform.position = new Vector2(mainmousePosition.x, BoxPile1Y);
				if (mainmousePosition.x == screenResolver.resolverX(1.56f)) {
					BoxPile1.GetComponent<BoxCollider2D>().enabled = false;
					// The zoom collider is enabled in the completion callback, so it only appears
					// after the pile has dropped.
					LeanTween.moveLocalY(BoxPile1, screenResolver.resolverY(-0.93f), 0.3f).setOnComplete(BoxZoomColliderEnable);
				}
				break;
			case "BoxZoomCollider":
				BoxZoom.SetActive(true);
				StoreRoomAll.SetActive(false);
				break;
			case "CutterCut":
				Debug.Log("BoxZoom");
				mainmousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// The cutter mirrors the piles: it moves only right, up to the resolved 1.07 stop.
				mainmousePosition.x = Mathf.Clamp(mainmousePosition.x, CutterCut.transform.position.x, screenResolver.resolverX(1.07f));
				CutterCut.transform.position = new Vector2(mainmousePosition.x, CutterCut.transform.position.y);
				// This runs on every drag call, so the sound is requested repeatedly while the
				// cutter is dragged.
				if(BoxZoomCollider.gameObject.GetComponent<AudioSource>()!=null){
					Sc.playSound(BoxZoomCollider.gameObject);
				}
				// Reaching the stop hides the cutter and shows the opened box.
				if (mainmousePosition.x == screenResolver.resolverX(1.07f)) {
					BoxOpen.SetActive(true);
					BoxOpenScene.SetActive(true);
					CutterCut.SetActive(false);
				}
				// The line is redrawn on each call, from the cutter's starting point to where it
				// is now, so the cut grows as the cutter is dragged.
				LR.SetVertexCount(2);
				LR.SetPosition(0, StartingPos);
				LR.SetPosition(1, CutterCut.transform.position);
				break;
		}
	}
	public void BoxZoomColliderEnable(){
		BoxZoomCollider.SetActive(true);
	}
	/// <summary>
	/// Only "PrevScene" is handled; it leaves the zoom view. Any other name is ignored.
	/// </summary>
	public void ObjectClick(string name){
		switch (name) {
			case "PrevScene":
				BoxZoom.SetActive(false);
				StoreRoomAll.SetActive(true);
				break;
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
