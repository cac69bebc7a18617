using UnityEngine;

/// <summary>
/// Tapping this object re-enables the 2D box colliders on every listed object; each entry must have
/// a BoxCollider2D.
/// </summary>
public class EnableBoxCollider : MonoBehaviour {

	public GameObject[] GameObjBoxCollider;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		for(int i = 0; i < GameObjBoxCollider.Length; i++)
		{
			GameObjBoxCollider[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
}
