/*
 * Sets up the final room's codes at start and watches for the end state. Start picks three
 * distinct thermometer digits and a four-digit cylinder code, shows the digits, and hands both
 * codes to PadKeyLocker components. Update opens the final door once both green lights are on. It
 * also drops the knife from the inventory when CupBoardKey and BoxKnife are both cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class S9Camera : MonoBehaviour {

    public string CylinderCode = "222";
    public List<string> ThermodMeterCode = new List<string> { "3", "6", "9" };
    public List<string> CylinderCodeArray = new List<string> { "1324", "1523", "1716" };
    public GameObject DoorOpenNext, FinalDoorOpen, GreenLight, CodeGreenLight;
    public bool CupBoardKey=true , BoxKnife=true , TentOpen;
    public GameObject PrevDoorOpen;
    public GameObject ThermodMeterText, CylinderCodeLock;
    string[] NextLevelDoorCode = new string[6];
    bool removedInv;
    SoundClass SC;
    bool playOnce;

    // Use this for initialization
    void Start () {
        SC = GetComponent<SoundClass>();
        FinalDoorOpen.SetActive(false);
        // Replaces the inspector values with three different digits from 0 to 3, since
        // Random.Range excludes the integer maximum.
        ThermodMeterCode = getRandomNumberList(3, 0, 4);
        CylinderCodeArray = new List<string> { "1324", "1523", "2716", "1728" , "2514" };
        CylinderCode = CylinderCodeArray[Random.Range(0, CylinderCodeArray.Count)];
        // The thermometer shows its three digits; the cylinder lock takes both readings, blue first.
        ThermodMeterText.GetComponent<Text>().text = string.Join("", ThermodMeterCode.ToArray());
        // Splits the chosen code into four one-character pins, so "1523" becomes 1, 5, 2, 3.
        CylinderCodeLock.GetComponent<PadKeyLocker>().Change_Pin_No = new string[] { "" + CylinderCode[0], "" + CylinderCode[1], "" + CylinderCode[2], "" + CylinderCode[3] };
        NextLevelDoorCode[0] = "DoorOpen4";
        NextLevelDoorCode[1] = "DoorOpen6";
        NextLevelDoorCode[2] = "DoorOpen7";
        // The door lock gets six entries: three fixed ones and three named from the thermometer
        // digits, so digits 2, 0, 3 give DoorOpen2, DoorOpen0, DoorOpen3.
        NextLevelDoorCode[3] = "DoorOpen" + ThermodMeterCode[0];
        NextLevelDoorCode[4] = "DoorOpen" + ThermodMeterCode[1];
        NextLevelDoorCode[5] = "DoorOpen" + ThermodMeterCode[2];
        Debug.Log("NextLevelDoorCode"+NextLevelDoorCode);
        DoorOpenNext.GetComponent<PadKeyLocker>().Change_Pin_No = NextLevelDoorCode;
    }
	
	// Update is called once per frame
	void Update () {
        if (CodeGreenLight.activeSelf && GreenLight.activeSelf)
        {
            FinalDoorOpen.SetActive(true);
            // FinalDoorOpen is set active on every frame while both lights are on, but the sound
            // and hiding PrevDoorOpen happen only once.
            if (!playOnce)
            {
                SC.playSound(FinalDoorOpen);
                PrevDoorOpen.SetActive(false);
                playOnce = true;
            }
           
        }

        if(!removedInv && !CupBoardKey && !BoxKnife)
        {
            Camera.main.GetComponent<InventaryClass>().RemoveInventary("InventoryKnife");
            removedInv = true;

        }
		
	}

    public List<string> getRandomNumberList(int limitCount, int min, int max)
    {

        List<string> Codeitems = new List<string>();

        for (int i = 0; i < limitCount; i++)
        {
            int CodeNumber = Random.Range(min, max);
            // Redraws until a new value appears, so limitCount must not exceed max minus min or
            // the loop cannot end.
            while (Codeitems.Contains(CodeNumber.ToString()))
                CodeNumber = Random.Range(min, max);
            Codeitems.Add(CodeNumber.ToString());
        }

        return Codeitems;
    }
}
