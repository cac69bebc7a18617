using UnityEngine;
using EscapeGame;

/// <summary>
/// Drags the magnet; leaving the central box makes the paper drop, then the drag is locked.
/// </summary>
public class MagnetScript : MonoBehaviour {

    public GameObject Paper;
    bool StopDraging=false;

    float boxRightX=-0.45f;
    float boxLeftX=-1.7f;
    float boxTopY=0.6f;
    float boxBottomY=-0.9f;

    float dragMinX =-3.3f;
    float dragMaxX =1.6f;

    // Use this for initialization
    void Start () {
        boxRightX = screenResolver.resolverX(boxRightX);
        boxLeftX = screenResolver.resolverX(boxLeftX);
        // The Y bounds go through resolverY; dragMinX and dragMaxX both clamp x, so they go
        // through resolverX.
        boxTopY = screenResolver.resolverY(boxTopY);
        boxBottomY = screenResolver.resolverY(boxBottomY);

        dragMinX = screenResolver.resolverX(dragMinX);
        dragMaxX = screenResolver.resolverX(dragMaxX);
    }

    // Update is called once per frame
    void Update () {
		
	}

    void OnMouseDown()
    {

    }

    void OnMouseDrag()
    {
        if (!StopDraging)
        {

            Vector2 movePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Debug.Log(movePosition);

            // Only X is clamped, between dragMinX and dragMaxX; Y follows the pointer
            // freely.
            movePosition.x = Mathf.Clamp(movePosition.x, dragMinX, dragMaxX);
            transform.position = new Vector2(movePosition.x, movePosition.y);

            // True outside the box.
            if (movePosition.x > boxRightX || movePosition.x < boxLeftX || movePosition.y > boxTopY || movePosition.y < boxBottomY)
            {
                // Can start again on every drag frame until the first tween completes and sets
                // StopDraging.
                LeanTween.moveLocalY(Paper, screenResolver.resolverY(-3.7f), 0.5f).setOnComplete(paperAnimationEnd);

            }
        }
    }

    void paperAnimationEnd()
    {
        StopDraging = true;
        Camera.main.GetComponent<GameClass>().showParent();
        // Flag read by S8PaperScirpt.Update to show the paper in the other view.
        Camera.main.GetComponent<S8Camera>().paperAnim = true;
    }
}
