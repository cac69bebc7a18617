/*
 * Drives a book puzzle. At Start it draws five random numbers, writes them into the Code1 to Code5
 * texts and hands them to the medikit as its pin. Six bulbs can be placed one at a time into six
 * slots. When every slot is filled, their colours are checked against a fixed order: a match opens
 * the book and sets a hint, and a miss tweens all bulbs back. The book opens by click, and the
 * selected magnifier item then shows one of two magnified code views, chosen by dragging the
 * magnifier.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using EscapeGame;

public class Scne3_Book : MonoBehaviour
{
    GameObject BookClose;
    GameObject BookOpen;

    GameObject BookCodeMagnify1;
    GameObject BookCodeMagnify2;

    GameObject Magnifier;

    GameObject MediKit;

    List<GameObject> CodeGameObject = new List<GameObject>();
    List<GameObject> BgCollider = new List<GameObject>();

    List<Text> CodeGameScript = new List<Text>();
    InventaryClass IC;

    GameClass GC;

    /// <summary>
    /// This holds the pointer's world position when the magnifier is pressed; ObjectDrag measures
    /// horizontal movement from it.
    /// </summary>
    Vector2 MagnifierStartPos;

    Scene3_Medikit MedikitScript;

    private List<string> RandomNumber = new List<string>();

    List<GameObject> PinBallArray = new List<GameObject>();
    /// <summary>
    /// Index i ties a bulb name to PinBallArray[i]. BgCollider is built in the same loop, but it is
    /// indexed by slot number.
    /// </summary>
    List<string> PinBallName = new List<string>() { "BlueBulbBig1", "PinkBulbBig1", "GreenBulbBig1", "GreenBulbBig", "PinkBulbBig", "BlueBulbBig" };
    /// <summary>
    /// Per slot, this holds the name of the bulb placed there, or "" while the slot is empty.
    /// </summary>
    public List<string> UserAnswer = new List<string>() { "", "", "", "", "", "" };
    /// <summary>
    /// This is the expected colour for each slot, compared after bulb names are mapped to colours.
    /// </summary>
    List<string> CorectAnswer = new List<string>() { "blue", "green", "pink", "blue", "green", "pink" };
    /// <summary>
    /// Per bulb, this holds its name while the bulb waits to be placed, or "" otherwise.
    /// enableCollider enables only the first non-empty entry, so bulbs become draggable in list
    /// order; bulb 0 starts as "" because Start enables it directly.
    /// </summary>
    List<string> BoxColliderArea = new List<string>() { "", "PinkBulbBig1", "GreenBulbBig1", "GreenBulbBig", "PinkBulbBig", "BlueBulbBig" };

    Vector2 initaPos = new Vector2(-0.77f, 0.61f);
    /// <summary>
    /// This is true after a bulb lands in a slot, and it makes ObjectDrag and ObjectRelease ignore
    /// bulbs until a bulb is clicked again.
    /// </summary>
    bool ObjectCollided ;


    // Use this for initialization
    void Start()
    {
        MediKit = GameObject.Find("MediKit");
        MedikitScript = MediKit.GetComponent<Scene3_Medikit>();

        RandomNumber = RandomNumberClass.getRandomNumberList(5, 1, 9);

        // The same numbers are written into the book's Code texts below, so the book shows the
        // medikit's pin.
        MedikitScript.Change_Pin_No = RandomNumber;

        BookClose = transform.Search("BookCloseZoom").gameObject;
        BookOpen = transform.Search("BookOpen").gameObject;
        Magnifier = transform.Search("Magnifier").gameObject;

        BookCodeMagnify1 = transform.Search("BookCodeMagnify1").gameObject;
        BookCodeMagnify2 = transform.Search("BookCodeMagnify2").gameObject;

        // i runs from 1 to 5, so Code1 gets RandomNumber[0] and Code5 gets RandomNumber[4].
        for (int i = 1; i < 6; i++)
        {
            GameObject obj = transform.Search("Code" + i).gameObject;
            Text codeText = obj.GetComponent<Text>();

            CodeGameObject.Add(obj);
            CodeGameScript.Add(codeText);

            codeText.text = RandomNumber[i - 1];
        }

        for (int i = 0; i < PinBallName.Count; i++)
        {
            GameObject obj = transform.Search(PinBallName[i]).gameObject;
            PinBallArray.Add(obj);

            GameObject objBg = transform.Search("BgCollider" + i).gameObject;
            BgCollider.Add(objBg);

            obj.GetComponent<BoxCollider2D>().enabled = false;
        }


        // Only the first bulb can be dragged at the start.
        PinBallArray[0].GetComponent<BoxCollider2D>().enabled = true;
        BookCodeMagnify1.SetActive(false);
        BookCodeMagnify2.SetActive(false);
        Magnifier.SetActive(false);

        IC = Camera.main.GetComponent<InventaryClass>();

        initaPos = new Vector2(-0.77f, 0.61f);

        UnityEngine.Debug.Log("Collided no" + UserAnswer[0]);
    }

    public void ColliderClicked(string[] valuesArray)
    {

        UnityEngine.Debug.Log("Collided" + valuesArray[0]);
		
        string name = valuesArray[0];
        // int.Parse throws on text that is not a number. The value indexes BgCollider and
        // UserAnswer, so it must be 0 to 5.
        int slot = int.Parse(valuesArray[1]);

        for (int i = 0; i < PinBallName.Count; i++)
        {
            if (PinBallName[i] == name)
            {
                PinBallArray[i].transform.position = BgCollider[slot].transform.position;

                ObjectCollided = true;

                PinBallArray[i].GetComponent<BoxCollider2D>().enabled = false;

                BoxColliderArea[i] = "";

                // For example, placing bulb 0 leaves index 1 as the first non-empty entry, so
                // PinkBulbBig1 becomes draggable next.
                enableCollider();

                UserAnswer[slot] = name;

                checkValidation();

            }
        }
    }


    /// <summary>
    /// Validation runs only when all six slots hold a bulb.
    /// </summary>
    private void checkValidation()
    {
        int count = 0;
        for (int i = 0; i < UserAnswer.Count; i++)
        {
            
            if (UserAnswer[i] != "")
            {
                count++;
            }
        }

        if (count == 6)
        {
            startValidation();
        }
    }

    private void startValidation()
    {
        string changeAnswer = "";
        int correctInput = 0;

		for (int i =0;i<UserAnswer.Count;i++)
		{
			// Both bulbs of a colour map to the same word, so either one is correct in a slot
			// expecting that colour. For example, BlueBulbBig in slot 0 gives "blue", which
			// matches CorectAnswer[0].
			if(UserAnswer[i] == "BlueBulbBig1" || UserAnswer[i] == "BlueBulbBig" )
			{
				changeAnswer = "blue";
			}
			else if(UserAnswer[i] == "PinkBulbBig1" || UserAnswer[i] == "PinkBulbBig" )
			{
				changeAnswer = "pink";
			}
			else if(UserAnswer[i] == "GreenBulbBig1" || UserAnswer[i] == "GreenBulbBig" )
			{
				changeAnswer = "green";
			}

            UnityEngine.Debug.Log("changeAnswer" + changeAnswer);
            UnityEngine.Debug.Log("CorectAnswer" + CorectAnswer[i]);

			if(changeAnswer == CorectAnswer[i])
			{
				correctInput =  correctInput + 1;
			}

            UnityEngine.Debug.Log("count" + correctInput);
		}



        if (correctInput == 6)
        {
            BookOpen.SetActive(true);
            BookClose.SetActive(false);

            GameController.controller.setHintVr(2);
            for (int i = 0; i < PinBallName.Count; i++)
            {
                PinBallArray[i].SetActive(false);
                BgCollider[i].SetActive(false);
            }
        }
        else
        {
            // On a miss, every bulb is locked, each slot's checking flag is cleared, every bulb
            // tweens back to the start point over 0.5 seconds, and every slot is emptied.
            for (int i = 0; i < PinBallArray.Count; i++)
            {
                PinBallArray[i].GetComponent<BoxCollider2D>().enabled = false;
                BgCollider[i].GetComponent<Scene3_BookCollider>().checking = false;
                LeanTween.moveLocal(PinBallArray[i], screenResolver.resolver(initaPos), 0.5f).setOnComplete(secondAnimComplete);
                UserAnswer[i] = "";

            }
        }
    }

    /// <summary>
    /// This runs once per tween, six times in all, and each call restores the same starting state:
    /// bulb 0 draggable and the others queued.
    /// </summary>
    void secondAnimComplete()
    {
        PinBallArray[0].GetComponent<BoxCollider2D>().enabled = true;
        BoxColliderArea = new List<string>() { "", "PinkBulbBig1", "GreenBulbBig1", "GreenBulbBig", "PinkBulbBig", "BlueBulbBig" };
    }

    public void ObjectRelease(string name)
    {
        switch (name)
        {
            case "BlueBulbBig":
            case "BlueBulbBig1":
            case "PinkBulbBig":
            case "PinkBulbBig1":
            case "GreenBulbBig":
            case "GreenBulbBig1":
                // A bulb dropped outside a slot snaps back to the start point and is queued again.
                // enableCollider then enables the first queued bulb, which may be an earlier one.
                if (!ObjectCollided)
                {
                    for (int i = 0; i < PinBallName.Count; i++)
                    {
                        if (PinBallName[i] == name)
                        {
                            PinBallArray[i].transform.position = screenResolver.resolver(initaPos);
                            BoxColliderArea[i] = name;

                            enableCollider();
                        }
                    }
                }
                break;
        }
    }

    private void enableCollider()
    {
        for (int i = 0; i < BoxColliderArea.Count; i++)
        {
            if (BoxColliderArea[i] != "")
            {
                PinBallArray[i].GetComponent<BoxCollider2D>().enabled = true;
                break;
            }
        }
    }

    public void ObjectDrag(string name)
    {
        switch (name)
        {
            case "Magnifier":
                Vector2 MagnifierDragPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                // Moving more than half a resolved unit right of the press point shows the second
                // code view and shifts the magnifier right; moving the same distance left shows
                // the first view. The 0.01-second tween makes each move practically instant.
                if (MagnifierDragPos.x > MagnifierStartPos.x + screenResolver.resolverX(0.5f))
                {
                    BookCodeMagnify2.SetActive(true);
                    BookCodeMagnify1.SetActive(false);

                    LeanTween.moveLocalX(Magnifier, screenResolver.resolverX(2.87f), 0.01f);
                }

                if (MagnifierDragPos.x < MagnifierStartPos.x - screenResolver.resolverX(0.5f))
                {
                    BookCodeMagnify1.SetActive(true);
                    BookCodeMagnify2.SetActive(false);

                    LeanTween.moveLocalX(Magnifier, screenResolver.resolverX(-0.4f), 0.01f);
                }

                break;

            case "BlueBulbBig":
            case "BlueBulbBig1":
            case "PinkBulbBig":
            case "PinkBulbBig1":
            case "GreenBulbBig":
            case "GreenBulbBig1":
                if (!ObjectCollided)
                {
                    Vector2 DragPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    // The dragged bulb is kept inside a fixed world-space box.
                    DragPos.x = Mathf.Clamp(DragPos.x, -2.12f, 0.87f);
                    DragPos.y = Mathf.Clamp(DragPos.y, -1.02f, 2.21f);
                    

                    for (int i = 0; i < PinBallName.Count; i++)
                    {
                        if (PinBallName[i] == name)
                        {
                            PinBallArray[i].transform.position = DragPos;
                        }

                        // Dragging a bulb also empties any slot that still records it.
                        if (UserAnswer[i] == name)
                        {
                            UserAnswer[i] = "";
                        }
                    }
                }
                break;
        }
    }

    public void ObjectClick(string name)
    {
        switch (name)
        {
            case "BookClose":
                BookOpen.SetActive(true);
                BookClose.SetActive(false);

                BookClose.GetComponent<BoxCollider2D>().enabled = false;

                break;

            case "BookOpen":
                // The book only reacts when the selected inventory item matches this name. The
                // item is consumed, and the magnifier appears at its left position with the first
                // code view.
                if (IC.SelectedInventary == "Inventory_Magnifer")
                {
                    Magnifier.SetActive(true);
                    IC.RemoveInventary("Inventory_Magnifer");

                    BookOpen.GetComponent<BoxCollider2D>().enabled = false;

                    BookCodeMagnify1.SetActive(true);
                    BookCodeMagnify2.SetActive(false);

                    LeanTween.moveLocalX(Magnifier, screenResolver.resolverX(-0.4f), 0.01f);
                    
                }
                break;

            case "Magnifier":
                MagnifierStartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                
                break;


            case "BlueBulbBig":
            case "BlueBulbBig1":
            case "PinkBulbBig":
            case "PinkBulbBig1":
            case "GreenBulbBig":
            case "GreenBulbBig1":

                // Pressing a bulb re-arms dragging and release handling and frees the slot it
                // occupied.
                ObjectCollided = false;

                for (int i = 0; i < PinBallName.Count; i++)
                {
                    if (UserAnswer[i] == name)
                    {
                        UserAnswer[i] = "";
                    }
                }

                break;
        }
    }



    // Update is called once per frame
    void Update()
    {

    }

}
