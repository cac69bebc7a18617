using UnityEngine;
using EscapeGame;

public class S14_Capsule : MonoBehaviour {

	GameObject SCapsuleBoxOpen;
	GameObject SCapsuleBoxCapsule;

	float minY;
	float xPos;
	void Start () {

		// minY is the lowest height the capsule can slide to, scaled to the screen.
		minY = screenResolver.resolverY (1.37f);
		SCapsuleBoxCapsule = transform.Search ("SCapsuleBoxCapsule").gameObject;
		SCapsuleBoxOpen = transform.Search ("SCapsuleBoxOpen").gameObject;
		SCapsuleBoxOpen.SetActive (false);

        xPos = SCapsuleBoxCapsule.transform.position.x;
	}
    
	public void ObjectClick(string name)
	{
		switch (name) {


		case "SCapsuleBoxCapsule":

			Vector2 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);


			// The capsule only slides down, to no lower than minY, and keeps its starting x.
			mousePos.y = Mathf.Clamp (mousePos.y, minY, SCapsuleBoxCapsule.transform.position.y);

			SCapsuleBoxCapsule.transform.position = new Vector2 (xPos,  mousePos.y);

			// The box opens only when the pointer has reached or passed the bottom limit, so the
			// clamp lands exactly on minY.
			if (mousePos.y == minY) {
				
				SCapsuleBoxOpen.SetActive (true);
			}

			break;
		}
	}

      // Update is called once per frame
      void Update () {
		
	}
}
