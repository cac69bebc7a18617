using UnityEngine;

public class ChangeParent : MonoBehaviour {

    private GameClass GC;
    public string ParentSceneName;

	// Use this for initialization

	void Start () {

        GC = Camera.main.GetComponent<GameClass>();

	}

	// Update is called once per frame
	void Update () {

	}


    /// <summary>
    /// Every tap overwrites GameClass's ParentSceneName, so the last tap wins.
    /// </summary>
    void OnMouseDown()
    {
        GC.ParentSceneName = ParentSceneName;
    }
}
