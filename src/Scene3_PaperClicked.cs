using EscapeGame;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Paper clue: first clicks flip paper sprites, then using the bottle reveals a random six-digit
/// cupboard code.
/// </summary>
public class Scene3_PaperClicked : MonoBehaviour {
    public System.Collections.Generic.List<Sprite> paperSprite = new System.Collections.Generic.List<Sprite>();//Sprite Array
    GameObject paper1, paperWithCode,PaperCodeText, CupBoard;//Objects
    PadKeyLocker CupBoardLocker;
    System.Collections.Generic.List<string> PadKeyCode;
    Sprite Sprite1,Sprite2;
    InventaryClass IC;//Inventary class
    SoundClass Sc;//Sound class
    int count;
	// Use this for initialization
    private void Start()
    {
        //getting objects
        CupBoard = GameObject.Find("CupBoard");
        paperWithCode = Extensions.Search(transform, "paperWithCode").gameObject;
        PaperCodeText = Extensions.Search(transform, "PaperCodeText").gameObject;
        var gc = Camera.main.GetComponent<GameClass>();

        CupBoardLocker = CupBoard.GetComponent<PadKeyLocker>();
        // Six numbers from 0 to 9 are drawn once per Start and shared with the locker and the
        // paper text, so both always agree.
        PadKeyCode = EscapeGame.RandomNumberClass.getRandomNumberList(6, 0, 9);

        //Assign paper no with CupBoard number
        CupBoardLocker.Change_Pin_No =
            PadKeyCode.ToArray();

        // Digits are shown space-separated, e.g. 4 0 7 1 9 2.
        PaperCodeText.GetComponent<Text>().text = string.Join(" ", PadKeyCode.ToArray());

        //paper number
        paper1 = Extensions.Search(transform, "paper1").gameObject;
        //Sprite selection
         Sprite1 = gc.FindSprite("paper2");
        Sprite2 = gc.FindSprite("paper3");
        //Sprite selection
        paperSprite.Add(Sprite1);
        paperSprite.Add(Sprite2);
        //disable paper with code
        paperWithCode.SetActive(false);
        IC = Camera.main.GetComponent<InventaryClass>();
        Sc = Camera.main.GetComponent<SoundClass>();
    }

    public void ObjectClick(string name)//Click function
    {
        switch (name)
        {
            case "paper1":
                
                // count indexes paperSprite, which gets two sprites in Start, so only two flips
                // happen before the bottle check.
                if (count < 2)
                {
                    //Change paper1 sprite
                    paper1.GetComponent<SpriteRenderer>().sprite = paperSprite[count];
                    Sc.playSound(paper1);
                    count++;
                }
                else if (IC.SelectedInventary == "BottleInventory")//Check - medical bottle key given
                {

                    paperWithCode.SetActive(true);//Active paper with code
                    IC.RemoveInventary("BottleInventory");//Remove inventary bottle
                    GameController.controller.setHintVr(4);//Show Vr
                }
                break;

        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
