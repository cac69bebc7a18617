/*
 * Lets the player drag an object straight down through a swipe machine, switching among three
 * CardStruck sprites as it goes lower. A click once the deepest sprite shows adds the card to the
 * inventory.
 */
using EscapeGame;
using UnityEngine;
using UnityEngine.UI;

public class S7_SwipeMachineZoom : MonoBehaviour {

    public GameObject Knife;
    InventaryClass IC;
    int spriteCount;
    int count = 1;
    public GameObject[] CardStruck;
    public GameObject CardStruckGO;

    float initalKnifePos;
    Vector3 startPos;

    // Use this for initialization
    void Start () {
        IC = Camera.main.GetComponent<InventaryClass>();
        for (int i = 0; i < CardStruck.Length; i++) {

            CardStruck[i].SetActive(false);

        }
        // spriteCount is still 0 here, so the first sprite is shown before the counter moves to 1.
        CardStruck[spriteCount].SetActive(true);
        spriteCount = 1;
        initalKnifePos = transform.position.y;
    }

    // Update is called once per frame
    void Update () {

	}

    void OnMouseDown()
    {

        startPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Debug.Log("startPos" + startPos);

        // spriteCount reaches 3 only in OnMouseDrag. Setting it to 4 and count to 2 makes the
        // pickup happen once and ends dragging.
        if (spriteCount == 3) {
            count = 2;
            IC.AddInventary("Inventory_Card");
            for (int i = 0; i < CardStruck.Length; i++) {

                CardStruck[i].SetActive(false);

            }
            spriteCount = 4;
        }
    }

    void OnMouseDrag()
    {

        float height = 0;

        if (count == 1) {

            Vector3 movingY = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // The upper bound is the press point, so height is never positive. A drag 0.3 down
            // gives height -0.3 and the second sprite. A drag 0.6 down passes both tests and ends
            // on the third sprite.
            movingY.y = Mathf.Clamp(movingY.y, screenResolver.resolverY(-1.1f), startPos.y);
            height = movingY.y - startPos.y;


            transform.position = new Vector2(transform.position.x,initalKnifePos + height);

            if (height < -0.2f) {
                CardStruck[1].SetActive(true);
                CardStruck[0].SetActive(false);
                CardStruck[2].SetActive(false);
                spriteCount = 2;
            }

            if (height < -0.5f) {
                CardStruck[2].SetActive(true);
                CardStruck[0].SetActive(false);
                CardStruck[1].SetActive(false);
                spriteCount = 3;
                transform.position = new Vector2(transform.position.x, -1.1f);
            }

        }
    }
}
