using UnityEngine;

/// <summary>
/// Turns off AutoIncrementPlay on the AllGameObject scene once this object starts.
/// </summary>
public class DisableAutoInc : MonoBehaviour {

    GameObject AllGameObject;
    Scene4_All SA;
	// Use this for initialization
	void Start () {

        AllGameObject = GameObject.Find("AllGameObject");
        SA = AllGameObject.GetComponent<Scene4_All>();
        SA.AutoIncrementPlay = false;

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
    }
}
