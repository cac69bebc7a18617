/*
 * Runs a locker with three rotating coloured rods whose positions must match the code from
 * Scene13_PaperZoom. A click records the angle between the chosen rod and the pointer. Each drag
 * rotates that rod to follow the pointer while keeping that offset. On release, all three rods are
 * read as digits and compared with the code, and a full match shows the open locker and hides the
 * closed one.
 */
using UnityEngine;
using EscapeGame;
using System.Collections.Generic;

public class Scene13_lockerZoom : MonoBehaviour
{

    GameObject HNLockerOpen;
    GameObject HNLockerYellowRod;
    GameObject HNLockerRedRod;
    GameObject HNLockerGreenRod;
    GameObject HNLockerClose;
    /// <summary>
    /// Difference in degrees between the rod's facing and the pointer at the click, so a drag turns
    /// the rod from where it was instead of snapping it to the pointer.
    /// </summary>
    float angleOffset;

    List<string> Code;

    // Use this for initialization
    void Start()
    {
        HNLockerOpen = transform.Search("HNLockerOpen").gameObject;
        HNLockerClose = transform.Search("HNLockerClose").gameObject;
        HNLockerYellowRod = transform.Search("HNLockerYellowRod").gameObject;
        HNLockerGreenRod = transform.Search("HNLockerGreenRod").gameObject;
        HNLockerRedRod = transform.Search("HNLockerRedRod").gameObject;
        HNLockerOpen.SetActive(false);

        //import code from paper zoom script.
        Code = GameObject.Find("PaperZoom").GetComponent<Scene13_PaperZoom>().LockerCode;

    }

    public void ObjectClick(string name)
    {
        // Defaults to the green rod when the name matches none of the cases.
        GameObject RodSelected = HNLockerGreenRod;

        switch (name)
        {
            case "HNLockerGreenRod":
                RodSelected = HNLockerGreenRod;
                break;
            case "HNLockerRedRod":
                RodSelected = HNLockerRedRod;
                break;
            case "HNLockerYellowRod":
                RodSelected = HNLockerYellowRod;
                break;
        }

        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Both angles are taken about the world origin, from the rod's right axis and from the
        // pointer position.
        angleOffset = (Mathf.Atan2(RodSelected.transform.right.y, RodSelected.transform.right.x) - Mathf.Atan2(mousePos.y, mousePos.x)) * Mathf.Rad2Deg;

        Debug.Log("Clicked");
    }

    public void ObjectDrag(string name)
    {
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Adding the offset stored by ObjectClick keeps the rod at the same angle relative to the
        // pointer throughout the drag.
        float angle = Mathf.Atan2(mousePos.y, mousePos.x) * Mathf.Rad2Deg;

        switch (name)
        {
            case "HNLockerGreenRod":
                HNLockerGreenRod.transform.eulerAngles = new Vector3(0, 0, angle + angleOffset);
                break;
            case "HNLockerRedRod":
                HNLockerRedRod.transform.eulerAngles = new Vector3(0, 0, angle + angleOffset);
                break;
            case "HNLockerYellowRod":
                HNLockerYellowRod.transform.eulerAngles = new Vector3(0, 0, angle + angleOffset);
                break;
        }
    }

    public void ObjectRelease(string name)
    {
        Debug.Log("Released");

        // Each digit covers 36 degrees and rotation counts down, e.g. 72 degrees gives 10 - 2 = 8;
        // near 0 or 360 it reads 10 or 0, which never match the 1 to 8 code.
        float RedCode = 10 - (Mathf.RoundToInt(HNLockerRedRod.transform.localEulerAngles.z / 36));
        float GreenCode = 10 - (Mathf.RoundToInt(HNLockerGreenRod.transform.localEulerAngles.z / 36));
        float YellowCode = 10 - (Mathf.RoundToInt(HNLockerYellowRod.transform.localEulerAngles.z / 36));

        Debug.Log(Code[0] + "Red" + RedCode.ToString());
        Debug.Log(Code[1] + "Green" + GreenCode.ToString());
        Debug.Log(Code[2] + "Yellow" + YellowCode.ToString());


        // The digits are floats, so a whole value such as 8 turns into "8" and can be compared
        // with the code strings; red, green and yellow are checked against code entries 0, 1 and
        // 2.
        if (RedCode.ToString() == Code[0] && GreenCode.ToString() == Code[1] && YellowCode.ToString() == Code[2])
        {
            // Nothing closes the locker again once it is open.
            HNLockerOpen.SetActive(true);
            HNLockerClose.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
