/*
 * Pushes the bed rightward only. Click and drag both clamp the pointer x between the bed's current
 * x and MaxX, which is scaled in Start. A pointer at or past MaxX clamps to exactly MaxX and
 * reveals WindowZoomCollider, which is never hidden again here. Example: bed at 0, pointer at -1
 * leaves the bed at 0.
 */
using UnityEngine;
using EscapeGame;

public class S14_WindowBed : MonoBehaviour {

    GameObject PWBedMove;
	GameObject WindowZoomCollider;

	float MaxX = 1.25f;

    void Start () {
        MaxX = screenResolver.resolverX (MaxX);

		WindowZoomCollider = transform.Search ("WindowZoomCollider").gameObject;
		PWBedMove = transform.Search ("PWBedMove").gameObject;

		WindowZoomCollider.SetActive (false);
    }

	public void ObjectClick(string name)
	{
		switch (name) {
		case "PWBedMove":
                
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);


			pos.x = Mathf.Clamp (pos.x, PWBedMove.transform.position.x,  MaxX);

			PWBedMove.transform.position = new Vector2 (pos.x, PWBedMove.transform.position.y);

			if (pos.x == MaxX) {
				WindowZoomCollider.SetActive(true);     
			}

			break;
		}
	}
	public void ObjectDrag(string name)
	{
		switch (name) {
		case "PWBedMove":

			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);


			pos.x = Mathf.Clamp (pos.x, PWBedMove.transform.position.x,  MaxX);

			PWBedMove.transform.position = new Vector2 (pos.x, PWBedMove.transform.position.y);

			if (pos.x == MaxX) {
				WindowZoomCollider.SetActive(true);     
			}

			break;
		}
	}

	void Update () {
		
	}
}
