/*
 * Sets up a counting puzzle. Random counts decide how many of six marks stay visible for each of
 * six colours. Update checks four pin components every frame, and when each pin's count minus one
 * equals the yellow, green, rose or orange target, it hides the pins and shows the open drawer
 * flap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EscapeGame;

public class DrawerOpen : MonoBehaviour {

    /// <summary>
    /// Target counts are kept as the strings returned by RandomNumberClass and parsed with
    /// Int32.Parse wherever they are used.
    /// </summary>
    string YellowCount;

    string GreenCount;

    string RoseCount;

    string OrangeCount;

    List<GameObject> Yellow = new List<GameObject>();

    List<GameObject> Green = new List<GameObject>();

    List<GameObject> Rose = new List<GameObject>();

    List<GameObject> Orange = new List<GameObject>();

    List<GameObject> Purple = new List<GameObject>();

    List<GameObject> Blue = new List<GameObject>();

    List<string> AnswerArray = new List<string>();

    /// <summary>
    /// Pins 0 to 3 line up with yellow, green, rose and orange in Update's check. DrawerPinGo holds
    /// the objects and DrawerPin holds their Change_Pin_Sprite components.
    /// </summary>
    List<GameObject> DrawerPinGo = new List<GameObject>();

    List<Change_Pin_Sprite> DrawerPin = new List<Change_Pin_Sprite>();

    GameObject PharmacyDrawerTopOpenFlap;

	void Start () {
        YellowCount = RandomNumberClass.getRandomNumberList(binaryVal: 1,min:3,max:6)[0];

        GreenCount = RandomNumberClass.getRandomNumberList(binaryVal: 1,min:3,max:6)[0];

        RoseCount = RandomNumberClass.getRandomNumberList(binaryVal: 1,min:3,max:6)[0];

        OrangeCount = RandomNumberClass.getRandomNumberList(binaryVal: 1,min:3,max:6)[0];

        Debug.Log("YellowCount"+YellowCount);
        Debug.Log("GreenCount"+GreenCount);
        Debug.Log("RoseCount"+RoseCount);
        Debug.Log("OrangeCount"+OrangeCount);

        // The purple and blue counts stay local: they only set which marks are visible and are
        // never part of the check in Update.
        string PurpleCount = RandomNumberClass.getRandomNumberList(binaryVal: 1,min:0,max:6)[0];
        string BlueCount = RandomNumberClass.getRandomNumberList(binaryVal: 1,min:0,max:6)[0];

        PharmacyDrawerTopOpenFlap = transform.Search("PharmacyDrawerTopOpenFlap").gameObject;

        PharmacyDrawerTopOpenFlap.SetActive(false);

        for (int i = 0; i < 4; i++){
            GameObject PinGo = transform.Search("PinFrefab"+i).gameObject;
            DrawerPinGo.Add(PinGo);
            Change_Pin_Sprite pinObj = PinGo.GetComponent<Change_Pin_Sprite>();
            DrawerPin.Add(pinObj);
        }


        for (int i = 0; i < 6; i++)
        {
            GameObject YellowObj = transform.Search("PharmacyDrawerTopOpenMY"+i).gameObject;
            GameObject GreenObj = transform.Search("PharmacyDrawerTopOpenMG"+i).gameObject;
            GameObject RoseObj = transform.Search("PharmacyDrawerTopOpenMR"+i).gameObject;
            GameObject OrageObj = transform.Search("PharmacyDrawerTopOpenMO"+i).gameObject;
            GameObject PurpleObj = transform.Search("PharmacyDrawerTopOpenMP"+i).gameObject;
            GameObject BlueObj = transform.Search("PharmacyDrawerTopOpenMB"+i).gameObject;

            Yellow.Add(YellowObj);
            Green.Add(GreenObj);
            Rose.Add(RoseObj);
            Orange.Add(OrageObj);
            Purple.Add(PurpleObj);
            Blue.Add(BlueObj);

            // Marks 0 to count-1 stay visible; for example, YellowCount "4" keeps MY0 to MY3 and
            // hides MY4 and MY5.
            if(i >= Int32.Parse(YellowCount)){
                YellowObj.SetActive(false);
            }

            if(i >= Int32.Parse(GreenCount)){
                GreenObj.SetActive(false);
            }
            if(i >= Int32.Parse(RoseCount)){
                RoseObj.SetActive(false);
            }
            if(i >= Int32.Parse(OrangeCount)){
                OrageObj.SetActive(false);
            }
            if(i >= Int32.Parse(PurpleCount)){
                PurpleObj.SetActive(false);
            }
            if(i >= Int32.Parse(BlueCount)){
                BlueObj.SetActive(false);
            }
        }
	}
	
	void Update () {

        // Passes when each pin's count is one more than its target, so with YellowCount "4" pin 0
        // must read 5. While this holds, the block runs again every frame.
        if(DrawerPin[0].count -1 == Int32.Parse(YellowCount) && 
        DrawerPin[1].count -1 == Int32.Parse(GreenCount) &&
        DrawerPin[2].count -1 == Int32.Parse(RoseCount) &&
        DrawerPin[3].count -1 == Int32.Parse(OrangeCount)
        ){
            for(int i = 0; i < 4 ; i++){
                DrawerPinGo[i].SetActive(false);
            }
            PharmacyDrawerTopOpenFlap.SetActive(true);
        }

	}

}
