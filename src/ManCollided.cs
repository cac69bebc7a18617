/*
 * Casts a leftward 2D ray each physics step; when it hits an object named RManSleeping, it calls
 * Hitted on the parent's ReceptionZoom.
 */
using UnityEngine;

public class ManCollided : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

    void FixedUpdate(){
        RaycastHit2D hit = Physics2D.Raycast(transform.position,Vector2.left);
        if(hit.collider != null && hit.collider.gameObject.name == "RManSleeping"){
            transform.parent.GetComponent<ReceptionZoom>().Hitted();
        }
    }
}
