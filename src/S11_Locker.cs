/*
 * Drives a two-slider lock. Each red arrow moves along y between minY and maxY and snaps to one of
 * nine heights in ValueInBetween. A click moves an arrow to the clamped pointer height without
 * snapping, and a drag snaps it for display. A release snaps the arrow and stores its slot number,
 * from 1 at the top to 9 at the bottom, in LeftCount or RightCount. Both counts are then checked
 * against the numbers from the S11_XRay component on XRayGo, and a match shows the open locker.
 */
using UnityEngine;
using System.Collections.Generic;
using EscapeGame;

public class S11_Locker : MonoBehaviour
{

    GameObject LockerOpen,
               LockerRedArrow1,
               LockerRedArrow2;

    /// <summary>
    /// Must carry an S11_XRay whose Start has set LeftNo and RightNo before this Start parses them.
    /// </summary>
    public GameObject XRayGo;

    int LeftNo,
        RightNo;

    S11_XRay XRayCode;
    /// <summary>
    /// Public slot numbers; both start at 1, the top slot.
    /// </summary>
    public int
        LeftCount = 1,
        RightCount = 1;

    int currentRotation;

    /// <summary>
    /// These slider limits are in design units and equal the first and last entries of
    /// ValueInBetween.
    /// </summary>
    float
      maxY = 2.04f,
        minY = -0.74f;

    float diffCount;


    /// <summary>
    /// Nine snap heights from top to bottom, so index i is slot i + 1.
    /// </summary>
    List<float> ValueInBetween = new List<float>() { 2.04f, 1.73f, 1.4f, 1.02f, 0.69f, 0.33f, 0.0f, -0.36f, -0.74f };

    // Use this for initialization
    void Start()
    {
        // Limits and snap heights are converted for the screen alike, so ValueInBetween[0] stays
        // equal to maxY and the loops below never read index -1.
        maxY = screenResolver.resolverY(maxY);
        minY = screenResolver.resolverY(minY);
        for (int i = 0; i < ValueInBetween.Count; i++)
        {
            ValueInBetween[i] = screenResolver.resolverY(ValueInBetween[i]);
        }
        float yUp = maxY - minY;
        // This is the spacing over nine steps. With the unconverted limits, (2.04 - (-0.74)) / 9
        // is about 0.309, and the value is logged.
        diffCount = yUp / 9;
        Debug.Log("diffCount" + diffCount);

        XRayCode = XRayGo.GetComponent<S11_XRay>();

        LockerRedArrow1 = transform.Search("LockerRedArrow1").gameObject;
        LockerRedArrow2 = transform.Search("LockerRedArrow2").gameObject;

        currentRotation = 0;

        Debug.Log("LeftNo" + XRayCode.LeftNo);
        Debug.Log("RightNo" + XRayCode.RightNo);

        LockerOpen = transform.Search("LockerOpen").gameObject;
        // int.Parse throws if the X-ray strings are not plain integers.
        LeftNo = int.Parse(XRayCode.LeftNo);
        RightNo = int.Parse(XRayCode.RightNo);
        LockerOpen.SetActive(false);
    }

    public void ObjectClick(string name)
    {

        Vector2 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);



        switch (name)
        {
            case "LockerRedArrow1":
                // A click places the arrow at the pointer height without snapping and leaves the
                // counts unchanged.
                mousePos2D.y = Mathf.Clamp(mousePos2D.y, minY, maxY);
                LockerRedArrow1.transform.localPosition = new Vector2(LockerRedArrow1.transform.localPosition.x, mousePos2D.y);

                break;
            case "LockerRedArrow2":
                mousePos2D.y = Mathf.Clamp(mousePos2D.y, minY, maxY);
                LockerRedArrow2.transform.localPosition = new Vector2(LockerRedArrow2.transform.localPosition.x, mousePos2D.y);

                break;
        }
    }

    public void ObjectDrag(string name)
    {


        Vector2 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        float snapY = 0;


        switch (name)
        {

            case "LockerRedArrow1":
                mousePos2D.y = Mathf.Clamp(mousePos2D.y, minY, maxY);
                // Finds the band that holds the pointer, where ValueInBetween[i] <= y <
                // ValueInBetween[i - 1], and snaps down to its lower edge. With unconverted
                // values, y = 1.5 lies between 1.4 and 1.73, so it snaps to 1.4 at i = 2. At maxY
                // the first branch wins; at minY the last band matches, so every clamped y gets a
                // height.
                for (int i = 0; i < ValueInBetween.Count; i++)
                {
                    if (mousePos2D.y >= maxY)
                    {
                        Debug.Log("Came");
                        snapY = maxY;
                    }
                    else if (mousePos2D.y >= ValueInBetween[i] && mousePos2D.y < ValueInBetween[i - 1])
                    {
                        snapY = ValueInBetween[i];

                    }

                }


                LockerRedArrow1.transform.localPosition = new Vector2(LockerRedArrow1.transform.localPosition.x, snapY);
                break;
            case "LockerRedArrow2":
                mousePos2D.y = Mathf.Clamp(mousePos2D.y, minY, maxY);
                for (int i = 0; i < ValueInBetween.Count; i++)
                {
                    if (mousePos2D.y >= maxY)
                    {
                        snapY = maxY;
                    }
                    else if (mousePos2D.y >= ValueInBetween[i] && mousePos2D.y < ValueInBetween[i - 1])
                    {
                        snapY = ValueInBetween[i];

                    }

                }


                LockerRedArrow2.transform.localPosition = new Vector2(LockerRedArrow2.transform.localPosition.x, snapY);
                break;

        }
    }

    public void ObjectRelease(string name)
    {

        Vector2 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        float snapY = 0;


        switch (name)
        {

            case "LockerRedArrow1":
                mousePos2D.y = Mathf.Clamp(mousePos2D.y, minY, maxY);
                // Uses the same search as ObjectDrag but also stores the slot: y = 1.5 gives i = 2
                // and LeftCount = 3, and y at maxY gives 1.
                for (int i = 0; i < ValueInBetween.Count; i++)
                {
                    if (mousePos2D.y >= maxY)
                    {
                        Debug.Log("Came");
                        snapY = maxY;
                        LeftCount = 1;
                    }
                    else if (mousePos2D.y >= ValueInBetween[i] && mousePos2D.y < ValueInBetween[i - 1])
                    {
                        snapY = ValueInBetween[i];
                        LeftCount = i + 1;
                    }

                }


                LockerRedArrow1.transform.localPosition = new Vector2(LockerRedArrow1.transform.localPosition.x, snapY);
                checkOpen();
                break;
            case "LockerRedArrow2":
                mousePos2D.y = Mathf.Clamp(mousePos2D.y, minY, maxY);
                snapY = 0;
                for (int i = 0; i < ValueInBetween.Count; i++)
                {
                    if (mousePos2D.y >= maxY)
                    {
                        Debug.Log("Came");
                        snapY = maxY;
                        RightCount = 1;
                    }
                    else if (mousePos2D.y >= ValueInBetween[i] && mousePos2D.y < ValueInBetween[i - 1])
                    {
                        snapY = ValueInBetween[i];
                        RightCount = i + 1;
                    }
                }

                LockerRedArrow2.transform.localPosition = new Vector2(LockerRedArrow2.transform.localPosition.x, snapY);
                checkOpen();
                break;

        }
    }

    /// <summary>
    /// Called after every release, so the lock opens on whichever release completes the pair, left
    /// or right.
    /// </summary>
    void checkOpen()
    {
        Debug.Log(LeftCount + "" + LeftNo + "" + RightCount + "" + RightNo);
        // The X-ray numbers are drawn from 1 to 4, so only the upper four slots can open the
        // locker; opening can't be undone.
        if (LeftCount == LeftNo && RightCount == RightNo)
        {
            LockerOpen.SetActive(true);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }


}
