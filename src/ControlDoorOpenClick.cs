/*
 * On click, this points GameClass at parnetChangeName as the parent scene, hides everything, shows
 * NextSubLevelName, then caches the parent object found under that name.
 */
using UnityEngine;

public class ControlDoorOpenClick : MonoBehaviour
{
    private GameClass GC;

    public string parnetChangeName;
    public string NextSubLevelName;
	// Use this for initialization
	void Start () {
        GC = Camera.main.GetComponent<GameClass>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    void OnMouseDown()
    {

        GC.ParentSceneName = parnetChangeName;
        GC.HideAll();
        GC.HideAndShowObject(NextSubLevelName, null);
        GC.ParentGameObj = GameObject.Find(GC.ParentSceneName);
    }

}
