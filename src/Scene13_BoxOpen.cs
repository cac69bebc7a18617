/*
 * Drives a box that is first wiped clean and then scanned to reveal a six-entry code. A cloth item
 * placed on the dust is dragged left and right, and each full wipe fades the dust further. Once
 * the dust is fully faded, a scanner item can be placed. If the monitor's tape is already fixed,
 * the scanner fades in, the code goes to the pin pad and the monitor, and the pin display appears
 * when the fade ends. Scene13_MonitorBg calls CheckscannerDone when the tape is fixed later, so
 * both orders lead to the same result.
 */
using UnityEngine;
using EscapeGame;
using System.Collections.Generic;


public class Scene13_BoxOpen : MonoBehaviour
{

    GameObject SmallBoxOpen;
    GameObject DustOnBox;
    GameObject ClothOnBus;
    GameObject ScannerOnBox;
    GameObject NumberPinDisplay;
    /// <summary>
    /// Horizontal wipe limits, converted through screenResolver in Start.
    /// </summary>
    float maxX = 0.38f;
    float minX = -0.38f;
    /// <summary>
    /// Wipe state: -1 before the first wipe, 1 after touching the left limit, and 0 after a counted
    /// wipe at the right limit.
    /// </summary>
    float clean = -1f;
    /// <summary>
    /// Alpha target for the dust, lowered by 0.2 for each counted wipe.
    /// </summary>
    float cleanValue = 1f;

    bool alphaDone;

    InventaryClass IC;

    public GameObject MonitorBg;
    Scene13_MonitorBg MonitorScript;

    bool scannerDone;
    List<string> Code = new List<string>();

    // Use this for initialization
    void Start()
    {
        maxX = screenResolver.resolverX(maxX);

        MonitorScript = MonitorBg.GetComponent<Scene13_MonitorBg>();

        minX = screenResolver.resolverX(minX);

        SmallBoxOpen = transform.Search("SmallBoxOpen").gameObject;
        ClothOnBus = transform.Search("ClothOnBus").gameObject;
        DustOnBox = transform.Search("DustOnBox").gameObject;
        ScannerOnBox = transform.Search("ScannerOnBox").gameObject;
        NumberPinDisplay = transform.Search("NumberPinDisplay").gameObject;
        NumberPinDisplay.SetActive(false);

        IC = Camera.main.GetComponent<InventaryClass>();

        SmallBoxOpen.SetActive(false);
        ClothOnBus.SetActive(false);
        ScannerOnBox.SetActive(false);

        Code = RandomNumberClass.getRandomNumberList(6, 1, 9);

        // The pin pad holds all zeros until the code is released.
        NumberPinDisplay.GetComponent<PadKeyLocker>().Change_Pin_No = new string[] {"0","0","0","0","0","0"}; 
    }

    public void ObjectClick(string name)
    {
        switch (name)
        {
            case "DustOnBox":

                // Before the dust is gone only the cloth works here; afterwards only the scanner
                // does.
                if (!alphaDone)
                {
                    if (IC.SelectedInventary == "13InventoryCloth")
                    {
                        ClothOnBus.SetActive(true);
                        IC.RemoveInventary("13InventoryCloth");
                    }
                }
                else
                {
                    if (IC.SelectedInventary == "13InventoryScanner")
                    {
                        ScannerOnBox.SetActive(true);
                        IC.RemoveInventary("13InventoryScanner");

                        // Hiding the dust also removes the object this case is clicked on, so the
                        // scanner step runs only once.
                        DustOnBox.SetActive(false);
                        scannerDone = true;

                        // If the tape is not fixed yet, scannerDone lets CheckscannerDone finish
                        // this step later.
                        if(MonitorScript.TapeFixed)
                        {
                            LeanTween.alpha(ScannerOnBox, 1f, 3f).setOnComplete(ScannerOnBoxComplete);
                            NumberPinDisplay.GetComponent<PadKeyLocker>().Change_Pin_No = Code.ToArray();

                            MonitorScript.DispalyText(Code);                        
                        }
                    }
                }
                break;
        }
    }

    public void CheckscannerDone()
    {
        if (scannerDone)
        {
            LeanTween.alpha(ScannerOnBox, 1f, 3f).setOnComplete(ScannerOnBoxComplete);
            NumberPinDisplay.GetComponent<PadKeyLocker>().Change_Pin_No = Code.ToArray();
            MonitorScript.DispalyText(Code);
        }
    }

    void ScannerOnBoxComplete()
    {
        ScannerOnBox.SetActive(false);
        NumberPinDisplay.SetActive(true);
    }

    public void ObjectDrag(string name)
    {
        // Drags only move the cloth while it is on the box; the name argument is not checked.
        if (ClothOnBus.activeSelf)
        {
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.x = Mathf.Clamp(mousePos.x, minX, maxX);
            ClothOnBus.transform.position = new Vector2(mousePos.x, ClothOnBus.transform.position.y);

            // Clamp returns minX exactly when the pointer is at or left of it, so this equality
            // test fires there.
            if (mousePos.x == minX)
            {
                clean = 1f;
            }

            if (mousePos.x == maxX)
            {
                // A wipe counts at the right limit only if it is the first one, or if the cloth
                // has returned to the left limit since the last one. Resetting clean to 0 stops a
                // held position from counting again.
                if (clean == -1f || clean == 1f)
                {
                    cleanValue -= 0.2f;
                    LeanTween.alpha(DustOnBox, cleanValue, 0.5f).setOnComplete(cleanComplete);

                    if (cleanValue <= 0f)
                    {
                        alphaDone = true;
                    }
                }

                clean = 0f;
            }
        }
    }

    void cleanComplete()
    {
        // Hides the cloth only after the fade that completes the cleaning.
        if (alphaDone)
        {
            ClothOnBus.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
