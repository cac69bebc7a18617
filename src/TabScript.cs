/*
 * Sets up a counting step with a hidden drawer code. Start draws four counts and a five-entry
 * code, hides the surplus items in four zoom groups so that each group shows its count, and gives
 * the code to DrawerCode's checker. Update then polls four pins each frame, and once every pin
 * matches its group the code text appears, the pins hide and the script disables itself.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using EscapeGame;
public class TabScript : MonoBehaviour {
    GameObject PainOintmentZoom;
    GameObject Tab;
    GameObject TripleOintmentZoom;
    GameObject IVBottleZoom;
    GameObject MaskZoom;
    GameObject DrawerCodeText;

    List<GameObject> PainOintment = new List<GameObject>();
    List<GameObject> TOZ = new List<GameObject>();
    List<GameObject> IvBottle = new List<GameObject>();
    List<GameObject> Mask = new List<GameObject>();

    List<GameObject> TabPinGO = new List<GameObject>();
    List<Change_Pin_Sprite> TabPin = new List<Change_Pin_Sprite>();
    List<string> DrawerCodeAnswer = new List<string>();
    
    string PainOintmentCount;
    string TOZCount;
    string IvBottleCount;
    string MaskCount;

    public GameObject DrawerCode;


    // Use this for initialization
    void Start () {
        PainOintmentCount = RandomNumberClass.getRandomNumberList(1,1,6)[0];
        DrawerCodeAnswer = RandomNumberClass.getRandomNumberList(5,0,9);
        TOZCount = RandomNumberClass.getRandomNumberList(1,1,6)[0];
        IvBottleCount = RandomNumberClass.getRandomNumberList(1,1,6)[0];
        MaskCount = RandomNumberClass.getRandomNumberList(1,1,6)[0];
        
        DrawerCodeText = transform.Search("DrawerCodeText").gameObject;
        DrawerCodeText.SetActive (false);
        // Needs at least five entries in DrawerCodeAnswer; the text is set while hidden and
        // revealed only by Update.
        DrawerCodeText.GetComponent<Text> ().text = DrawerCodeAnswer[0]+DrawerCodeAnswer[1]+DrawerCodeAnswer[2]+DrawerCodeAnswer[3]+DrawerCodeAnswer[4];

        DrawerCode.GetComponent<CheckingClickChange>().CorrectAnswer = DrawerCodeAnswer.ToArray(); //체킹 체인징 스크립트에 정답 배열을 넘겨준다.

        Debug.Log("PainOintmentCount"+PainOintmentCount);
        Debug.Log("DrawerCodeAnswer"+DrawerCodeAnswer);
        Debug.Log("TOZCount"+TOZCount);
        Debug.Log("IvBottle"+IvBottleCount);
        Debug.Log("Mask"+MaskCount);




        PainOintmentZoom = transform.Search ("PainOintmentZoom").gameObject;
        Tab = transform.Search ("Tab").gameObject;
        TripleOintmentZoom = transform.Search ("TripleOintmentZoom").gameObject;
        IVBottleZoom = transform.Search ("IVBottleZoom").gameObject;
        MaskZoom = transform.Search ("MaskZoom").gameObject;

        for (int i = 0; i < 4; i++) {
            GameObject go = Tab.transform.Search ("Pin" + i).gameObject;
            TabPinGO.Add (go);
            Change_Pin_Sprite pin = go.GetComponent<Change_Pin_Sprite> ();
            TabPin.Add (pin);
        }

        // Children are numbered 1 to 6, and any with an index above the drawn count is
        // deactivated, so a count of 3 leaves items 1 to 3 shown and hides 4 to 6; all six are
        // still stored in the lists.
        for(int i = 1; i < 7;i++) {
            GameObject painOintmentGo = PainOintmentZoom.transform.Search ("PainOintment" + i).gameObject;
            GameObject tripleOintmentGo = TripleOintmentZoom.transform.Search ("TripleOintment" + i).gameObject;
            GameObject ivBottleGo = IVBottleZoom.transform.Search ("IVbottle" + i).gameObject;
            GameObject maskGo = MaskZoom.transform.Search ("Mask" + i).gameObject;
                       
            if (i > int.Parse (PainOintmentCount)) {
                painOintmentGo.SetActive (false);
            }
                        
            if(i > int.Parse (TOZCount)){
                tripleOintmentGo.SetActive (false);
            }
            
            if(i > int.Parse (IvBottleCount)){
                ivBottleGo.SetActive (false);
            }
            
            if(i > int.Parse (MaskCount)){
                maskGo.SetActive (false);
            }

            IvBottle.Add (ivBottleGo);
            TOZ.Add (tripleOintmentGo);
            PainOintment.Add (painOintmentGo);
            Mask.Add (maskGo);
        }
    }
    void OnEnable()
    {
    }
	// Update is called once per frame
	void Update () {
        // Pin order differs from the zoom order: pin 0 checks PainOintment, 1 Mask, 2
        // TripleOintment and 3 IvBottle. One is subtracted from each pin count, so for a
        // PainOintmentCount of "3", TabPin[0].count must be 4. The counts stay strings and are
        // parsed every frame.
        if (TabPin[0].count-1== int.Parse(PainOintmentCount) && TabPin[1].count-1== int.Parse(MaskCount) && TabPin[2].count-1== int.Parse(TOZCount) && TabPin[3].count-1== int.Parse(IvBottleCount)) {
            DrawerCodeText.SetActive (true);
            for (int i = 0; i < 4; i++) {
                TabPinGO [i].SetActive (false);
            }
            Debug.Log ("came");
            GameController.controller.setHintVr(3);
            // Disabling the component stops Update, so the reveal and setHintVr(3) happen once.
            this.enabled = false;
        }
	}
}
