/*
 * Handles a monitor whose cut wire is repaired with the tape item, and shows the code sent by
 * Scene13_BoxOpen. Fixing the wire sets the public TapeFixed flag that the box script reads, then
 * calls back into that script. This way the code is displayed whichever of the tape and scanner
 * steps comes last.
 */
using UnityEngine;
using EscapeGame;
using System.Text;
using System.Collections.Generic;
using UnityEngine.UI;

public class Scene13_MonitorBg : MonoBehaviour
{
    GameObject MonitorWireTaped;
    GameObject MonitorText;
    GameObject MonitorWireCut;

    public bool TapeFixed = false;

    InventaryClass IC;

    public GameObject BoxOpen;
    Scene13_BoxOpen BO;

    // Use this for initialization
    void Start()
    {
        BO = BoxOpen.GetComponent<Scene13_BoxOpen>();
        MonitorText = transform.Search("MonitorText").gameObject;
        MonitorWireTaped = transform.Search("MonitorWireTaped").gameObject;
        MonitorWireCut = transform.Search("MonitorWireCut").gameObject;
        MonitorWireTaped.SetActive(false);

        IC = Camera.main.GetComponent<InventaryClass>();
    }

    public void DispalyText(List<string> Code)
    {
        // Entries are joined with no separator; for example, 3, 7 and 1 become 371.
        StringBuilder sb = new StringBuilder();

        foreach (string num in Code)
        {
            sb.Append(num);
        }

        MonitorText.GetComponent<Text>().text = sb.ToString();                
    }

    public void ObjectClick(string name)
    {
        switch (name)
        {
            case "MonitorWireCut":
                if (IC.SelectedInventary == "13InventoryTape")
                {
                    MonitorWireTaped.SetActive(true);
                    TapeFixed = true;
                    MonitorWireCut.SetActive(false);

                    // Lets the box finish its scanner step if the scanner was placed before the
                    // tape.
                    BO.CheckscannerDone();
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
