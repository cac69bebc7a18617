using UnityEngine;

/// <summary>
/// Shared flag holder on the main camera.
/// </summary>
public class S8Camera : MonoBehaviour {

    /// <summary>
    /// Set by MagnetScript, cleared by S8PaperScirpt after it reacts once.
    /// </summary>
    public bool paperAnim=false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
