/*
 * Sets up a scene from inspector data. Start registers sub-scene names and the parent scene with
 * GameClass, shows the parent, passes the three inventory name arrays to InventaryClass and hides
 * all inventory. Update shows a touch glow where the pointer is pressed and hides it on release.
 */
using EscapeGame;
using UnityEngine;
using UnityEngine.UI;

public class Scene3Camera : MonoBehaviour
{
    public string parentSceneName;
	
    public string[] names;//Scene names

    public string InventaryObj;


    public string[] InventaryNames;//Object names
    public string[] InventaryFoundName;//Inventary name
    public string[] InventaryFoundGameObj;//Game object
    GameClass GClass;
    InventaryClass IClass;
    GameObject Room;
    public GameObject TouchSpriteGameObject;
    // Use this for initialization
    void Start()
    {
        //initialize touch glow
        TouchSpriteGameObject = GameController.controller.getTouchGlow();
        // The glow object comes from GameController, replacing any inspector value, and starts
        // hidden.
        TouchSpriteGameObject.SetActive(false);

        //getting
        GClass = GetComponent<GameClass>();
        IClass = GetComponent<InventaryClass>();
        GClass.AddSubScenes(names);
        GClass.ParentSceneName = parentSceneName;
        GClass.showParent();//Active parent
        IClass.AddInventaryObj(InventaryNames);
        IClass.AddInventaryFoundNamesObj(InventaryFoundName);
        IClass.AddInventaryFoundObj(InventaryFoundGameObj);
        IClass.hideAllInventary();
    }

    void Update()
    {
        //Touch to show
        if (Input.GetMouseButtonDown(0))
        {
            TouchSpriteGameObject.SetActive(true);
            Vector2 touchPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The glow is positioned only on the press frame, so it stays put while the pointer is
            // held and moved.
            TouchSpriteGameObject.transform.position = touchPoint;
        }
        if (Input.GetMouseButtonUp(0))
        {
            TouchSpriteGameObject.SetActive(false);
        }
    }
}
