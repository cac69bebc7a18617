/*
 * Generates a four-entry answer, hands it to the Drawer object's CheckingClickChange as its
 * correct answer, and writes it, joined with no separators, onto a text that starts hidden. Using
 * the selected powder item on the pad enables a sprinkler that the player drags up and down. Each
 * full stroke fades in more powder on the pad, and enough strokes reveal the hidden text.
 * ObjectClick and ObjectDrag receive the name of the touched child, and the drag logic relies on
 * the bounds computed in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using EscapeGame;
using UnityEngine.UI;

public class Powder : MonoBehaviour
{
    GameObject PowderSprinkle;
    GameObject PowderOnPad;
    GameObject PowderCanvas;
    GameObject PowderText;
    GameObject PadZoom;

    float maxY = 3f;
    /// <summary>
    /// Midpoint between the sprinkler's resting height and the top limit; passing it arms a stroke.
    /// </summary>
    float crossLimit;
    float initPos;
    int count = 0;
    /// <summary>
    /// Set when the sprinkler passes crossLimit and cleared when the stroke is counted at the
    /// bottom, so a full up-and-down movement counts exactly once.
    /// </summary>
    bool AddCount = false;
    float alphaCount = 0f;

    public GameObject Drawer;

    List<string> DrawerAnswer = new List<string>();

    InventaryClass IC;

    // Use this for initialization
    void Start()
    {
        IC = Camera.main.GetComponent<InventaryClass>();

        DrawerAnswer = RandomNumberClass.getRandomNumberList(4, 0, 9);

        Drawer.GetComponent<CheckingClickChange>().CorrectAnswer = DrawerAnswer.ToArray();

        PowderSprinkle = transform.Search("PowderSprinkle").gameObject;
        PowderOnPad = transform.Search("PowderOnPad").gameObject;
        PowderCanvas = transform.Search("PowderCanvas").gameObject;
        PowderText = transform.Search("PowderText").gameObject;
        PadZoom = transform.Search("PadZoom").gameObject;

        PowderCanvas.SetActive(false);

        StringBuilder displaytext = new StringBuilder();

        foreach (string num in DrawerAnswer)
        {
            displaytext.Append(num);
        }

        PowderText.GetComponent<Text>().text = displaytext.ToString();

        PowderSprinkle.SetActive(false);

        // Starts the pad powder invisible; each counted stroke later raises its alpha by 0.2, so
        // five strokes reach full opacity.
        LeanTween.alpha(PowderOnPad, 0f, 0.1f);

        maxY = screenResolver.resolverY(maxY);
        initPos = screenResolver.resolverY(PowderSprinkle.transform.position.y);

        // Example: with initPos 0 and maxY 3 the limit is 0 + (3 - 0) / 2 = 1.5.
        crossLimit = initPos + ((maxY - initPos) / 2);
        Debug.Log(crossLimit);
    }

    public void ObjectClick(string name)
    {
        Debug.Log("name");

        switch (name)
        {
            case "PowderSprinkle":

                break;
            case "PadZoom":
                if (IC.SelectedInventary == "13InventoryPowder")
                {
                    PowderSprinkle.SetActive(true);
                    IC.RemoveInventary("13InventoryPowder");

                    // Disabling the pad collider stops further clicks once the powder has been
                    // used.
                    PadZoom.GetComponent<BoxCollider2D>().enabled = false;
                }
                break;
        }
    }

    public void ObjectDrag(string name)
    {
        switch (name)
        {
            case "PowderSprinkle":
                Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Clamping keeps the sprinkler in its vertical track, and it makes y exactly equal
                // to initPos whenever the pointer is at or below the start, which the equality
                // test below depends on.
                mousePos.y = Mathf.Clamp(mousePos.y, initPos, maxY);
                PowderSprinkle.transform.position = new Vector2(PowderSprinkle.transform.position.x, mousePos.y);

                if (AddCount && mousePos.y == initPos)
                {
                    count += 1;
                    alphaCount += 0.2f;
                    LeanTween.alpha(PowderOnPad, alphaCount, 0.2f);
                    AddCount = false;
                }

                // Arming only happens while count is at most 5, so the drag event that counts the
                // sixth stroke (count 6) also shows the canvas.
                if (count <= 5)
                {
                    if (mousePos.y >= crossLimit)
                    {
                        AddCount = true;
                    }
                }
                else
                {
                    PowderCanvas.SetActive(true);
                }

                break;
        }
    }

    void OnMouseDown()
    {
        Debug.Log("came Powder");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
