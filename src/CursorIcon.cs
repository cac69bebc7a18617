using UnityEngine;

/// <summary>
/// Keeps a cursor icon under the mouse each frame.
/// </summary>
public class CursorIcon : MonoBehaviour {
	private float z;
	// Use this for initialization
	void Start () {
		z = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		// The screen position has z 0, so the converted point keeps x and y and takes the z
		// captured in Start.
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(worldPos.x, worldPos.y, z);
	}
}
