/*
 * Runs a ten-key lock on a drawer whose code is the CodeNumber string of the S11_BP component on
 * Bp. Each enable before the drawer opens clears the taps, rebuilds CorrectAnswer with one string
 * per character and hides the keypad; clicking the zoom shows the keypad. Keys named "0" to "9"
 * toggle in and out of UserArray with a tint and a sound, and at six entries the list is checked
 * in tap order. A full match shows the open drawer, and any other result resets through OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;
using EscapeGame;

public class S11_DrawerXRay : MonoBehaviour
{
    GameObject DrawerOpen,
               DrawerZoom,
               LockerPin;

    public GameObject Bp;
    S11_BP ScriptBp;
    System.Char[] PinNoChar;
    List<GameObject> PinArray = new List<GameObject>();
    SoundClass SC;
    public List<string> UserArray = new List<string>();
    public List<string> CorrectAnswer = new List<string>();
    string PinNo;

    bool DoorOpenGo;
    // Use this for initialization
    void Start()
    {
        ScriptBp = Bp.GetComponent<S11_BP>();

        SC = Camera.main.GetComponent<SoundClass>();

        DrawerOpen = transform.Search("DrawerOpen").gameObject;
        DrawerZoom = transform.Search("DrawerZoom").gameObject;
        LockerPin = transform.Search("LockerPin").gameObject;

        DrawerOpen.SetActive(false);

        LockerPin.SetActive(false);

        for (int i = 0; i < 10; i++)
        {
            GameObject go = transform.Search(i.ToString()).gameObject;

            PinArray.Add(go);
        }
    }


    void OnEnable()
    {

        // Skipped on the first enable, which comes before Start fills DrawerZoom, and skipped
        // again once the drawer is open.
        if ((DrawerZoom != null) && (!DoorOpenGo))
        {

            for (int i = 0; i < 10; i++)
            {
                UserArray.Clear();
                PinArray[i].GetComponent<SpriteRenderer>().color = Color.clear;
            }

            CorrectAnswer.Clear();

            PinNo = ScriptBp.CodeNumber;

            Debug.Log("PinNo" + ScriptBp.CodeNumber);

            PinNoChar = PinNo.ToCharArray();

            Debug.Log("PinNoChar" + PinNoChar.Length);

            for (int i = 0; i < PinNoChar.Length; i++)
            {

                CorrectAnswer.Add(PinNoChar[i].ToString());
            }

            Debug.Log(CorrectAnswer);

            Debug.Log("PinNo" + ScriptBp.CodeNumber);
            // This reads index 2, so CodeNumber needs at least three characters here.
            Debug.Log("CorrectAnswer" + CorrectAnswer[2]);

            DrawerZoom.GetComponent<BoxCollider2D>().enabled = true;
            LockerPin.SetActive(false);
        }
    }


    public void ObjectClick(string name)
    {


        switch (name)
        {


            case "DrawerZoom":
                LockerPin.SetActive(true);
                DrawerZoom.GetComponent<BoxCollider2D>().enabled = false;

                break;

            default:
                // A digit already in the list is removed and its key cleared, so each digit
                // appears in UserArray at most once, in the order it was added.
                if (UserArray.Contains(name))
                {
                    UserArray.Remove(name);

                    PinArray[int.Parse(name)].GetComponent<SpriteRenderer>().color = Color.clear;
                    SC.playSound(PinArray[int.Parse(name)]);
                }
                else
                {
                    UserArray.Add(name);

                    // An alpha of 70 out of 255 gives a faint green tint.
                    PinArray[int.Parse(name)].GetComponent<SpriteRenderer>().color = new Color32(0, 255, 0, 70);
                    SC.playSound(PinArray[int.Parse(name)]);
                }

                if (UserArray.Count == 6)
                {
                    CheckAnswer();
                }
                break;
        }

    }

    void CheckAnswer()
    {
        int count = 0;
        // Compares position by position, so order matters: with the code "403912" only the taps 4,
        // 0, 3, 9, 1, 2 in that order reach a count of 6. The loop runs over the length of
        // CorrectAnswer against six taps, so the code must be six characters long.
        for (int i = 0; i < CorrectAnswer.Count; i++)
        {
            if (UserArray[i] == CorrectAnswer[i])
            {
                count++;
            }
        }

        Debug.Log("Count" + count);

        if (count == 6)
        {
            DrawerOpen.SetActive(true);

            LockerPin.SetActive(false);
            DoorOpenGo = true;
        }
        else
        {
            // A wrong sequence clears the taps and hides the keypad, so the player has to click
            // the zoom again.
            OnEnable();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

}
