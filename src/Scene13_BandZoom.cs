/*
 * Runs a band-ordering puzzle in which clicking one band and then another swaps their places on
 * screen. BandObj holds the band names in slot order, BandDict holds each band's stored position
 * and BandGameObj holds its object. The four case blocks of ObjectClick repeat the same swap for
 * whichever band is clicked second, keeping positions and slot order in step. After every click,
 * checkAnswer compares the slot order with CorrectBandObj and reveals the open-drawer object once
 * all four slots match.
 */
using UnityEngine;
using System.Collections.Generic;
using EscapeGame;

public class Scene13_BandZoom : MonoBehaviour
{
    GameObject BandGreen;
    GameObject BandLightBlue;
    GameObject BandOrange;
    GameObject BandDarkBlue;

    /// <summary>
    /// Current band name in each slot, updated by every swap; it starts in the same order the band
    /// objects are declared.
    /// </summary>
    List<string> BandObj = new List<string> { "BandGreen", "BandLightBlue", "BandOrange", "BandDarkBlue" };
    /// <summary>
    /// Target slot order, checked index by index in checkAnswer.
    /// </summary>
    List<string> CorrectBandObj = new List<string> { "BandOrange", "BandGreen", "BandDarkBlue", "BandLightBlue" };
    /// <summary>
    /// Stored position of each band, read when the second band clicked moves into the first one's
    /// place; it must be swapped along with the objects.
    /// </summary>
    Dictionary<string,Vector2> BandDict = new Dictionary<string, Vector2>();
    Dictionary<string,GameObject> BandGameObj = new Dictionary<string, GameObject>();

    GameObject BandsDrawerOpen;

    /// <summary>
    /// Name of the band chosen first, or empty when no swap is pending.
    /// </summary>
    string firstClicked = string.Empty;

    // Use this for initialization
    void Start()
    {
        BandGreen = transform.Search("BandGreen").gameObject;
        // Dictionary.Add throws on a repeated key, so each band name must be registered only once.
        BandDict.Add("BandGreen", screenResolver.resolver(BandGreen.transform.position));
        BandGameObj.Add("BandGreen", BandGreen);
        BandLightBlue = transform.Search("BandLightBlue").gameObject;
        BandDict.Add("BandLightBlue", screenResolver.resolver(BandLightBlue.transform.position));
        BandGameObj.Add("BandLightBlue", BandLightBlue);
        BandOrange = transform.Search("BandOrange").gameObject;
        BandDict.Add("BandOrange", screenResolver.resolver(BandOrange.transform.position));
        BandGameObj.Add("BandOrange", BandOrange);
        BandDarkBlue = transform.Search("BandDarkBlue").gameObject;
        BandDict.Add("BandDarkBlue", screenResolver.resolver(BandDarkBlue.transform.position));
        BandGameObj.Add("BandDarkBlue", BandDarkBlue);

        BandsDrawerOpen = transform.Search("BandsDrawerOpen").gameObject;
        // The open drawer stays hidden until checkAnswer finds the correct order.
        BandsDrawerOpen.SetActive(false);
    }

    public void ObjectClick(string name)
    { 
        switch (name) 
        {
            case "BandGreen":
                // Acts as the second click only when another band is pending; clicking the same
                // band again, or clicking with nothing pending, just keeps this band as the
                // pending choice.
                if (firstClicked != string.Empty && firstClicked != "BandGreen")
                {
                    // The pending band takes the clicked band's current position, and the clicked
                    // band takes the pending one's stored position, swapping the two on screen.
                    BandGameObj[firstClicked].transform.position = BandGreen.transform.position;
                    BandGreen.transform.position = BandDict[firstClicked];

                    // Swaps the stored positions too, so later swaps start from where each band
                    // now sits.
                    BandDict["BandGreen"] = BandDict[firstClicked];
                    BandDict[firstClicked] = BandGameObj[firstClicked].transform.position;

                    // Exchanges the two names in the slot list. Example: from Green, LightBlue,
                    // Orange, DarkBlue, picking Orange and then Green gives Orange, LightBlue,
                    // Green, DarkBlue.
                    for (int i = 0; i < BandObj.Count; i++)
                    {
                        if (BandObj[i] == "BandGreen")
                        {
                            Debug.Log("if1:");
                            BandObj[i] = firstClicked;
                        }
                        else if(BandObj[i] == firstClicked)
                        {
                            Debug.Log("if2:");
                            BandObj[i] = "BandGreen";
                        }
                    }

                    // Clearing the pending choice means the next click starts a new pair.
                    firstClicked = string.Empty;
                }
                else
                {
                    firstClicked = name;
                }

                break;
            // This case and the two after it repeat the green-band logic, each with its own band
            // as the second click.
            case "BandOrange":
                if (firstClicked != string.Empty && firstClicked != "BandOrange")
                {
                    BandGameObj[firstClicked].transform.position = BandOrange.transform.position;
                    BandOrange.transform.position = BandDict[firstClicked];

                    BandDict["BandOrange"] = BandDict[firstClicked];
                    BandDict[firstClicked] = BandGameObj[firstClicked].transform.position;

                    for (int i = 0; i < BandObj.Count; i++)
                    {
                        if (BandObj[i] == "BandOrange")
                        {
                            BandObj[i] = firstClicked;
                        }
                        else if (BandObj[i] == firstClicked)
                        {
                            BandObj[i] = "BandOrange";
                        }
                    }

                    firstClicked = string.Empty;
                }
                else
                {
                    firstClicked = name;
                }
                break;
            case "BandLightBlue":
                if (firstClicked != string.Empty && firstClicked != "BandLightBlue")
                {
                    BandGameObj[firstClicked].transform.position = BandLightBlue.transform.position;
                    BandLightBlue.transform.position = BandDict[firstClicked];

                    BandDict["BandLightBlue"] = BandDict[firstClicked];
                    BandDict[firstClicked] = BandGameObj[firstClicked].transform.position;

                    for (int i = 0; i < BandObj.Count; i++)
                    {
                        if (BandObj[i] == "BandLightBlue")
                        {
                            BandObj[i] = firstClicked;
                        }
                        else if (BandObj[i] == firstClicked)
                        {
                            BandObj[i] = "BandLightBlue";
                        }
                    }

                    firstClicked = string.Empty;
                }
                else
                {
                    firstClicked = name;
                }

                break;
            case "BandDarkBlue":
                if (firstClicked != string.Empty && firstClicked != "BandDarkBlue")
                {
                    BandGameObj[firstClicked].transform.position = BandDarkBlue.transform.position;
                    BandDarkBlue.transform.position = BandDict[firstClicked];

                    BandDict["BandDarkBlue"] = BandDict[firstClicked];
                    BandDict[firstClicked] = BandGameObj[firstClicked].transform.position;

                    for (int i = 0; i < BandObj.Count; i++)
                    {
                        if (BandObj[i] == "BandDarkBlue")
                        {
                            BandObj[i] = firstClicked;
                        }
                        else if (BandObj[i] == firstClicked)
                        {
                            BandObj[i] = "BandDarkBlue";
                        }
                    }

                    firstClicked = string.Empty;
                }
                else
                {
                    firstClicked = name;
                }

                break;
        }

        // Runs after every click, including the first of a pair, but the order only changes when a
        // swap completes.
        checkAnswer();
    }

    void checkAnswer()
    {
        // Counts the slots whose band matches the target at the same index.
        int count = 0;

        for (int i = 0; i < BandObj.Count; i++)
        {
            if (BandObj[i] == CorrectBandObj[i])
            {
                count += 1;
            }
        }

        // All four slots must match; once shown, the drawer is never hidden again, even if later
        // swaps break the order.
        if (count == 4)
        {
            BandsDrawerOpen.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
