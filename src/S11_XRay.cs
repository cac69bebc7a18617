/*
 * Holds the two random numbers for the locker and reveals them on a light box. Clicking the board
 * with the X-ray item selected places the film and removes the item from the inventory. After that
 * the off switch turns the light on and writes RightNo and LeftNo into the two text fields. The on
 * switch turns the light off and blanks both fields.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;

public class S11_XRay : MonoBehaviour
{
    /// <summary>
    /// S11_Locker reads these in its own Start, so they must be set here before that runs.
    /// </summary>
    public string LeftNo,
                  RightNo;

    GameObject
        RightXRay,
        LeftXRay,
        XRayLightOn,
        XRayLightOff;

    Text RightText,
        LeftText;

    InventaryClass IC;
    bool XRayPlaced,
        LightOn;
    // Use this for initialization
    void Start()
    {
        // Two distinct values from 1 to 4, returned as strings; S11_Locker parses them to ints.
        var randomNumbers =RandomNumberClass.getRandomNumberList(2, 1, 5);
        LeftNo = randomNumbers[0];
        RightNo = randomNumbers[1];

        Debug.Log("S11_XRay" + LeftNo);

        RightXRay = transform.Search("RightXRay").gameObject;
        LeftXRay = transform.Search("LeftXRay").gameObject;
        LeftText = LeftXRay.GetComponent<Text>();
        RightText = RightXRay.GetComponent<Text>();
        XRayLightOn = transform.Search("XRayLightOn").gameObject;
        XRayLightOff = transform.Search("XRayLightOff").gameObject;
        XRayLightOn.SetActive(false);
        XRayLightOff.SetActive(false);
        IC = Camera.main.GetComponent<InventaryClass>();
    }

    public void ObjectClick(string name)
    {
        switch (name)
        {

            case "XRayBoardZoom":
                // Only the X-ray item places the film; any other selection does nothing.
                if (IC.SelectedInventary == "11InventoryXRay")
                {
                    XRayLightOff.SetActive(true);
                    XRayPlaced = true;
                    IC.RemoveInventary("11InventoryXRay");
                }
                break;
            case "XRayLightOff":
                // The switch does nothing until the film has been placed.
                if (XRayPlaced)
                {
                    XRayLightOff.SetActive(false);
                    XRayLightOn.SetActive(true);
                    RightText.text = RightNo;
                    LeftText.text = LeftNo;
                    LightOn = true;
                }
                break;
            case "XRayLightOn":
                XRayLightOff.SetActive(true);
                XRayLightOn.SetActive(false);
                // Turning the light off clears both numbers and shows the off switch again; the
                // film stays placed, so the light can be turned on again.
                RightText.text = string.Empty;
                LeftText.text = string.Empty;
                LightOn = false;
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
