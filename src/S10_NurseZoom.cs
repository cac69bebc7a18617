/*
 * Runs a book-sliding test in the nurse zoom view. A click on the book stores the press point, and
 * each drag moves the book along x, clamped between minX and maxX at its starting height. If the
 * book ends more than half of diff to the right of the press point, the nurse is shown awake,
 * colliders under AllGameObject are removed and the caught sequence starts; after that, a click on
 * the book opens BookZoom instead.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

public class S10_NurseZoom : MonoBehaviour {
	GameObject NurseWokeUp;
	GameObject Book;
	GameObject PrevScene;

	float BookYPos;
	Vector2 BookStartPos;
	// number for left to right of bookPosition that movement
	float minX= -0.2f;
	float maxX= 0.2f;
	bool dragOver;
	float diff = 0.4f;
	float calculateDiff;
	GameObject CaughtAnimation;
	GameObject CaughtGO;
	GameObject RedBg;
	GameObject CaughtCanvas;
	GameObject ReplayBtn;
	GameObject ReplayLevelText; 
	int caughtAnimationCount =0;


	// Use this for initialization
	void Start () {

		// The three x values pass through screenResolver.resolverX before any use.
		minX =screenResolver.resolverX (minX);
		maxX =screenResolver.resolverX (maxX);
		diff=screenResolver.resolverX (diff);

		NurseWokeUp=transform.Search("NurseWokeUpZoom").gameObject;
		PrevScene = transform.Search("PrevScene").gameObject;
		Book = transform.Search("Book").gameObject;

		NurseWokeUp.SetActive (false);

		BookYPos=Book.transform.position.y;
		calculateDiff = diff / 2;

		CaughtAnimation=transform.Search("CaughtAnimation").gameObject;
		CaughtGO=CaughtAnimation.transform.Search("CaughtGO").gameObject;
		RedBg= CaughtAnimation.transform.Search("RedBg").gameObject;
		CaughtCanvas= CaughtAnimation.transform.Search("CaughtCanvas").gameObject;
		ReplayBtn= CaughtAnimation.transform.Search("ReplayBtn").gameObject;
		ReplayLevelText= CaughtAnimation.transform.Search("ReplayLevelText").gameObject;

		CaughtAnimation.SetActive (false);

	}

	/// <summary>
	/// Each call starts the next red flash from its own completion callback: counts 0 to 4 give
	/// fades to 1, 0, 1, 0, 1 of 0.5 s each, so after about 2.5 s the count reaches 5 and the
	/// replay screen appears with the red background left opaque.
	/// </summary>
	void caughtAnimationBegin(){
		CaughtGO.SetActive (false);
		if (caughtAnimationCount < 5) {
			if(caughtAnimationCount%2==0){	
				LeanTween.alpha (RedBg, 1, 0.5f).setOnComplete(caughtAnimationBegin);
			}
			else{
				LeanTween.alpha (RedBg, 0, 0.5f).setOnComplete(caughtAnimationBegin);
			}
			caughtAnimationCount++;
		} else {
			CaughtGO.SetActive (true);

			LeanTween.textAlpha(ReplayLevelText.GetComponent<RectTransform>(),1,0.5f).setDelay(0.5f);
			// ReplayBtn gets its collider only here, after the flashes.
			ReplayBtn.AddComponent<BoxCollider2D>();

			LeanTween.moveLocalY (ReplayBtn.gameObject, screenResolver.resolverY (-0.86f), 0.5f);
			LeanTween.moveLocalY (ReplayLevelText, screenResolver.resolverY (-55), 0.5f).setDelay (0.5f);


		}
	}

	public void ObjectClick(string name){
		switch (name) {
		case "Book":
			if (!dragOver) {
				BookStartPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			} else {
				Camera.main.GetComponent<GameClass> ().HideAll ();
				Camera.main.GetComponent<GameClass> ().HideAndShowObject ("BookZoom");
				
			}
			break;

		}
	}
	public void ObjectDrag(string name){
		switch(name){
		case "Book":
			if(!dragOver){
				BookDrag();	
			}
			break;
		}
	}

	public void ObjectRelease(string name){
		switch (name) {
		case "Book":
			BookRelease ();
			break;
			
		}
	}

	void BookDrag(){
		Vector2 BookMovePos= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Clamping makes the book's x equal maxX exactly at the edge, which the check below relies
		// on.
		BookMovePos.x=Mathf.Clamp(BookMovePos.x,minX,maxX);
	
		Book.transform.position = new Vector2(BookMovePos.x,BookYPos);

		// Measured from the press point, not from the book's first position; for example, a press
		// at x 0 with calculateDiff 0.2 triggers once the book passes 0.2.
		float diffXPos = Book.transform.position.x-BookStartPos.x;

		if (diffXPos > calculateDiff) {
			NurseWokeUp.SetActive(true);			
			PrevScene.SetActive(false);

			GameObject allGameObject = GameObject.Find("AllGameObject");
			screenResolver.RemoveAllCollider(allGameObject.transform);

			CaughtAnimation.SetActive(true);
			GameController.controller.showHideAtCaughtAnim(true);
			caughtAnimationBegin();
		
			dragOver=true;
		}
		// Reaching maxX also ends dragging, even when the press point was too close for the caught
		// sequence.
		if(Book.transform.position.x==maxX){
			dragOver=true;
		}
	}

	void BookRelease(){
		float diffXPos = Book.transform.position.x-BookStartPos.x;
		Debug.Log ("diffXPos"+diffXPos); 
		Debug.Log ("Came Release"+calculateDiff); 
	}


	// Update is called once per frame
	void Update () {
	}
}
