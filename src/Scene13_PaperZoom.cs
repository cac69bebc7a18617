/*
 * Shows the zoomed view of a torn paper and the locker code written on it. Start draws a
 * three-entry code and writes one entry on each coloured text. The text canvas is shown only after
 * both halves are combined by using one paper item on the other half's zoom. Each time the view
 * opens, OnEnable chooses which halves to show based on which paper item is active in the
 * inventory.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;
using System.Collections.Generic;


public class Scene13_PaperZoom : MonoBehaviour
{
    GameObject PaperZoom1;
    GameObject PaperZoom2;

    public GameObject InventoryPaper1;
    public GameObject InventoryPaper2;

    bool ImageCombined = false;
    InventaryClass IC;

    GameObject RedText;
    GameObject GreenText;
    GameObject YellowText;

    GameObject PaperCanvas;

    /// <summary>
    /// Index 0 is shown in red, 1 in green and 2 in yellow, matching the rod that
    /// Scene13_lockerZoom checks against each entry.
    /// </summary>
    public List<string> LockerCode = new List<string>();


    // Use this for initialization
    void Start()
    {
        PaperZoom1 = transform.Search("PaperZoom1").gameObject;
        PaperZoom2 = transform.Search("PaperZoom2").gameObject;
        IC = Camera.main.GetComponent<InventaryClass>();

        RedText = transform.Search("RedText").gameObject;
        GreenText = transform.Search("GreenText").gameObject;
        YellowText = transform.Search("YellowText").gameObject;
        PaperCanvas = transform.Search("PaperCanvas").gameObject;

        // Three distinct digits from 1 to 8; the locker reads this list directly, so it must be
        // filled before that script's Start.
        LockerCode = RandomNumberClass.getRandomNumberList(3, 1, 9);

        RedText.GetComponent<Text>().text = LockerCode[0];
        GreenText.GetComponent<Text>().text = LockerCode[1];
        YellowText.GetComponent<Text>().text = LockerCode[2];

        PaperCanvas.SetActive(false);

    }

    void OnEnable()
    {

        Debug.Log("PaperZoom1" + PaperZoom1);

        // OnEnable can run before Start has looked up the children, so it does nothing until
        // PaperZoom1 is set.
        if (PaperZoom1 != null)
        {

            // Before combining, only the half whose inventory item is active is shown, with paper
            // 1 taking priority if both are active; with neither active, the view is empty.
            if (!ImageCombined)
            {

                Debug.Log("ImageCombined" + ImageCombined);

                if (InventoryPaper1.activeSelf)
                {
                    PaperZoom1.SetActive(true);
                    PaperZoom2.SetActive(false);
                }

                else if (InventoryPaper2.activeSelf)
                {
                    PaperZoom2.SetActive(true);
                    PaperZoom1.SetActive(false);
                }

                else
                {
                    PaperZoom1.SetActive(false);
                    PaperZoom2.SetActive(false);
                }
            }

            else
            {
                // After combining, both halves are always shown.
                PaperZoom1.SetActive(true);
                PaperZoom2.SetActive(true);
            }
        }
    }

    public void ObjectClick(string name)
    {
        switch (name)
        {
            case "PaperZoom1":
                // Using the other half's item on a shown half completes the paper, removes that
                // item and reveals the code.
                if (IC.SelectedInventary == "13InventoryPaperP2")
                {
                    PaperZoom2.SetActive(true);
                    IC.RemoveInventary("13InventoryPaperP2");
                    ImageCombined = true;
                    PaperCanvas.SetActive(true);
                }
                break;
            case "PaperZoom2":
                if (IC.SelectedInventary == "13InventoryPaperP1")
                {
                    PaperZoom1.SetActive(true);
                    IC.RemoveInventary("13InventoryPaperP1");
                    ImageCombined = true;
                    PaperCanvas.SetActive(true);
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


}
