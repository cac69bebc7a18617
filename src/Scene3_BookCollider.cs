/*
 * On each physics step until checking is set, probes for a collider at this object's own position
 * with a zero-direction ray. On the first hit, it sends that collider's name and count to the
 * Scne3_Book component of the object named Book. Probing then stops until checking is cleared.
 */
using EscapeGame;
using UnityEngine;

public class Scene3_BookCollider : MonoBehaviour {

    public bool checking;//Check
    public string count = "0";//book count
    GameObject AllGo;
	// Use this for initialization
	void Start () {
        AllGo = GameObject.Find("Book");//Getting book
	}
    void Update()
    {

    }
    void FixedUpdate()
    {
        if (checking == false)
        {
            RaycastHit2D raycast = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), new Vector2(0, 0));//Raycast
            string[] colliderData = new string[2];
            if (raycast.collider != null)
            {
                colliderData[0] = raycast.collider.gameObject.name;
                colliderData[1] = count;
                checking = true;
                AllGo.GetComponent("Scne3_Book").SendMessage("ColliderClicked", colliderData);//sending message
            }
        }
    }
}
