using UnityEngine;

/// <summary>
/// Medical kit PIN lock: opens when every pin sprite matches Change_Pin_No.
/// </summary>
public class Scene3_Medikit : MonoBehaviour {
    public GameObject NumberPanelGO;//Number panel
    public GameObject[] NumberPin;//Number pin
    public System.Collections.Generic.List<string> Change_Pin_No;
    //Game objects
    GameObject MedikitOpen;
    public GameObject MediaKitClose; 
    BoxCollider2D MedicineBottle;
    bool checkPinCalc;
    //Sprite
    public System.Collections.Generic.List<Change_Pin_Sprite> PinSprite = new System.Collections.Generic.List<Change_Pin_Sprite>();
	// Use this for initialization
	void Start () {
        //Game object
        MedikitOpen = GameObject.Find("MedicalKitOpenCover");

        MedicineBottle = GameObject.Find("MedicineBottle").GetComponent<BoxCollider2D>();

        MedicineBottle.enabled = false;
        //Hide open game object
        MedikitOpen.SetActive(false);

        NumberPanelGO.SetActive(false);

        //Getting Pin
        for (int i = 0; i < NumberPin.Length; i++)
        {
            Change_Pin_Sprite pinSprite = NumberPin[i].GetComponent<Change_Pin_Sprite>();
            PinSprite.Add(pinSprite);
        }

	}

    void OnEnable()
    {
        //if pin check (the panel is destroyed once solved)
        if (checkPinCalc != true)
        {
            NumberPanelGO.SetActive(false);//Hide panel
            MediaKitClose.GetComponent<BoxCollider2D>().enabled = true;//Active colliider
            // Resets the closed lid sprite while still locked so reentering the view starts from
            // the first frame.
            MediaKitClose.GetComponent<changeSprite>().spriteCount = 0;
        }
    }
	// Update is called once per frame
	void Update () {

       
        int count = 0;
        //Pin check
        if (checkPinCalc != true && Change_Pin_No.Count>0)
        {
            
            //Check number panel active or inactive
            if (NumberPanelGO.activeSelf)
            {
                MediaKitClose.GetComponent<BoxCollider2D>().enabled = false;//Disable box collider - close door
            }

            //Check pin from pin list
            for (int i = 0; i < PinSprite.Count; i++)
            {
                // Pin sprite count is one ahead of the digit, so count 4 matches "3". int.Parse
                // throws if a PIN entry is not a number, and Change_Pin_No needs at least as many
                // entries as PinSprite.
                if (PinSprite[i].count- 1 == int.Parse(Change_Pin_No[i]))
                {
                    count++;
                }
                //if pin matched
                if (count == 5)
                {
                    Destroy(NumberPanelGO.gameObject);
                    Destroy(MediaKitClose.gameObject);//Close door destroy
                    MedikitOpen.SetActive(true);//Active open door
                    MedicineBottle.enabled = true;
                    // checkPinCalc stops the check running again after the kit opens.
                    checkPinCalc=true;
                }
            }
        }
	}
}
