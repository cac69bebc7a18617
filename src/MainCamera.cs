/*
 * Sets up the room puzzle. At start it draws a random four-digit locker code and writes it into
 * the PadKeyLocker on LockerPinGo. It then registers the room's sub-scenes and inventory items
 * with the GameClass and InventaryClass on the same object, shows the parent room and hides all
 * inventory. Other scripts reach it through Camera.main to read RemoteRoom and set the BatteryOne
 * and BatteryTwo flags. Each frame it shows a touch glow at the pointer while the primary button
 * is held.
 */
using System.Collections.Generic;
using UnityEngine;


public class MainCamera : MonoBehaviour
{
    private GameClass GClass;
    private GameObject Room;
    private InventaryClass IClass;
    public string InventaryObj;
    public List<string> LockerPinCode = new List<string>();
    public int LockerPinCount;
    public bool BatteryOne;
    public bool BatteryTwo;
    public GameObject RemoteRoom , LockerPinGo;
    private GameObject LockerOpenArea;
    public string[] InventaryFoundName;
    public string[] InventaryFoundGameObj;
    public bool lockerPinOpen;
    public GameObject TouchSpriteGameObject;

    void Start()
    {
        // The glow comes from the shared GameController and stays hidden until the first press.
        TouchSpriteGameObject = GameController.controller.getTouchGlow();
        TouchSpriteGameObject.SetActive(false);
        RemoteRoom = GameObject.Find("RemoteInScene");
        // Four distinct digits from 0 to 9, stored as strings, for example "3", "7", "0", "9".
        LockerPinCode = getRandomNumberList(4, 0, 10);
       // The new array is both the locker's pin and lockerPins, so filling lockerPins sets the
       // locker code. It holds four entries, so LockerPinCode must not have more than four.
       string[] lockerPins= LockerPinGo.GetComponent<PadKeyLocker>().Change_Pin_No = new string[4];
        for (int i = 0; i < LockerPinCode.Count; i++)
        {
            lockerPins[i] = LockerPinCode[i];
        }
        Debug.Log("Change_Pin_No" + lockerPins);
        lockerPinOpen = false;
        GClass = GetComponent<GameClass>();
        IClass = GetComponent<InventaryClass>();
        string[] RoomScene = { "Room", "Drawyer", "LockerArea", "ClockArea", "ClockTurnArea", "TVArea", "RemoteZoom", "RemoteZoomBack", "DoorOpen", "DoorNextLevel" };
        string[] inventaryItems = { "InventoryItem_Remote", "InventoryItem_Key", "Inventary_Battery", "Inventary_Battery1" };
        GClass.AddSubScenes(RoomScene);
        GClass.ParentSceneName = "Room";
        GClass.showParent();
        IClass.AddInventaryObj(inventaryItems);
        IClass.AddInventaryFoundNamesObj(InventaryFoundName);
        IClass.AddInventaryFoundObj(InventaryFoundGameObj);
        IClass.hideAllInventary();
    }


    /// <summary>
    /// Redraws until it gets a value not yet in the list, so all entries differ. Max is exclusive,
    /// and limitCount must not exceed max - min or the inner loop never ends.
    /// </summary>
    public List<string> getRandomNumberList(int limitCount, int min, int max)
    {
        List<string> list = new List<string>();
        for (int i = 0; i < limitCount; i++)
        {
            int number = Random.Range(min, max);
            while (list.Contains(number.ToString()))
            {
                number = Random.Range(min, max);
            }
            list.Add(number.ToString());
        }
        return list;
    }



    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            TouchSpriteGameObject.SetActive(true);
            // Assigning to a Vector2 drops z, so the glow is placed at z = 0.
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            TouchSpriteGameObject.transform.position = mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            TouchSpriteGameObject.SetActive(false);
        }

    }
}
