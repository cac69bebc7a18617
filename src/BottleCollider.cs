/*
 * Every physics step casts a 2D ray straight up from this object, then uses SendMessage to call
 * MethodName on AllGo's ClassName component with its own name and the hit object's name.
 */
using UnityEngine;

public class BottleCollider : MonoBehaviour {

    public GameObject AllGo;

    public string ClassName;

    public string MethodName;

	void Start () {
		
	}
	
	void Update () {

    }

    void FixedUpdate(){
        
        RaycastHit2D hit = Physics2D.Raycast(transform.position,Vector2.up);

        string[] ObjList = new string[]{"0","0"};

        ObjList[0] = gameObject.name;

        if(hit.collider != null){
            ObjList[1] = hit.collider.gameObject.name;
            AllGo.GetComponent(ClassName).SendMessage(MethodName,ObjList);
        }else{
            // An empty second entry means the ray hit nothing above this object.
            ObjList[1] = string.Empty;
            AllGo.GetComponent(ClassName).SendMessage(MethodName,ObjList);
        }
    }
}
