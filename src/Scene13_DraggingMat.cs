/*
 * Lets the player drag this mat sideways between two screen-adjusted limits. Once the mat reaches
 * the left limit, it enables the collider of the paper underneath, and that collider stays
 * enabled.
 */
using UnityEngine;

public class Scene13_DraggingMat : MonoBehaviour
{
    float maxX;
    float minX;

    public GameObject PaperUnderMat;

    // Use this for initialization
    void Start()
    {
        maxX = 0.88f;
        minX = -0.42f;

        maxX = EscapeGame.screenResolver.resolverX(maxX);
        minX = EscapeGame.screenResolver.resolverX(minX);

        PaperUnderMat.GetComponent<BoxCollider2D>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDrag()
    {
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        mousePos.x = Mathf.Clamp(mousePos.x, minX, maxX);
        this.gameObject.transform.position = new Vector2(mousePos.x, this.gameObject.transform.position.y);

        // Exact equality works because Clamp returns minX itself for any pointer at or left of it.
        if(mousePos.x == minX)
        {
            PaperUnderMat.GetComponent<BoxCollider2D>().enabled = true;
        }
    }
}
