using UnityEngine;

/// <summary>
/// Cupboard PIN lock with a fixed five-digit code.
/// </summary>
public class Scene3_Cupoard : MonoBehaviour {

    public GameObject NumberPanelGO;//Number panel
    public GameObject[] NumberPin;//Number pins

    //Gamobject
    GameObject CupBoardOpen;
    bool checkPinCalc;
    int[] Change_Pin_No = new[] { 7,3,2,8,1};
     InventaryClass IC;
    System.Collections.Generic.List<Change_Pin_Sprite> PinSprite = new System.Collections.Generic.List<Change_Pin_Sprite>();
	// Use this for initialization
	void Start () {
        //Game object
        CupBoardOpen = GameObject.Find("CupboardOpenGO");
        CupBoardOpen.SetActive(false);
        NumberPanelGO.SetActive(false);
        IC = Camera.main.GetComponent<InventaryClass>();
        //Check sprite
        for (int i = 0; i < NumberPin.Length; i++)
        {
            Change_Pin_Sprite pinSprite = NumberPin[i].GetComponent<Change_Pin_Sprite>();
            PinSprite.Add(pinSprite);
        }

	}

    void OnEnable()
    {
        //if pin check - hide panel (destroyed once solved), active box collider
        if (checkPinCalc != true)
        {
            NumberPanelGO.SetActive(false);
            GetComponent<BoxCollider2D>().enabled = true;
        }
        
    }
	// Update is called once per frame
	void Update () {
        int count = 0;
        //Check pin calc
        if (checkPinCalc != true)
        {

            //Loop and checking
            for(int i=0;i<PinSprite.Count;i++)
            {
                // Pin sprite count is one ahead of the digit, as in the medical kit. Change_Pin_No
                // has five entries, so more than five pins would index past it.
                if (PinSprite[i].count-1  == Change_Pin_No[i])
                {
                    count++;
                }
                // A match is reached only when all five pins are correct.
                if (count==5)
                {
                    Destroy(NumberPanelGO.gameObject);
                    //disable collider and show open cupboard
                    GetComponent<BoxCollider2D>().enabled = false;
                    CupBoardOpen.SetActive(true);
                    IC.RemoveInventary("PaperInventory");
                    // Stops further checks after the destroyed panel.
                    checkPinCalc = true;
                }
            }
        }
    }

    void OnMouseDown()
    {
        NumberPanelGO.SetActive(true);
    }

}
