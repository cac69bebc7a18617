/*
 * Rotates the object with vertical drags, at 70 degrees per unit of clamped height, and opens the
 * door after the pointer reaches the top three times.
 */
using EscapeGame;
using UnityEngine;

public class S7_Tweezer : MonoBehaviour {

	private Vector2 startPos;
	public GameObject DoorOpen,DoorClose;
	private float maxY;
	private float minY;
	int count = 0;
	bool downEnd = false;
	bool upEnd = false;

	void Start ()
	{
		minY = screenResolver.resolverY (-1f);
		maxY = screenResolver.resolverY (1f);
	}

	void OnMouseDown ()
	{
		startPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

	}

	void OnMouseDrag ()
	{
		Vector2 movingY = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		movingY.y = Mathf.Clamp (movingY.y, minY, maxY);

		float angle = movingY.y * 70;

		// upEnd blocks recounting at the top until the pointer touches the bottom again, so each
		// later count needs a full down-and-up stroke.
		if (movingY.y >= maxY) {
			Debug.Log(upEnd+"upEnd");
			if (!upEnd) {
				Debug.Log (angle + "max");
				upEnd = true;
				count++;
			}
		} 

		if (movingY.y <= minY) {
			Debug.Log (angle + "min");
			if (upEnd) {
				upEnd = false;
			}
		}

		if (count == 3) {
			DoorOpen.SetActive (true);
			DoorClose.SetActive (false);
			GameController.controller.setHintVr(8);
		}

		LeanTween.rotateZ (gameObject, angle, 0.1f);
	}
}
