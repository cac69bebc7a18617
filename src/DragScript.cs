using UnityEngine;

public class DragScript : MonoBehaviour {

    public bool DragStop;
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Follows the pointer with no bounds while DragStop is false. Assigning a Vector2 sets z to 0.
    /// </summary>
    void OnMouseDrag()
    {
        if (!DragStop)
        {
            Vector2 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            this.transform.position = MousePos;
        }
    }
  
}
