using UnityEngine;

/// <summary>
/// The loading overlay ("CaveWay"): GameController.loadLevel shows it, and it stays over the
/// screen until the requested scene has loaded.
/// </summary>
public class LoadingSceneScript : MonoBehaviour {

	/// <summary>
	/// Kept across scene loads, so it is still there to be put away when the new scene is in.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad (this);
	}

	/// <summary>
	/// Active only so GameController.Awake can find it; hidden until a load shows it.
	/// </summary>
	void Start()
	{
		gameObject.SetActive (false);
	}

	public void loadLevel(string level)
	{
		Application.LoadLevel (level);
	}

	void OnLevelWasLoaded(int level)
	{
		gameObject.SetActive (false);
	}
}
