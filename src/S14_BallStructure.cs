/*
 * Runs a six-ball ordering puzzle. Loose balls follow the pointer when dragged or clicked, and
 * snap back to their start position on release. A slot object (S14_HittingBall) calls
 * ColliderClicked when a ball touches it. That call pins the ball, writes its name into UserAnswer
 * at the slot's index and marks it placed. Two clicks on placed balls then swap both their
 * positions and their UserAnswer entries. After every click or placement, checkValid compares
 * UserAnswer with BallStructureAnswer and shows the open shelf once all six match.
 */
using System.Collections.Generic;
using UnityEngine;
using EscapeGame;

public class S14_BallStructure : MonoBehaviour {

    private GameObject BlueBall;
    private GameObject GreenBall;
    private GameObject OrangeBall;
    private GameObject PinkBall;
    private GameObject RedBall;
    private GameObject YellowBall;
    private GameObject BallStructureShelfOpen;

    /// <summary>
    /// ballClicked and prevBallGo together hold the first placed ball picked for a swap. Both are
    /// reset by the second click.
    /// </summary>
    private bool ballClicked = false;
    private GameObject prevBallGo; 

    /// <summary>
    /// Filled in Start with the objects named BallHighlight0 to BallHighlight5, at indices 0 to 5.
    /// </summary>
    GameObject[] BallStructure = new GameObject[6];
    /// <summary>
    /// Target order: slot i must hold this name. checkValid compares the two arrays index by index.
    /// </summary>
    string[] BallStructureAnswer = new string[]{"RedBall", "BlueBall", "YellowBall", "GreenBall", "OrangeBall", "PinkBall"};
    /// <summary>
    /// Name of the ball in each slot, empty until ColliderClicked fills it. The swap code finds
    /// both balls here because its branch runs only for balls marked placed, and ColliderClicked
    /// writes the name in the same call that marks them.
    /// </summary>
    string[] UserAnswer = new string[]{string.Empty ,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

    /// <summary>
    /// True means ColliderClicked has placed the ball. From then on drag, release and
    /// pointer-follow no longer move it, and clicks select it for swapping.
    /// </summary>
    private Dictionary<string, bool> BallDragged = new Dictionary<string, bool>();
    /// <summary>
    /// Start positions, where ObjectRelease sends an unplaced ball back.
    /// </summary>
    private Dictionary<string, Vector2> BallPos = new Dictionary<string, Vector2>();

    /// <summary>
    /// Fills the dictionaries every handler reads by ball name. A handler called before Start would
    /// find them empty and throw KeyNotFoundException on the lookup.
    /// </summary>
    void Start() {
        
        BlueBall = transform.Search("BlueBall").gameObject;
        GreenBall = transform.Search("GreenBall").gameObject;
        OrangeBall = transform.Search("OrangeBall").gameObject;
        PinkBall = transform.Search("PinkBall").gameObject;
        RedBall = transform.Search("RedBall").gameObject;
        YellowBall = transform.Search("YellowBall").gameObject;

        BallDragged.Add("BlueBall", false);
        BallDragged.Add("GreenBall", false);
        BallDragged.Add("OrangeBall", false);
        BallDragged.Add("PinkBall", false);
        BallDragged.Add("RedBall", false);
        BallDragged.Add("YellowBall", false);


        BallPos.Add("BlueBall", BlueBall.transform.position);
        BallPos.Add("GreenBall", GreenBall.transform.position);
        BallPos.Add("OrangeBall", OrangeBall.transform.position);
        BallPos.Add("PinkBall", PinkBall.transform.position);
        BallPos.Add("RedBall", RedBall.transform.position);
        BallPos.Add("YellowBall", YellowBall.transform.position);

        BallStructureShelfOpen = transform.Search ("BallStructureShelfOpen").gameObject;

        for (int i = 0; i < 6; i++) {
            BallStructure [i] = transform.Search ("BallHighlight" + i).gameObject;
        }

        // The shelf stays hidden until checkValid sees all six answers right.
        BallStructureShelfOpen.SetActive (false);

    }

    /// <summary>
    /// Sends an unplaced ball back to its BallPos start. A placed ball keeps the position
    /// ColliderClicked or a swap gave it. Any other name matches no case and does nothing.
    /// </summary>
    public void ObjectRelease(string name)
    {
        switch (name) {

            case "BlueBall":
            if (!BallDragged[name]) {
                BlueBall.transform.position = BallPos[name];
            } 
            break;
            case "GreenBall":
            if (!BallDragged[name]) {
                GreenBall.transform.position = BallPos[name];
            }
            break;
            case "OrangeBall":
            if (!BallDragged[name]) {
                OrangeBall.transform.position = BallPos[name];
            }
            break;
            case "PinkBall":
            if (!BallDragged[name]) {
                PinkBall.transform.position = BallPos[name];
            }
            break;
            case "RedBall":
            if (!BallDragged[name]) {
                RedBall.transform.position = BallPos[name];
            }
            break;
            case "YellowBall":
            if (!BallDragged[name]) {
                YellowBall.transform.position = BallPos[name];
            }
            break;

        }
    }
    /// <summary>
    /// Moves an unplaced ball to the pointer on each call. Placed balls ignore dragging, so they
    /// stay in their slot.
    /// </summary>
    public void ObjectDrag(string name) {
        // Converting to Vector2 drops z, and assigning it back to a position gives z 0.
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        switch (name) {

            case "BlueBall":
                if (!BallDragged[name]) {
                    BlueBall.transform.position = mousePos;
                } 
            break;
            case "GreenBall":
                if (!BallDragged[name]) {
                    GreenBall.transform.position = mousePos;
                }
            break;
            case "OrangeBall":
                if (!BallDragged[name]) {
                    OrangeBall.transform.position = mousePos;
                }
            break;
            case "PinkBall":
                if (!BallDragged[name]) {
                    PinkBall.transform.position = mousePos;
                }
            break;
            case "RedBall":
                if (!BallDragged[name]) {
                    RedBall.transform.position = mousePos;
                }
            break;
            case "YellowBall":
                if (!BallDragged[name]) {
                    YellowBall.transform.position = mousePos;
                }
            break;

        }
    }


	/// <summary>
	/// Handles a click on a ball in one of three ways depending on its state, then always calls
	/// checkValid.
	/// </summary>
	public void ObjectClick (string name) {

        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        switch (name)
		{
		    case "BlueBall":

                // Unplaced ball: it jumps to the pointer, just as in ObjectDrag.
                if (!BallDragged["BlueBall"]) {
                    BlueBall.transform.position = mousePos;
                }
                else if (!ballClicked) {
                    // First click on a placed ball: remember it and wait for a second placed ball.
                    ballClicked = true;
                    prevBallGo = BlueBall;
                }
                else {
                    // Second click on a placed ball completes the swap.
                    ballClicked = false;

                    // Example: UserAnswer starts {RedBall, BlueBall, ...}. Clicking RedBall then
                    // BlueBall gives previndex 0 and newindex 1. Slot 1 then gets RedBall and slot
                    // 0 gets BlueBall. Clicking the same ball twice gives equal indices and
                    // changes nothing.
                    int previndex = System.Array.IndexOf<string>(UserAnswer, prevBallGo.name);
                    int newindex = System.Array.IndexOf<string>(UserAnswer, name);

                    UserAnswer[newindex] = prevBallGo.name;
                    UserAnswer[previndex] = name;
                    
                    //Exchange Position
                    Vector2 prevPos = prevBallGo.transform.position;
                    // The objects swap places the same way, so what is shown matches the new
                    // UserAnswer entries.
                    prevBallGo.transform.position = BlueBall.transform.position;
                    BlueBall.transform.position = prevPos;

                    // Cleared so the next first click starts a fresh pair.
                    prevBallGo = null;
                }
                break;
            // This case and the ones after it repeat the BlueBall steps for their own ball.
            case "GreenBall":

                if (!BallDragged["GreenBall"]) {
                    GreenBall.transform.position = mousePos;
                }
                else if (!ballClicked) {
                    ballClicked = true;
                    prevBallGo = GreenBall;
                }
                else {
                    ballClicked = false;

                    int previndex = System.Array.IndexOf<string>(UserAnswer, prevBallGo.name);
                    int newindex = System.Array.IndexOf<string>(UserAnswer, name);

                    UserAnswer[newindex] = prevBallGo.name;
                    UserAnswer[previndex] = name;

                    //Exchange Position
                    Vector2 prevPos = prevBallGo.transform.position;
                    prevBallGo.transform.position = GreenBall.transform.position;
                    GreenBall.transform.position = prevPos;

                    prevBallGo = null;
                }
                break;
            case "OrangeBall":

                if (!BallDragged["OrangeBall"]) {
                    OrangeBall.transform.position = mousePos;
                }
                else if (!ballClicked) {
                    ballClicked = true;
                    prevBallGo = OrangeBall;
                }
                else {
                    ballClicked = false;

                    int previndex = System.Array.IndexOf<string>(UserAnswer, prevBallGo.name);
                    int newindex = System.Array.IndexOf<string>(UserAnswer, name);

                    UserAnswer[newindex] = prevBallGo.name;
                    UserAnswer[previndex] = name;

                    //Exchange Position
                    Vector2 prevPos = prevBallGo.transform.position;
                    prevBallGo.transform.position = OrangeBall.transform.position;
                    OrangeBall.transform.position = prevPos;

                    prevBallGo = null;
                }
                break;
            case "PinkBall":

                if (!BallDragged["PinkBall"]) {
                    PinkBall.transform.position = mousePos;
                }
                else if (!ballClicked) {
                    ballClicked = true;
                    prevBallGo = PinkBall;
                }
                else {
                    ballClicked = false;

                    int previndex = System.Array.IndexOf<string>(UserAnswer, prevBallGo.name);
                    int newindex = System.Array.IndexOf<string>(UserAnswer, name);

                    UserAnswer[newindex] = prevBallGo.name;
                    UserAnswer[previndex] = name;

                    //Exchange Position
                    Vector2 prevPos = prevBallGo.transform.position;
                    prevBallGo.transform.position = PinkBall.transform.position;
                    PinkBall.transform.position = prevPos;

                    prevBallGo = null;
                }
                break;
            case "RedBall":

                if (!BallDragged["RedBall"]) {
                    RedBall.transform.position = mousePos;
                }
                else if (!ballClicked) {
                    ballClicked = true;
                    prevBallGo = RedBall;
                }
                else {
                    ballClicked = false;

                    int previndex = System.Array.IndexOf<string>(UserAnswer, prevBallGo.name);
                    int newindex = System.Array.IndexOf<string>(UserAnswer, name);

                    UserAnswer[newindex] = prevBallGo.name;
                    UserAnswer[previndex] = name;

                    //Exchange Position
                    Vector2 prevPos = prevBallGo.transform.position;
                    prevBallGo.transform.position = RedBall.transform.position;
                    RedBall.transform.position = prevPos;

                    prevBallGo = null;
                }
                break;
            case "YellowBall":

                if (!BallDragged["YellowBall"]) {
                    YellowBall.transform.position = mousePos;
                }
                else if (!ballClicked) {
                    ballClicked = true;
                    prevBallGo = YellowBall;
                }
                else {
                    ballClicked = false;

                    int previndex = System.Array.IndexOf<string>(UserAnswer, prevBallGo.name);
                    int newindex = System.Array.IndexOf<string>(UserAnswer, name);

                    UserAnswer[newindex] = prevBallGo.name;
                    UserAnswer[previndex] = name;

                    //Exchange Position
                    Vector2 prevPos = prevBallGo.transform.position;
                    prevBallGo.transform.position = YellowBall.transform.position;
                    YellowBall.transform.position = prevPos;

                    prevBallGo = null;
                }
                break;
		}

        // Runs after every click, even one that only moved a loose ball, so the shelf opens right
        // after the final swap.
        checkValid();

	}

    /// <summary>
    /// Counts slots whose name equals the target. Example: two right names give count 2 and nothing
    /// happens. At 6 the shelf is shown, and nothing here hides it again.
    /// </summary>
    void checkValid() {
        int count = 0;
        for (int i = 0; i < BallStructureAnswer.Length; i++) {

            if (BallStructureAnswer[i]==UserAnswer[i]) {
                count++;
            }
        }

        if (count==6) {
            BallStructureShelfOpen.SetActive (true);
        }
    }

    /// <summary>
    /// Called by a slot object when a ball touches it. order is the slot index into UserAnswer and
    /// must be 0 to 5, or the array write throws. Pos is where the ball is pinned, and HittedObj is
    /// the slot itself.
    /// </summary>
    public void ColliderClicked(GameObject CollidedObj, int order, Vector2 Pos, GameObject HittedObj) {

        // Writing by slot index overwrites any name stored there before.
        UserAnswer[order] = CollidedObj.name;
        CollidedObj.transform.position = Pos;

        // An inactive object gets no further trigger or collision callbacks, so this slot reports
        // no more contacts.
        HittedObj.SetActive (false);
        // Marking the ball placed switches its clicks to swap mode and stops drag and release from
        // moving it.
        BallDragged [CollidedObj.name] = true;

        // Placing the last correct ball can finish the puzzle here, with no click needed.
        checkValid ();
    }

	// Update is called once per frame
	void Update () {
		
	}
}
