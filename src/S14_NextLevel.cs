/*
 * Slides the door card downward with the pointer. y is clamped between minY (scaled in Start) and
 * the card's current y, so the card never moves up. A pointer at or below minY clamps to exactly
 * minY. That turns the green bulb on and hides the red bulb and the closed door.
 */
using UnityEngine;
using EscapeGame;

public class S14_NextLevel : MonoBehaviour {

	GameObject GreenBulb;
	GameObject DoorCard;
	GameObject DoorClose;
	GameObject RedBulb;

	float minY = -0.21f;
	InventaryClass IC;

	void Start () {
		minY = screenResolver.resolverY (minY);

		DoorCard = transform.Search ("DoorCard").gameObject;
		GreenBulb = transform.Search ("GreenBulb").gameObject;
		RedBulb = transform.Search ("RedBulb").gameObject;
		DoorClose = transform.Search ("DoorClose").gameObject;

		GreenBulb.SetActive(false);

	}


	public void ObjectClick(string name)
	{
		switch (name)
		{
		case "DoorCard":
			
			Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pos.y = Mathf.Clamp(pos.y, minY, DoorCard.transform.position.y);
			DoorCard.transform.position = new Vector2(DoorCard.transform.position.x,  pos.y);

			if (pos.y == minY) {
				GreenBulb.SetActive(true);
				RedBulb.SetActive(false);
				DoorClose.SetActive(false);

			}
			break;

		}
	}


	// Update is called once per frame
	void Update () {
		
	}
}
