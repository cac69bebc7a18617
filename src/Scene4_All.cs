/*
 * Runs one escape-game room as a Unity component: a knob puzzle in a cupboard, a bank of TV
 * screens that reveals the knob code, a screwed circuit cover, a wire-and-tape circuit, a scripted
 * conversation with a security guard, and a countdown that ends in a caught screen. Other scripts
 * feed it input through ObjectClick, ObjectDrag, WireCollided and ComputerFrontClickCode.
 * ObjectClick hands each click to the first active view, testing monitor, conversation, cupboard,
 * circuit cover and circuit wire in that order. Start must run first, because it draws the random
 * code, fills KnobNumber from it and looks up every child object the handlers use. Progress lives
 * in parallel lists of "0"/"1" strings and counters indexed by knob, screw or wire slot. LeanTween
 * completion callbacks chain the timed steps: dialog turns, screw spins, the monitor fade, the
 * timer tick and the red flash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq.Expressions;
using UnityEngine.UI;
using EscapeGame;

public class Scene4_All : MonoBehaviour {
    GameObject CircuitRoom, MonitorZoom, Cupboard, CupBoardGo,ControlRoomCupboardPuzzle, ComputerFront,SecurityConversation,ControlRoomDoorOpen;
    GameObject TVPic1, TVPic2, TVPic3, TVPic4, TVPic5, TVPic6, MonitorCode, Code1, Code2, Code3, Code4, Code5, Code6;
    GameObject CircutCover, CircuitWire, BlueWire1, RedWire1, YellowWire1, GreenWire1,ControlComputerIcons, CaughtSecurityGuard,SecurityConversationCanvas;
    GameObject Man, SecurityGuard, ConversationText,ControlRoom,SecurityGuardCaught, StripForText, ComputerScreenLines,ControlComputerCCTVIcon;
    GameObject CaughtAnimation,CaughtGO, RedBg,CaughtCanvas,ReplayBtn,ReplayLevelText;
    /// <summary>
    /// Code digits as strings, one per monitor label Code1..Code6; Start fills it and derives
    /// KnobNumber from it.
    /// </summary>
    List<string> CodeNo;
    GameClass GC;
    /// <summary>
    /// ScrewIn and ScrewOut hold the fixed and loosened sprite for screws 0..3 at matching indexes;
    /// CodeGo holds the Code1..Code6 labels in order.
    /// </summary>
    List<GameObject> TvColliderGo = new List<GameObject>(),CodeGo=new List<GameObject>(), ScrewIn = new List<GameObject>(), ScrewOut = new List<GameObject>();
    /// <summary>
    /// Knob indexes "0".."5" in the order the player turned them on; turning a knob off removes its
    /// entry again.
    /// </summary>
    public List<string> UserKnobAnswer = new List<string>();
    List<GameObject> KnobGo = new List<GameObject>();
    /// <summary>
    /// Per-knob toggle state, "1" while the knob is turned to 90 degrees; a wrong full answer
    /// resets all six to "0".
    /// </summary>
    string[] UserSelectArray = new string[] { "0", "0", "0", "0", "0","0" };
    /// <summary>
    /// Dot name each wire touched, by slot: 0 blue, 1 green, 2 red, 3 yellow, as WireCollided
    /// assigns them.
    /// </summary>
    public List<string> WireConnected;
    /// <summary>
    /// Expected knob order: entry k holds, as a string, the position in CodeNo of the digit k+1.
    /// </summary>
    public List<string> KnobNumber;
    /// <summary>
    /// Screwdriver clicks per screw; a screw comes out on the first click after its count passes 3.
    /// </summary>
    List<int> ScrewCount = new List<int>();
    /// <summary>
    /// Dot names a correct circuit needs, in WireConnected slot order, so each wire must touch the
    /// dot that carries its own name.
    /// </summary>
    List<string> CorrectWireAnswer { get; set; }
    List<GameObject> TapeOnWireGo=new List<GameObject>();
    /// <summary>
    /// Clicks on each taped slot; the third click removes the tape and resets the count to 0.
    /// </summary>
    List<int> TapeCount = new List<int>();
    InventaryClass IC;
    /// <summary>
    /// Set once the circuit is solved; from then on CircuitWireCode ignores clicks.
    /// </summary>
    bool checkedwire;
    /// <summary>
    /// Makes Update launch the conversation entrance tweens only once.
    /// </summary>
    public bool animationOnce;
    SoundClass Sc;
    
    /// <summary>
    /// Index into ConverstationTextDialog and charArray of the line being shown.
    /// </summary>
    int conversationCount;
    List<string> ConverstationTextDialog { get; set; }
    /// <summary>
    /// Speaker of each dialog line, parallel to ConverstationTextDialog; "Security" highlights the
    /// guard, and anything else highlights the man.
    /// </summary>
    List<string> charArray { get; set; }
    Text ConverstationTextScript;
    /// <summary>
    /// "1" where tape covers a wire slot, indexed like WireConnected, so the tape belongs to the
    /// slot that getWire returns and not to a wire colour.
    /// </summary>
    List<string> TapeOnWire { get; set; }
    List<string> dragPossible { get; set; }
    #region AutoTimer
    GameObject AutoIncrementCanvas;
    Text AutoIncrementTextScript;
    /// <summary>
    /// Seconds left before the guard arrives; each tick of AutoIncrementBegin shows this value and
    /// then lowers it by one.
    /// </summary>
    int AutoIncrementCount = 300;
    GameObject AutoIncrementText, AutoIncrementCounter;
    /// <summary>
    /// Steps of the red flash done so far; caughtAnimationBegin stops flashing once it reaches 5.
    /// </summary>
    int caughtAnimationCount = 0;
    /// <summary>
    /// Public switch for the countdown; once it is false, the next tick hides the counter and
    /// schedules no further tick.
    /// </summary>
    public bool AutoIncrementPlay = true;
    #endregion
    /// <summary>
    /// Sets defaults before Start runs: four wire slots and six knob entries, all cleared. Start
    /// later replaces the dialog lines with localized text.
    /// </summary>
    public Scene4_All()
    {
        ConverstationTextDialog = new List<string> {"What happened?", "I’m looking for a ward boy", "Let me see if I can find someone." };
        charArray = new List<string> { "Security", "Man", "Security" };
        TapeOnWire = new List<string> { "0", "0", "0", "0" };
        dragPossible= new List<string> { "0", "0", "0", "0" };
        TapeCount = new List<int> { 0, 0, 0, 0 };
        CorrectWireAnswer = new List<string> { "BlueWire1", "GreenWire1", "RedWire1", "YellowWire1" };
        ScrewCount = new List<int> { 0, 0, 0, 0 };
        // Empty strings rather than null, so getWire matches no wire name until a collision stores
        // a dot name.
        WireConnected = new List<string> { string.Empty, string.Empty, string.Empty, string.Empty };
        KnobNumber = new List<string> { "0","0","0","0","0","0" };
    }
	void Start () {

        // Localized dialog lines come from LanguageColumn entries 4 to 6 and overwrite the
        // constructor defaults.
        ConverstationTextDialog[0] = GameController.controller.LanguageColumn[4];
        ConverstationTextDialog[1] = GameController.controller.LanguageColumn[5];
        ConverstationTextDialog[2] = GameController.controller.LanguageColumn[6];
        Sc = Camera.main.GetComponent<SoundClass>();
        GC = Camera.main.GetComponent<GameClass>();
        // CodeNo needs six entries, because the label loop below reads CodeNo[0] to CodeNo[5].
        CodeNo = EscapeGame.RandomNumberClass.getRandomNumberList(6,1,7);
        // Inverts the code: for the digit p shown at position i, KnobNumber[p-1] becomes i, so p
        // must lie in 1..6. With CodeNo 3,1,2,6,4,5 the digit 1 sits at position 1, so
        // KnobNumber[0] is "1"; the whole list ends as 1,2,0,4,5,3.
        for (int i = 0; i < CodeNo.Count; i++)
        {
            int p = int.Parse(CodeNo[i]);
            KnobNumber[p - 1] = i.ToString();
        }
        // Found under Corridor and kept hidden until the countdown runs out.
        SecurityGuardCaught= transform.Search("Corridor").gameObject.transform.Search("SecurityGuardCaught").gameObject;
        SecurityGuardCaught.SetActive(false);
       CircuitRoom = transform.Search("CircuitZoomOuter").gameObject;
        MonitorZoom = transform.Search("MonitorZoom").gameObject;
        Cupboard = transform.Search("Cupboard").gameObject;
        CupBoardGo= transform.Search("CupBoardGo").gameObject;
        SecurityConversation = transform.Search("SecurityConversation").gameObject;
        ControlRoomDoorOpen = transform.Search("ControlRoomDoorOpen").gameObject;
        ComputerFront = transform.Search("ComputerFront").gameObject;
        ControlComputerIcons = ComputerFront.transform.Search("ControlComputerIcons").gameObject;
        ComputerScreenLines = ComputerFront.transform.Search("ComputerScreenLines").gameObject;
        ControlComputerCCTVIcon= ComputerFront.transform.Search("ControlComputerCCTVIcon").gameObject;
        ControlRoom= transform.Search("ControlRoom").gameObject;
        CaughtSecurityGuard = ControlRoom.transform.Search("CaughtSecurityGuard").gameObject;
        SecurityConversationCanvas = SecurityConversation.transform.Search("SecurityConversationCanvas").gameObject;
        Man = SecurityConversation.transform.Search("Man").gameObject;
        SecurityGuard = SecurityConversation.transform.Search("SecurityGuard").gameObject;
        ConversationText = SecurityConversationCanvas.transform.Search("ConversationText").gameObject;
        ConverstationTextScript = ConversationText.GetComponent<Text>();
        SecurityConversationCanvas.SetActive(false);
        // A near-instant tween to 0.6 alpha leaves the guard half transparent until the entrance
        // in Update fades him in.
        LeanTween.alpha(SecurityGuard, 0.6f, 0.001f);
        CaughtSecurityGuard.SetActive(false);
        BlueWire1 =  CircuitRoom.transform.Search("BlueWire1").gameObject;
        RedWire1 =  CircuitRoom.transform.Search("RedWire1").gameObject;
        YellowWire1 =  CircuitRoom.transform.Search("YellowWire1").gameObject;
        GreenWire1 =  CircuitRoom.transform.Search("GreenWire1").gameObject;        
        ControlRoomCupboardPuzzle = Cupboard.transform.Search("ControlRoomCupboardPuzzle").gameObject;
        StripForText = SecurityConversation.transform.Search("StripForText").gameObject;
        TVPic1 = MonitorZoom.transform.Search("TVPic1").gameObject;
        TVPic2 = MonitorZoom.transform.Search("TVPic2").gameObject;
        TVPic3 = MonitorZoom.transform.Search("TVPic3").gameObject;
        TVPic4 = MonitorZoom.transform.Search("TVPic4").gameObject;
        TVPic5 = MonitorZoom.transform.Search("TVPic5").gameObject;
        TVPic6 = MonitorZoom.transform.Search("TVPic6").gameObject;
        MonitorCode = MonitorZoom.transform.Search("MonitorCode").gameObject;
        CircuitWire = CircuitRoom.transform.Search("CircuitWire").gameObject;
        CircutCover = CircuitRoom.transform.Search("CircutCover").gameObject;

        // The wiring stays hidden until all four screws are out, when checkPlateVisible shows it.
        CircuitWire.SetActive(false);
        // TVPic7..TVPic12 are the clickable screen controls; they stay hidden until
        // ComputerFrontClickCode shows them.
        for (int i = 7; i < 13; i++)
        {
            GameObject tvControl = MonitorZoom.transform.Search("TVPic" + i).gameObject;
            TvColliderGo.Add(tvControl);
            tvControl.SetActive(false);
        }
        // TvColliderGo order matters: indexes 0..5 are the clickable TVPic7..TVPic12, indexes
        // 6..11 are TVPic1..TVPic6. ComputerFrontClickCode turns on, and checkMonitorComplete off,
        // only the first six.
        TvColliderGo.Add(TVPic2);
        TvColliderGo.Add(TVPic3);
        TvColliderGo.Add(TVPic4);
        TvColliderGo.Add(TVPic5);
        TvColliderGo.Add(TVPic6);
        TvColliderGo.Add(TVPic1);
        // All six screens start off; the monitor puzzle is solved when clicks leave every one of
        // them on.
        TVPic1.SetActive(false);
        TVPic2.SetActive(false);
        TVPic3.SetActive(false);
        TVPic4.SetActive(false);
        TVPic5.SetActive(false);
        TVPic6.SetActive(false);
        // Code1..Code6 show the code digits in order, and KnobGo[k] becomes Knob(k+1), the index
        // the knob handler uses.
        for (int j = 1; j < 7; j++)
        {
            GameObject code = MonitorZoom.transform.Search("Code" + j).gameObject;
            CodeGo.Add(code);
            code.GetComponent<Text>().text = CodeNo[j - 1];
            GameObject knob = Cupboard.transform.Search("Knob" + j).gameObject;
            KnobGo.Add(knob);
        }
        MonitorCode.SetActive(false);
        ControlComputerIcons.SetActive(false);
        for (int k = 0; k < 4; k++)
        {
            GameObject screw =CircuitRoom.transform.Search("Screw" + k).gameObject;
            GameObject looseScrew =CircuitRoom.transform.Search("ScrewOut" + k).gameObject;
            GameObject tape = CircuitWire.transform.Search("TapeOnWire" + k).gameObject;
            // Screws start at 10 degrees, the same angle resetScrew returns them to after each
            // spin.
            LeanTween.rotateZ(screw,10,0.1f);
            ScrewOut.Add(looseScrew);
            looseScrew.SetActive(false);
            ScrewIn.Add(screw);
            TapeOnWireGo.Add(tape);
            tape.SetActive(false);
        }
        //Start Time
        AutoIncrementStart();
        IC =  Camera.main.GetComponent<InventaryClass>();
    }
    void Update()
    {
        // Fires on the first frame the conversation view is active. The guard moves and scales
        // over 1 s while fading to full alpha, fades out at 1.45 s, gets Y rotation 0 at 1.5 s and
        // fades back in at 1.51 s. The man starts moving at 1.5 s, and 1.5 s later
        // SecurityGuardAnimationComplete opens the dialog.
        if (SecurityConversation.activeSelf && !animationOnce)
        {
            
            // Target positions and scales pass through screenResolver before tweening.
            LeanTween.moveLocal(SecurityGuard,EscapeGame.screenResolver.resolver( new Vector2(-2.56f, -1.22f)), 1.0f);
            LeanTween.moveLocalX(Man, EscapeGame.screenResolver.resolverX(1.33f), 1.5f).setDelay(1.5f).setOnComplete(SecurityGuardAnimationComplete);
            LeanTween.scale(SecurityGuard,EscapeGame.screenResolver.resolver( new Vector2(1.0f,1.0f)), 1.0f);
            LeanTween.alpha(SecurityGuard, 1.0f, 1.5f);
            LeanTween.alpha(SecurityGuard, 0f, 0.5f).setDelay(1.45f);
            LeanTween.rotateY(SecurityGuard, 0,0.01f).setDelay(1.5f);
            LeanTween.alpha(SecurityGuard, 1f, 0.5f).setDelay(1.51f);
            animationOnce = true;            
        }
    }
    /// <summary>
    /// Shows the first dialog line, since conversationCount is still 0 here, and greys the man.
    /// When that tween ends, conversationSet makes the text strip clickable.
    /// </summary>
    private void SecurityGuardAnimationComplete()
    {
        SecurityConversationCanvas.SetActive(true);
        LeanTween.color(Man,new Color(0.45f, 0.45f, 0.45f), 1f).setOnComplete(conversationSet);
        ConverstationTextScript.text = ConverstationTextDialog[conversationCount];
    }
    /// <summary>
    /// The first active view gets the click, so while the circuit cover is active the wire handler
    /// receives nothing.
    /// </summary>
    public void ObjectClick(string name)
    {
        if(MonitorZoom.activeSelf)
        {
            checkMonitorClickCode(name);
        }
        else if (SecurityConversation.activeSelf)
        {
            SecurityCodeClick(name);
        }
        else if(Cupboard.activeSelf)
        {
            cupBoardClickCode(name);
        }
        else if (CircutCover.activeSelf)
        {
            CiruitScrewCode(name);
        }
        else if(CircuitWire.activeSelf)
        {
            CircuitWireCode(name);
        }
    }
    /// <summary>
    /// Shows the six screen controls (TvColliderGo 0..5) whenever the monitor code is not yet
    /// showing.
    /// </summary>
    public void ComputerFrontClickCode()
    {
        // Once the monitor code shows, the controls stay off, as checkMonitorComplete left them.
        for (int i = 0; i < 6; i++)
        {
            TvColliderGo[i].SetActive(!MonitorCode.activeSelf);
        }
    }
    /// <summary>
    /// Advances the dialog one line per click. conversationCount rises before the name is checked,
    /// so it moves on with any click routed here.
    /// </summary>
    private void SecurityCodeClick(string name)
    {
        conversationCount++;
        switch(name)
        {
            case "StripForText":
                if (conversationCount < ConverstationTextDialog.Count)
                {
                    
                    ConverstationTextScript.text = ConverstationTextDialog[conversationCount];
                    // The strip stays unclickable until the highlight tween completes and
                    // conversationSet re-enables its collider, so one click cannot skip a line
                    // mid-tween.
                    StripForText.GetComponent<BoxCollider2D>().enabled = false;
                    // The speaker fades to full colour and the listener to grey 0.45.
                    if (charArray[conversationCount]=="Security")
                    {
                        LeanTween.color(Man, new Color(0.45f,0.45f,0.45f), 1f);
                        LeanTween.color(SecurityGuard, new Color(1f, 1f, 1f), 1f).setOnComplete(conversationSet);
                    }
                    else
                    {
                        LeanTween.color(SecurityGuard, new Color(0.45f, 0.45f, 0.45f), 1f);
                        LeanTween.color(Man, new Color(1f, 1f, 1f), 1f).setOnComplete(conversationSet);
                    }
                }
                else
                {
                    // Both figures fade out and the door opens at once; conversationComplete runs
                    // when the man's fade ends.
                    LeanTween.alpha(SecurityGuard, 0f, 1f);
                    LeanTween.alpha(Man, 0f, 1f).setOnComplete(conversationComplete);
                    ControlRoomDoorOpen.SetActive(true);
                }
                break;
        }
    }
    private void conversationSet()
    {
        StripForText.GetComponent<BoxCollider2D>().enabled = true;
    }
    /// <summary>
    /// Leaves the conversation for the corridor view and starts the countdown.
    /// </summary>
    private void conversationComplete()
    {
        GC.HideAll();
        GC.HideAndShowObject("CorridorFronVIew");
        // cancelAll runs before AutoIncrementBegin, so the first timer tween that the call creates
        // is not cancelled.
        LeanTween.cancelAll();
        AutoIncrementBegin();
    }
     /// <summary>
     /// Returns the slot whose stored dot name equals the given name, or the sentinel 10 when none
     /// does; if several slots match, the highest index wins. In a correct circuit the dot names
     /// equal the wire names, so "BlueWire1" maps to slot 0.
     /// </summary>
     int  getWire(string name)
    {
        int slot = 10;
        for (int i=0;i<4;i++)
        {
            if(WireConnected[i]==name)
            {
                slot = i;
            }
        }
        return slot;
    }
    /// <summary>
    /// Handles clicks on wires until the circuit is solved. Each wire's tape state sits at the slot
    /// getWire finds for its name. A wire whose name matches no stored dot only has its
    /// dragPossible entry cleared.
    /// </summary>
    private void CircuitWireCode(string name)
    {
        if(!checkedwire)
        {
            switch (name)
            {
                case "BlueWire1":
                   
                    int slot = getWire("BlueWire1");
                    if (slot != 10)
                    {
                        dragPossible[0] = "1";
                        // Tape goes on only if the tape item is selected and the slot is bare.
                        // Once taped, further clicks count: counts 1 and 2 keep the tape, and
                        // count 3 strips it and returns the slot to "0".
                        if (IC.SelectedInventary == "4Inventory_Tape"&&TapeOnWire[slot]=="0")
                        {
                            TapeOnWireGo[slot].SetActive(true);
                            TapeOnWire[slot] = "1";
                        }
                        else if(TapeOnWire[slot] == "1")
                        {
                            TapeCount[slot]++;
                            if (TapeCount[slot] > 2)
                            {
                                TapeOnWireGo[slot].SetActive(false);
                                TapeOnWire[slot] = "0";
                                TapeCount[slot] = 0;
                            }
                        }
                    }
                    else
                    {
                        dragPossible[0] = "0";
                    }
                    break;
                // Red, yellow and green follow the blue wire's rules; their dragPossible indexes
                // 2, 3 and 1 match their WireConnected slots.
                case "RedWire1":
                    slot = getWire("RedWire1");
                    if (slot != 10)
                    {
                        dragPossible[2] = "1";
                        if (IC.SelectedInventary == "4Inventory_Tape" && TapeOnWire[slot] == "0")
                        {
                            TapeOnWireGo[slot].SetActive(true);
                            TapeOnWire[slot] = "1";
                        }
                        else if (TapeOnWire[slot] == "1")
                        {

                            TapeCount[slot]++;
                            if (TapeCount[slot] > 2)
                            {
                                TapeOnWireGo[slot].SetActive(false);
                                TapeOnWire[slot] = "0";
                                TapeCount[slot] = 0;
                            }
                        }
                    }
                    else
                    {
                        dragPossible[2] = "0";
                    }
                    break;
                case "YellowWire1":
                    slot = getWire("YellowWire1");
                    if (slot != 10)
                    {
                        dragPossible[3] = "1";
                        if (IC.SelectedInventary == "4Inventory_Tape" && TapeOnWire[slot] == "0")
                        {
                            TapeOnWireGo[slot].SetActive(true);
                            TapeOnWire[slot] = "1";
                        }
                        else if (TapeOnWire[slot] == "1")
                        {
                            TapeCount[slot]++;
                            if (TapeCount[slot] > 2)
                            {
                                TapeOnWireGo[slot].SetActive(false);
                                TapeOnWire[slot] = "0";
                                TapeCount[slot] = 0;
                            }
                        }
                    }
                    else
                    {
                        dragPossible[3] = "0";
                    }
                    break;
                case "GreenWire1":
                    slot = getWire("GreenWire1");
                    if (slot != 10)
                    {
                        dragPossible[1] = "1";
                        if (IC.SelectedInventary == "4Inventory_Tape" && TapeOnWire[slot] == "0")
                        {
                            TapeOnWireGo[slot].SetActive(true);                          
                            TapeOnWire[slot] = "1";
                        }
                        else if (TapeOnWire[slot] == "1")
                        {
                            TapeCount[slot]++;
                            if (TapeCount[slot] > 2)
                            {
                                TapeOnWireGo[slot].SetActive(false);
                                TapeOnWire[slot] = "0";
                                TapeCount[slot] = 0;
                            }
                        }
                    }
                    else
                    {
                        dragPossible[1] = "0";
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Moves a wire to the pointer, clamped to a rectangle whose bounds are converted by
    /// screenResolver. A wire whose slot is taped stays put, while one with no matching slot (10)
    /// always follows the pointer.
    /// </summary>
    public void ObjectDrag(string name)
    {
        float xmax = EscapeGame.screenResolver.resolverX(0.68f);
        float xmin = EscapeGame.screenResolver.resolverX(-2.15f);
        float ymin = EscapeGame.screenResolver.resolverY(1.78f);
        float ymax = EscapeGame.screenResolver.resolverY(2.38f);
        // Converts the screen pointer to world space; only x and y are kept in the Vector2.
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.x = Mathf.Clamp(mousePos.x, xmin, xmax);
        mousePos.y = Mathf.Clamp(mousePos.y, ymin, ymax);
        switch (name)
        {
            case "BlueWire1":
                int slot = getWire("BlueWire1");
                if (slot==10)
                {
                    BlueWire1.transform.position = new Vector2(mousePos.x,mousePos.y);
                }
                else if(TapeOnWire[slot]=="0")
                {
                    BlueWire1.transform.position = new Vector2(mousePos.x, mousePos.y);
                }
                
                break;
            case "RedWire1":
                slot = getWire("RedWire1");
                if (slot == 10)
                {
                    RedWire1.transform.position = new Vector2(mousePos.x,mousePos.y);
                }
                else if (TapeOnWire[slot] == "0")
                {
                    RedWire1.transform.position = new Vector2(mousePos.x, mousePos.y);
                }
                break;
            case "YellowWire1":
                slot = getWire("YellowWire1");
                if (slot == 10)
                {
                    YellowWire1.transform.position = new Vector2(mousePos.x,mousePos.y);
                }
                else if (TapeOnWire[slot] == "0")
                {
                    YellowWire1.transform.position = new Vector2(mousePos.x, mousePos.y);
                }
                break;
            case "GreenWire1":
                slot = getWire("GreenWire1");
                if (slot == 10)
                {
                    GreenWire1.transform.position = new Vector2(mousePos.x,mousePos.y);
                }
                else if (TapeOnWire[slot] == "0")
                {
                    GreenWire1.transform.position = new Vector2(mousePos.x, mousePos.y);
                }
                break;
        }
    }
    /// <summary>
    /// Records which dot a wire touched and re-checks the whole circuit; a new touch replaces the
    /// wire's previous dot.
    /// </summary>
    public void WireCollided(string[] names)
    {
        // names must hold at least two entries: the wire name without the "1" suffix, then the name
        // of the dot it touched.
        string wireName = names[0].ToString();
        string dotName = names[1].ToString();
        // Slot order is blue 0, green 1, red 2, yellow 3, matching CorrectWireAnswer. An unknown
        // wire name changes nothing but still triggers the check.
        switch (wireName)
        {
            case "BlueWire":
                WireConnected[0] = dotName;
                break;
            case "RedWire":
                WireConnected[2] = dotName;
                break;
            case "YellowWire":
                WireConnected[3] = dotName;
                break;
            case "GreenWire":
                WireConnected[1] = dotName;
                break;
        }
        checkAnswer();
    }
    /// <summary>
    /// Solved only when each of the four slots holds its expected dot and all four slots are taped.
    /// Only WireCollided calls this, so tape added after the last connection is counted at the next
    /// collision.
    /// </summary>
    private void checkAnswer()
    {
        int count = 0;
        int TapedCount = 0;
        for (int i=0;i<WireConnected.Count;i++)
        {
            if(WireConnected[i]== CorrectWireAnswer[i])
            {
                count++;
            }
            if(TapeOnWire[i]=="1")
            {
                TapedCount++;
            }
        }
        // Uses up the tape and clears the screen lines. If the icon set is not open, it shows the
        // CCTV icon. checkedwire then locks the wires against further clicks.
        if(count==4&&TapedCount==4)
        {
            IC.RemoveInventary("4Inventory_Tape");
            ComputerScreenLines.SetActive(false);
            if(!ControlComputerIcons.activeSelf)
            {
                ControlComputerCCTVIcon.SetActive(true);
            }
            checkedwire = true;
            GameController.controller.setHintVr(4);
        }
        else
        {
            // Any mismatch blanks the computer again: lines on, icons off, and all twelve
            // TvColliderGo entries, screens included, switched off.
            ComputerScreenLines.SetActive(true);
            ControlComputerCCTVIcon.SetActive(false);
            for(int i=0;i< TvColliderGo.Count;i++)
            {
               TvColliderGo[i].SetActive(false);
            }
            ControlComputerIcons.SetActive(false);
        }
    }
    /// <summary>
    /// Each screwdriver click on a screw raises its count and spins it 180 degrees with a sound,
    /// then resetScrew snaps it back. Clicks 1 to 4 raise the count to 4, and click 5, with the
    /// count above 3, swaps in the loose screw. Without the screwdriver selected, a click only runs
    /// the plate check.
    /// </summary>
    private void CiruitScrewCode(string name)
    {
        switch(name)
        {
            case "Screw0":
                if (IC.SelectedInventary == "4Inventory_Screwdriver")
                {
                    if (ScrewCount[0] > 3)
                    {
                        ScrewOut[0].SetActive(true);
                        ScrewIn[0].SetActive(false);
                    }
                    else
                    {
                        ScrewCount[0]++;
                        Sc.playSound(ScrewIn[0]);
                        LeanTween.rotateZ(ScrewIn[0], 180, 0.5f).setOnComplete(resetScrew);
                    }
                }
                break;
            case "Screw1":
                if (IC.SelectedInventary == "4Inventory_Screwdriver")
                {
                    if (ScrewCount[1] > 3)
                    {
                        ScrewOut[1].SetActive(true);
                        ScrewIn[1].SetActive(false);
                    }
                    else
                    {
                        ScrewCount[1]++;
                        Sc.playSound(ScrewIn[1]);
                        LeanTween.rotateZ(ScrewIn[1], 180, 0.5f).setOnComplete(resetScrew);
                    }
                }
                break;
            case "Screw2":
                if (IC.SelectedInventary == "4Inventory_Screwdriver")
                {
                    if (ScrewCount[2] > 3)
                    {
                        ScrewOut[2].SetActive(true);
                        ScrewIn[2].SetActive(false);
                    }
                    else
                    {
                        ScrewCount[2]++;
                        LeanTween.rotateZ(ScrewIn[2], 180, 0.5f).setOnComplete(resetScrew);
                        Sc.playSound(ScrewIn[2]);
                    }
                }
                break;
            case "Screw3":
                if (IC.SelectedInventary == "4Inventory_Screwdriver")
                {
                    if (ScrewCount[3] > 3)
                    {
                        ScrewOut[3].SetActive(true);
                        ScrewIn[3].SetActive(false);

                    }
                    else
                    {
                        ScrewCount[3]++;
                        Sc.playSound(ScrewIn[3]);
                        LeanTween.rotateZ(ScrewIn[3], 180, 0.5f).setOnComplete(resetScrew);
                    }
                }
                break;
        }
        // Runs after every click routed here, whatever was clicked.
        checkPlateVisible();
    }
    /// <summary>
    /// Snaps all four screws back to 10 degrees, not only the one that spun.
    /// </summary>
    private void resetScrew()
    {
        for(int i=0;i<4;i++)
        {
            LeanTween.rotateZ(ScrewIn[i], 10, 0.001f);
        }
    }
    /// <summary>
    /// Opens the circuit once all four loose screws are showing: wiring on, cover off, screwdriver
    /// removed from the inventory, hint 3 set.
    /// </summary>
    private void checkPlateVisible()
    {
        int count = 0;
        for (int i=0;i< ScrewOut.Count;i++)
        {
            if(ScrewOut[i].activeSelf==true)
            {
                count++;
            }
        }
        if(count==4)
        {
            CircuitWire.SetActive(true);
            CircutCover.SetActive(false);
            IC.RemoveInventary("4Inventory_Screwdriver");
            GameController.controller.setHintVr(3);
        }
    }
    /// <summary>
    /// Toggles a knob. Turning it on appends its index to UserKnobAnswer and rotates it to 90
    /// degrees; turning it off removes the index and rotates it back. Knob1..Knob6 map to indexes
    /// 0..5.
    /// </summary>
    private void cupBoardClickCode(string name)
    {
        switch (name)
        {
            case "Knob1":
                if (UserSelectArray[0] == "0")
                {
                    UserKnobAnswer.Add("0");
                    LeanTween.rotate(KnobGo[0], new Vector3(0, 0, 90), 0.1f);
                    UserSelectArray[0] = "1";
                }
                else
                {
                    // An index enters the list only while its knob is off, so at most one copy
                    // exists for Remove to drop.
                    UserKnobAnswer.Remove("0");
                    LeanTween.rotate(KnobGo[0], new Vector3(0, 0, 0), 0.1f);
                    UserSelectArray[0] = "0";
                }
                break;
            case "Knob2":
                if (UserSelectArray[1] == "0")
                {
                    UserKnobAnswer.Add("1");
                    LeanTween.rotate(KnobGo[1], new Vector3(0, 0, 90), 0.1f);
                    UserSelectArray[1] = "1";
                }
                else
                {
                    UserKnobAnswer.Remove("1");
                    LeanTween.rotate(KnobGo[1], new Vector3(0, 0, 0), 0.1f);
                    UserSelectArray[1] = "0";
                }
                break;
            case "Knob3":
                if (UserSelectArray[2] == "0")
                {
                    UserKnobAnswer.Add("2");
                    LeanTween.rotate(KnobGo[2], new Vector3(0, 0, 90), 0.1f);
                    UserSelectArray[2] = "1";
                }
                else
                {
                    UserKnobAnswer.Remove("2");
                    LeanTween.rotate(KnobGo[2], new Vector3(0, 0, 0), 0.1f);
                    UserSelectArray[2] = "0";
                }
                break;            
            case "Knob4":
                if (UserSelectArray[3] == "0")
                {
                    UserKnobAnswer.Add("3");
                    LeanTween.rotate(KnobGo[3], new Vector3(0, 0, 90), 0.1f);
                    UserSelectArray[3] = "1";
                }
                else
                {
                    UserKnobAnswer.Remove("3");
                    LeanTween.rotate(KnobGo[3], new Vector3(0, 0, 0), 0.1f);
                    UserSelectArray[3] = "0";
                }
                break;            
            case "Knob5":
                if (UserSelectArray[4] == "0")
                {
                    UserKnobAnswer.Add("4");
                    LeanTween.rotate(KnobGo[4], new Vector3(0, 0, 90), 0.1f);
                    UserSelectArray[4] = "1";
                }
                else
                {
                    UserKnobAnswer.Remove("4");
                    LeanTween.rotate(KnobGo[4], new Vector3(0, 0, 0), 0.1f);
                    UserSelectArray[4] = "0";
                }
                break;            
            case "Knob6":
                if (UserSelectArray[5] == "0")
                {
                    UserKnobAnswer.Add("5");
                    LeanTween.rotate(KnobGo[5], new Vector3(0, 0, 90), 0.1f);
                    UserSelectArray[5] = "1";
                }
                else
                {
                    UserKnobAnswer.Remove("5");
                    LeanTween.rotate(KnobGo[5], new Vector3(0, 0, 0), 0.1f);
                    UserSelectArray[5] = "0";
                }
                break;
        }
        checkCupBoardValidation();
    }
    /// <summary>
    /// Checks only when six knobs are on, and the turn order must equal KnobNumber. With KnobNumber
    /// 1,2,0,4,5,3 the winning order is Knob2, Knob3, Knob1, Knob5, Knob6, Knob4.
    /// </summary>
    private void checkCupBoardValidation()
    {
        if (UserKnobAnswer.Count == KnobNumber.Count)
        {
            int count = 0;
            for (int i = 0; i < UserKnobAnswer.Count; i++)
            {
                if (UserKnobAnswer[i] == KnobNumber[i])
                {
                    count++;
                }
            }
            if (count == UserKnobAnswer.Count)
            {
                // Success opens the cupboard with a sound and hides the puzzle and all six knobs.
                CupBoardGo.SetActive(true);
                Sc.playSound(CupBoardGo);
                ControlRoomCupboardPuzzle.SetActive(false);
                for (int i = 0; i < UserKnobAnswer.Count; i++)
                {
                    KnobGo[i].SetActive(false);
                }
            }
            else
            {
                // A wrong order clears every choice; the knobs turn back after a 0.5 s delay, so
                // the last turn is seen first.
                UserKnobAnswer.Clear();
                for (int i = 0; i < KnobGo.Count; i++)
                {
                    LeanTween.rotate(KnobGo[i], new Vector3(0, 0, 0), 0.1f).setDelay(0.5f);
                    UserSelectArray[i] = "0";
                }
            }
        }
    }
    /// <summary>
    /// Each control switches a fixed set of screens on and others off and plays its own sound; the
    /// puzzle is to find a click order that leaves all six on. For example, TVPic9, TVPic8,
    /// TVPic11, TVPic10 turns on 5, then 6, then 4, 1 and 2, then 2 and 3, leaving every screen on.
    /// </summary>
    private void checkMonitorClickCode(string name)
    {
        switch(name)
        {
            case "TVPic7":
                TVPic3.SetActive(true);
                TVPic6.SetActive(false);
                Sc.playSound(transform.Search("TVPic7").gameObject);
                break;
            case "TVPic8":
                TVPic6.SetActive(true);
                TVPic3.SetActive(false);
                TVPic1.SetActive(false);
                Sc.playSound(transform.Search("TVPic8").gameObject);
                break;
            case "TVPic9":
                TVPic5.SetActive(true);
                TVPic2.SetActive(false);
                TVPic4.SetActive(false);
                Sc.playSound(transform.Search("TVPic9").gameObject);
                break;
            case "TVPic10":
                TVPic2.SetActive(true);
                TVPic3.SetActive(true);
                Sc.playSound(transform.Search("TVPic10").gameObject);
                break;
            case "TVPic11":
                TVPic4.SetActive(true);
                TVPic1.SetActive(true);
                TVPic2.SetActive(true);
                TVPic3.SetActive(false);
                Sc.playSound(transform.Search("TVPic11").gameObject);
                break;
            case "TVPic12":
                TVPic1.SetActive(true);
                TVPic6.SetActive(false);
                TVPic2.SetActive(false);
                TVPic3.SetActive(true);
                Sc.playSound(transform.Search("TVPic12").gameObject);
                break;
        }
        checkMonitorComplete();
    }
    /// <summary>
    /// When all six screens are on, they fade out over 1 s and the controls go off; TVPic1's fade
    /// completion reveals the code through AnimationComplete.
    /// </summary>
    private void checkMonitorComplete()
    {
        if(TVPic1.activeSelf && TVPic2.activeSelf && TVPic3.activeSelf && TVPic4.activeSelf && TVPic5.activeSelf && TVPic6.activeSelf)
        {
            LeanTween.alpha(TVPic1, 0f, 1f).setOnComplete(AnimationComplete);
            LeanTween.alpha(TVPic2, 0f, 1f);
            LeanTween.alpha(TVPic3, 0f, 1f);
            LeanTween.alpha(TVPic4, 0f, 1f);
            LeanTween.alpha(TVPic5, 0f, 1f);
            LeanTween.alpha(TVPic6, 0f, 1f);
            for(int i=0;i< 6;i++)
            {
                TvColliderGo[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Shows the code digits and sets hint 5.
    /// </summary>
    private void AnimationComplete()
    {
        MonitorCode.SetActive(true);GameController.controller.setHintVr(5);
    }

    #region AutoTimer    
    /// <summary>
    /// Finds and hides the counter and caught-screen objects and arms AutoIncrementPlay; nothing
    /// ticks until AutoIncrementBegin is called.
    /// </summary>
    private void AutoIncrementStart()
    {
        AutoIncrementPlay = true;
        AutoIncrementCounter = transform.Search("AutoIncrementCounter").gameObject;
        AutoIncrementCanvas = AutoIncrementCounter.transform.Search("AutoIncrementCanvas").gameObject;
        AutoIncrementText = AutoIncrementCanvas.transform.Search("AutoIncrementText").gameObject;
        CaughtAnimation = transform.Search("CaughtAnimation").gameObject;
        CaughtGO = CaughtAnimation.transform.Search("CaughtGO").gameObject;
        AutoIncrementTextScript = AutoIncrementText.GetComponent<Text>();
        RedBg = CaughtAnimation.transform.Search("RedBg").gameObject;
        CaughtCanvas = CaughtAnimation.transform.Search("CaughtCanvas").gameObject;
        ReplayBtn = CaughtAnimation.transform.Search("ReplayBtn").gameObject;
        ReplayLevelText = CaughtAnimation.transform.Search("ReplayLevelText").gameObject;
        AutoIncrementCounter.SetActive(false);
        CaughtAnimation.SetActive(false);
    }
    /// <summary>
    /// One countdown tick, repeated about once a second. It writes minutes and zero-padded seconds,
    /// decrements the count, then schedules itself through a 1 s alpha tween to 1 on the text,
    /// which serves as the timer. A count of 300 shows 5:00, 65 shows 1:05 and 9 shows 0:09. The
    /// tick at 0 still shows 0:00; the next call, at -1, plays the caught sequence.
    /// </summary>
    private void AutoIncrementBegin()
    {
        if (AutoIncrementPlay)
        {
            if (AutoIncrementCount >= 0)
            {
                AutoIncrementCounter.SetActive(true);
                int minute = AutoIncrementCount / 60;
                int second = AutoIncrementCount % 60;
                string SecondsPresent = string.Empty;
                if (second < 10)
                {
                    SecondsPresent = "0" + second.ToString();
                }
                else
                {
                    SecondsPresent = second.ToString();
                }                
                // Language indexes 0..7 each pick a text; any other value leaves the previous text
                // in place.
                if(GameController.controller.getLangSelVr() == 0)
                {
                    AutoIncrementTextScript.text = "Security guard will come in " + minute + ":" + SecondsPresent + " seconds";
                }
                if(GameController.controller.getLangSelVr()==1)
                {
                    AutoIncrementTextScript.text = "警備員はでてくるだろう " + minute + ":" + SecondsPresent + " 秒";
                }
                if (GameController.controller.getLangSelVr() == 2)
                {
                    AutoIncrementTextScript.text = "Охранник придет " + minute + ":" + SecondsPresent + " секунд";
                }
                if (GameController.controller.getLangSelVr() == 3)
                {
                    AutoIncrementTextScript.text = "Segurança entrarei " + minute + ":" + SecondsPresent + " segundos";
                }
                if (GameController.controller.getLangSelVr() == 4)
                {
                    AutoIncrementTextScript.text = "Agent de sécurité viendra " + minute + ":" + SecondsPresent + " secondes";
                }
                if (GameController.controller.getLangSelVr() == 5)
                {
                    AutoIncrementTextScript.text = "Sicherheitsbeamte kommen in " + minute + ":" + SecondsPresent + " Sekunden";
                }
                if (GameController.controller.getLangSelVr() == 6)
                {
                    AutoIncrementTextScript.text = "Servizio di sicurezza verrà in" + minute + ":" + SecondsPresent + " secondi";
                }
                if (GameController.controller.getLangSelVr() == 7)
                {
                    AutoIncrementTextScript.text = " Servicio de seguridad vendrá en " + minute + ":" + SecondsPresent + " segundos";
                }
                AutoIncrementCount--;
                LeanTween.alpha(AutoIncrementText, 1.0f, 1.0f).setOnComplete(AutoIncrementBegin);
            }
            else
            {                
                // Caught: views are hidden and the guard scenes shown. The replay text fades out
                // after 0.5 s, the counter is hidden and screenResolver removes the colliders
                // under this object before the red flash starts.
                CaughtAnimation.SetActive(true);
                GameController.controller.showHideAtCaughtAnim(true);
                GC.HideAll();
                CaughtSecurityGuard.SetActive(true);
                GC.showParent();
                SecurityGuardCaught.SetActive(true);
                LeanTween.textAlpha(ReplayLevelText.GetComponent<RectTransform>(),0.0f, 0.01f).setDelay(0.5f);                
                AutoIncrementCounter.SetActive(false);
                EscapeGame.screenResolver.RemoveAllCollider(gameObject.transform);
                caughtAnimationBegin();
            }
        }
        else
        {
            // With AutoIncrementPlay off, the counter is hidden and no further tick is scheduled,
            // which ends the chain.
            AutoIncrementCounter.SetActive(false);
        }
    }
    /// <summary>
    /// Flashes the red background in 0.5 s steps, each tween's completion calling this method
    /// again. Steps 0..4 go to alpha 1, 0, 1, 0, 1, so the flash ends red. On the sixth call it
    /// shows the caught text and replay prompt from LanguageColumn 46 and 47, gives the replay
    /// button a BoxCollider2D and slides the button and text into place.
    /// </summary>
    private void caughtAnimationBegin()
    {
        // CaughtGO stays hidden through every flash step and appears only on the final call.
        CaughtGO.SetActive(false);
        if (caughtAnimationCount < 5)
        {
            if (caughtAnimationCount % 2 == 0)
            {
                LeanTween.alpha(RedBg, 1.0f, 0.5f).setOnComplete(caughtAnimationBegin);
            }
            else
            {
                LeanTween.alpha(RedBg, 0, 0.5f).setOnComplete(caughtAnimationBegin);
            }
            caughtAnimationCount++;
        }
        else
        {
            CaughtGO.SetActive(true);
            CaughtGO.transform.Search("Text").gameObject.GetComponent<Text>().text = GameController.controller.LanguageColumn[46] + " !";
            ReplayLevelText.GetComponent<Text>().text = GameController.controller.LanguageColumn[47];
            LeanTween.textAlpha(ReplayLevelText.GetComponent<RectTransform>(), 1.0f, 0.5f).setDelay(0.5f);
            ReplayBtn.AddComponent<BoxCollider2D>();
            LeanTween.moveLocalY(ReplayBtn, EscapeGame.screenResolver.resolverY(-0.86f), 0.5f);
            LeanTween.moveLocalY(ReplayLevelText, EscapeGame.screenResolver.resolverY(-55f), 0.5f).setDelay(0.5f);

        }
    }
    #endregion
}
