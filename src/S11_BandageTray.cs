using UnityEngine;


using UnityEngine.UI;
using EscapeGame;

/// <summary>
/// Shows a zoomed bandage view when the tray is clicked; every re-enable hides it again.
/// </summary>
public class S11_BandageTray : MonoBehaviour {
	GameObject BandageCollider;
	GameObject BandageZoom;
	// Use this for initialization
	void Start () {
		BandageZoom = transform.Search ("BandageZoom").gameObject;
		BandageZoom.SetActive (false);
	}
	void OnEnable(){
		// Null on the first OnEnable, which runs before Start.
		if (BandageZoom != null) {
			BandageZoom.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		BandageZoom.SetActive (true);
	}
}
