/*
 * Runs a seven-entry PIN pad that guards a computer lock. Clicking the object hides its own
 * collider and shows the pad object. AddUserPin and RemoveUserPin edit the list of entries, and
 * LockerPinCount is public and set outside the methods shown here. Each frame, Update checks
 * whether that count has reached 7, compares the entries with the stored code position by
 * position, then clears both the count and the entries. A full match opens the lock and consumes
 * an inventory card; any other result resets the pad's visuals and buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Computer_Pin : MonoBehaviour
{
    public GameObject ComputerPinGo;
    public GameObject ComputerPinOpen;

    /// <summary>
    /// Update acts only when this equals 7, and it also bounds the comparison loop, so UserPinCode
    /// needs at least that many entries by then.
    /// </summary>
    public int LockerPinCount = 0;

    /// <summary>
    /// Set once the code matches; from then on OnMouseDown and OnEnable no longer reopen the pad.
    /// </summary>
    private bool lockerPinOpen = false;

	GameObject ComputerLock;

    private InventaryClass IC;
    
    public List<string> UserPinCode = new List<string>();
    public List<string> LockerPinCode = new List<string>();

    // Use this for initialization
    void Start ()
	{
		// This is looked up once here and hidden on success, and GameObject.Find only returns
		// active objects.
		ComputerLock = GameObject.Find("ControlComputerLock");

        IC = Camera.main.GetComponent<InventaryClass>();
        LockerPinCount = 0;
        // Order matters: the check compares entry i with code i, so the same digits in another
        // order fail.
        LockerPinCode.Add("1");
        LockerPinCode.Add("2");
        LockerPinCode.Add("3");
        LockerPinCode.Add("7");
        LockerPinCode.Add("6");
        LockerPinCode.Add("5");
        LockerPinCode.Add("4");
    }

    void OnEnable()
    {
        ComputerPinGo.SetActive(false);

        if (!lockerPinOpen)
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }

    }
	
	// Update is called once per frame
	void Update () 
    {
        if (LockerPinCount == 7)
        {
            int count = 0;
            // For example, if only index 3 differs, count ends at 6 and the failure branch runs.
            for (int i = 0; i < LockerPinCount; i++)
            {
                if (LockerPinCode[i] == UserPinCode[i])
                {
                    count++;
                }
            }

            // The count and entries are reset before branching, so either outcome starts the next
            // attempt empty.
            LockerPinCount = 0;
            UserPinCode.Clear();

            if (count == 7)
            {
                // The collider is destroyed rather than disabled; lockerPinOpen being true keeps
                // OnEnable from reaching for it again.
                Destroy(GetComponent<BoxCollider2D>());
                ComputerPinOpen.SetActive(true);

				ComputerLock.SetActive(false);

                lockerPinOpen = true;
                IC.RemoveInventary("InventoryCardCode");

            }
            else
            {
                GetComponent<BoxCollider2D>().enabled = true;

                // These gather the pad's button scripts and every sprite renderer beneath the pad,
                // including the pad's own, so the failed attempt can be wiped.
                Scene4_Computer_Pin[] SCPScript = ComputerPinGo.GetComponentsInChildren<Scene4_Computer_Pin>();
                SpriteRenderer[] SR = ComputerPinGo.GetComponentsInChildren<SpriteRenderer>();

                for (int j = 0; j < SR.Length; j++)
                {
                    SR[j].color = Color.clear;
                }

                for (int i = 0; i < SCPScript.Length; i++)
                {
                    if (SCPScript != null)
                    {
                        SCPScript[i].pressed = false;
                    }
                }

                // The clear pass above also blanked the pad's own sprite, so its background is
                // restored to opaque white.
                ComputerPinGo.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            }

            // The pad is hidden after both success and failure.
            ComputerPinGo.SetActive(false);
        }

    }

    public void AddUserPin(string Value)
    {
        UserPinCode.Add(Value);
    }

    public void RemoveUserPin(string Value)
    {
        for (int i = 0; i < UserPinCode.Count;i++)
        {
            if (UserPinCode[i] == Value)
            {
                // List.Remove deletes the first element equal to Value.
                UserPinCode.Remove(Value);
            }
        }

    }

    void OnMouseDown()
    {
        // The pad opens only while the lock is unsolved, and the collider is turned off so clicks
        // reach the pad instead.
        if (!lockerPinOpen)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            ComputerPinGo.SetActive(true);
        }
    }
}
