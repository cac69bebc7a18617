/*
 * Slides the object horizontally within a narrow resolved x range while y stays where it was.
 * ScreenOpen is shown once the object is dragged to the right end.
 */
using UnityEngine;
using EscapeGame;

public class S8MouseClick : MonoBehaviour {

    public GameObject ScreenOpen;
    float minX = 1.5f;
    float maxX = 1.8f;

	// Use this for initialization
	void Start () {

        minX = screenResolver.resolverX(minX);
        maxX = screenResolver.resolverX(maxX);
        ScreenOpen.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnMouseDrag()
    {
        Vector2 movePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        movePosition.x = Mathf.Clamp(movePosition.x, minX, maxX);
        transform.position = new Vector2(movePosition.x, transform.position.y);


        // Clamping makes x equal maxX at the stop, so this test fires there.
        if (movePosition.x >=  maxX)
        {
            ScreenOpen.SetActive(true);
        }
    }
}
