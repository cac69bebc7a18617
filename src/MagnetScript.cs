using UnityEngine;
using EscapeGame;

/// <summary>
/// Drags the magnet; leaving the central box makes the paper drop, then the drag is locked.
/// </summary>
public class MagnetScript : MonoBehaviour {

    public GameObject Paper;
    bool StopDraging=false;

    float minXValue=-0.45f;
    float maxXValue=-1.7f;
    float minYValue=0.6f;
    float maxYValue=-0.9f;

    float limitXValue =-3.3f;
    float limitYValue =1.6f;

    // Use this for initialization
    void Start () {
        minXValue = screenResolver.resolverX(minXValue);
        maxXValue = screenResolver.resolverX(maxXValue);
        // The Y bounds go through resolverY; limitXValue and limitYValue both clamp x, so they go
        // through resolverX.
        minYValue = screenResolver.resolverY(minYValue);
        maxYValue = screenResolver.resolverY(maxYValue);

        limitXValue = screenResolver.resolverX(limitXValue);
        limitYValue = screenResolver.resolverX(limitYValue);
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

            // Only X is clamped, between limitXValue and limitYValue; Y follows the pointer
            // freely.
            movePosition.x = Mathf.Clamp(movePosition.x, limitXValue, limitYValue);
            transform.position = new Vector2(movePosition.x, movePosition.y);

            // The names are reversed: minXValue is the right edge and maxXValue the left, likewise
            // for Y, so this is true outside the box.
            if (movePosition.x > minXValue || movePosition.x < maxXValue || movePosition.y > minYValue || movePosition.y < maxYValue)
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
