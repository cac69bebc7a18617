/*
 * Forwards 2D trigger entries: builds a two-string array of this object's name and the other
 * object's name, then sends it with SendMessage to MethodName on AllGo's ClassName component.
 */
using UnityEngine;
using EscapeGame;
public class Scene13_BottleCollider : MonoBehaviour {
    public GameObject AllGo;
    public string ClassName;
    public string MethodName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other) {
        string[] names = {"0","0"};
        names[0] = gameObject.name;
        if (other!=null) {
            names[1] = other.gameObject.name;
            AllGo.GetComponent(ClassName).SendMessage(MethodName, names);
        }
    }
}
