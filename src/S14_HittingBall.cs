/*
 * When a ball enters this slot's trigger or collides with it, the parent's S14_BallStructure pins
 * the ball here, records it at slot count and hides this slot.
 */
using UnityEngine;

public class S14_HittingBall : MonoBehaviour {

    public int count;

	void Start () {
		
	}
	
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        transform.parent.GetComponent<S14_BallStructure>().ColliderClicked(other.gameObject, count, transform.position, gameObject);
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        transform.parent.GetComponent<S14_BallStructure>().ColliderClicked(other.gameObject, count, transform.position, gameObject);
    }

}
