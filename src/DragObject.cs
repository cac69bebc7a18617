using UnityEngine;

public class DragObject : MonoBehaviour {

    public float minXValue;
    public float maxXValue;
    public float minYValue;
    public float maxYValue;
	
    public DragObject()
    {
    }

	void Start () {
        changePosition();
	}

    /// <summary>
    /// Converts all four bounds once, in Start, x through resolverX and y through resolverY. Calling it again
    /// would convert values that are already converted.
    /// </summary>
    protected void changePosition()
    {
        minXValue = EscapeGame.screenResolver.resolverX(minXValue);
        maxXValue = EscapeGame.screenResolver.resolverX(maxXValue);
        minYValue = EscapeGame.screenResolver.resolverY(minYValue);
        maxYValue = EscapeGame.screenResolver.resolverY(maxYValue);

    }

    /// <summary>
    /// The object follows the pointer, clamped to the box. Assigning a Vector2 sets z to 0.
    /// </summary>
    protected void OnDrag()
    {
        Vector2 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        MousePos.x = Mathf.Clamp(MousePos.x, minXValue, maxXValue);
        MousePos.y = Mathf.Clamp(MousePos.y, minYValue, maxYValue);
        this.transform.position = MousePos;
    }

	void Update () {

	}
    void OnMouseDrag()
    {
        OnDrag();
    }
}
