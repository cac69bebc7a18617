using UnityEngine;

/// <summary>
/// Moves the hint counter to 7 when this box first starts.
/// </summary>
public class MedicalBoxOpen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameController.controller.setHintVr(7);
	}
}
