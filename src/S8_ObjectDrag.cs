using EscapeGame;
using UnityEngine;

/// <summary>
/// Drag only while DragStop is true; S8TrayDrop clears it to fix items in place.
/// </summary>
public class S8_ObjectDrag : DragObject {

    public bool DragStop = true;

    // Use this for initialization
    void Start()
    {
        changePosition();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDrag()
    {
        if (DragStop)
        {
            OnDrag();
        }

    }

}
