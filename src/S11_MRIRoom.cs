/*
 * Plays a scripted hospital sequence of LeanTween steps chained by completion callbacks, and picks
 * one of three MRI puzzles to show at start. The first conversation click moves the patient onto
 * the machine and zooms the room, then switches to the MRIInside view. The red button hides the
 * patient, brings back the wheelchair and shows the next line. The next conversation click sends a
 * nurse away with the wheelchair, then opens the small-room door in three frames while a second
 * nurse pushes the patient back. The sequence ends with the door closed and its collider enabled.
 * Views are switched through GameClass by clearing them all with HideAll and showing one by name.
 */
using UnityEngine;
using EscapeGame;
using UnityEngine.UI;
public class S11_MRIRoom : MonoBehaviour
{
    GameClass GC;
    GameObject ManOnMachine,
               MRIBed,
               NurseWithMan,
               NurseTakingManWheelchair,
               Wheelchair,
               MRIRoom,
               ConversationCanvas,
               ConversationText,
               SmallRoomDoorClose,
               SmallRoomDoorOpen1,
               SmallRoomDoorOpen2,
               SmallRoomDoorOpen3,
               ManOnWheelchair,
    NurseTakingManWheelchair1,
    puzzle1,
    puzzle2,
    puzzle3,
    SmallRoomDoorCollider;

    Text ConversationTextScript;
    /// <summary>
    /// This is 0 before the first conversation click and 1 after it. It is never reset, so every
    /// later click takes the wheelchair branch.
    /// </summary>
    int TextClickCount;
    public string puzzleNumber;
    // Use this for initialization
    void Start()
    {
        MRIRoom = transform.Search("MRIRoom").gameObject;

        MRIBed = transform.Search("MRIBed").gameObject;

        SmallRoomDoorCollider = transform.Search("SmallRoomDoorCollider").gameObject;
        SmallRoomDoorCollider.SetActive(false);

        MRIBed.SetActive(false);
        ConversationCanvas = transform.Search("ConversationCanvas").gameObject;
        ConversationText = transform.Search("ConversationText").gameObject;
        ConversationTextScript = ConversationText.GetComponent<Text>();
        Wheelchair = transform.Search("Wheelchair").gameObject;
        NurseTakingManWheelchair = transform.Search("NurseTakingManWheelchair").gameObject;
        SmallRoomDoorClose = transform.Search("SmallRoomDoorClose").gameObject;
        SmallRoomDoorOpen1 = transform.Search("SmallRoomDoorOpen1").gameObject;
        SmallRoomDoorOpen2 = transform.Search("SmallRoomDoorOpen2").gameObject;
        SmallRoomDoorOpen3 = transform.Search("SmallRoomDoorOpen3").gameObject;

        ManOnWheelchair = transform.Search("ManOnWheelchair1").gameObject;
        NurseTakingManWheelchair1 = transform.Search("NurseTakingManWheelchair1").gameObject;
        NurseTakingManWheelchair.SetActive(false);
        NurseWithMan = transform.Search("NurseWithMan").gameObject;
        ManOnMachine = transform.Search("ManOnMachine").gameObject;
        Wheelchair.SetActive(false);
        GC = Camera.main.GetComponent<GameClass>();
        // LanguageColumn entries are picked by fixed index: 39 here, 40 after the red button and
        // 48 in the MRIInside view.
        ConversationTextScript.text = GameController.controller.LanguageColumn[39];

        // Takes the first string of the returned list; the switch below shows the puzzle for "1",
        // "2" or "3" and none for any other value.
        puzzleNumber = RandomNumberClass.getRandomNumberList(1, 1, 4)[0];

        puzzle1 = transform.Search("MRIPuzzle1").gameObject;
        puzzle2 = transform.Search("MRIPuzzle2").gameObject;
        puzzle3 = transform.Search("MRIPuzzle3").gameObject;
        puzzle3.SetActive(false);
        puzzle2.SetActive(false);
        puzzle1.SetActive(false);
        SmallRoomDoorClose.SetActive(false);
        SmallRoomDoorOpen1.SetActive(false);
        SmallRoomDoorOpen2.SetActive(false);
        SmallRoomDoorOpen3.SetActive(false);
        ManOnWheelchair.SetActive(false);
        NurseTakingManWheelchair1.SetActive(false);

        switch (puzzleNumber)
        {
            case "1":
                puzzle1.SetActive(true);
                break;
            case "2":
                puzzle2.SetActive(true);
                break;
            case "3":
                puzzle3.SetActive(true);
                break;
        }
    }

    void animationComplete()
    {
        // Runs after the patient's 3-second move; the room then zooms to twice its size over 3
        // seconds.
        LeanTween.scale(MRIRoom, new Vector3(2, 2, 2), 3).setOnComplete(MRIRoomanimationComplete);
    }

    void MRIRoomanimationComplete()
    {
        // Puts the room scale back to 1 so it appears at normal size when shown again.
        MRIRoom.transform.localScale = new Vector3(1, 1, 1);
        GC.HideAll();
        transform.Search("MRIConversationText").gameObject.GetComponent<Text>().text = GameController.controller.LanguageColumn[48];

        GC.HideAndShowObject("MRIInside");
    }


    public void ObjectClick(string name)
    {


        switch (name)
        {
            case "puzzleCollider":
                GC.HideAll();
                GC.HideAndShowObject("RedButtonBg");
                break;
            case "RedButtonBgCollider":
                GC.HideAll();
                GC.HideAndShowObject("MRIRoom");
                // The patient fades out while the wheelchair is faded to transparent;
                // manOnMachineAnimationComplete then fades the wheelchair back in with the next
                // line.
                LeanTween.alpha(ManOnMachine, 0, 0.5f).setOnComplete(manOnMachineAnimationComplete);

                MRIBed.SetActive(true);
                LeanTween.alpha(Wheelchair, 0, 0.5f);
                break;
            case "PrevScene":
                GC.HideAll();
                GC.HideAndShowObject("MRIInside");

                break;
            case "SmallRoomDoorCollider":
                GC.HideAll();
                GC.HideAndShowObject("SmallRoomDoor");
                break;
            case "StripForText":
                if (TextClickCount == 0)
                {
                    LeanTween.alpha(NurseWithMan, 0, 1);
                    ConversationCanvas.SetActive(false);
                    // First click: the patient is moved and shrunk together over 3 seconds, and
                    // only the move has a callback, which starts the room zoom.
                    LeanTween.moveLocal(ManOnMachine, new Vector2(-0.89f, -0.39f), 3).setOnComplete(animationComplete);
                    LeanTween.scale(ManOnMachine, new Vector3(0.76f, 0.76f, 0.76f), 3);
                    TextClickCount = 1;
                }
                else
                {
                    // Second and later clicks fade out the wheelchair, and
                    // WheelchairAnimationComplete then swaps it for the nurse pushing it.
                    LeanTween.alpha(Wheelchair, 0, 1).setOnComplete(WheelchairAnimationComplete);
                    ConversationCanvas.SetActive(false);
                }


                break;

            default:

                break;
        }
    }

    void manOnMachineAnimationComplete()
    {
        Wheelchair.SetActive(true);
        LeanTween.alpha(Wheelchair, 1, 0.5f);

        ConversationCanvas.SetActive(true);

        ConversationTextScript.text = GameController.controller.LanguageColumn[40];
    }

    void WheelchairAnimationComplete()
    {



        Wheelchair.SetActive(false);
        NurseTakingManWheelchair.SetActive(true);
        // Slides the nurse to x = 6 over 2 seconds before the scene switches to the small room.
        LeanTween.moveLocal(NurseTakingManWheelchair, new Vector2(6, NurseTakingManWheelchair.transform.position.y), 2).setOnComplete(NurseTakingManWheelchairAnimationComplete);
    }

    void NurseTakingManWheelchairAnimationComplete()
    {
        GC.HideAll();
        GC.HideAndShowObject("SmallRoom");

        SmallRoomDoorClose.SetActive(true);

        // Fades the patient back in; its completion starts the door and second-nurse animations.
        LeanTween.alpha(ManOnMachine, 1, 0.5f).setOnComplete(SmallRoomDoorCloseAnimationComplete);
    }

    void NurseTakingManWheelchair1Complete()
    {

        // Runs after the 2-second push. The three door fades take 1.5 seconds, so the door is
        // fully open by now; it is shut by hiding the third open frame and showing the closed one.
        LeanTween.alpha(ManOnWheelchair, 0, 0.1f);
        SmallRoomDoorOpen3.SetActive(false);
        SmallRoomDoorClose.SetActive(true);
        LeanTween.alpha(NurseTakingManWheelchair1, 0, 0.5f).setOnComplete(ManOnWheelchairAnim);

    }

    void ManOnWheelchairAnim()
    {
        ManOnWheelchair.SetActive(true);
        // The door collider is enabled only here, at the end of the whole chain.
        SmallRoomDoorCollider.SetActive(true);
        LeanTween.alpha(ManOnWheelchair, 1, 0.5f);


    }

    void SmallRoomDoorCloseAnimationComplete()
    {

        SmallRoomDoorOpen1.SetActive(true);
        SmallRoomDoorClose.SetActive(false);
        NurseTakingManWheelchair1.SetActive(true);
        // Starts two chains at once: the nurse push, which takes 2 seconds, and the door frames,
        // three 0.5-second fades.
        LeanTween.moveLocal(NurseTakingManWheelchair1, new Vector2(-1.36f, NurseTakingManWheelchair1.transform.position.y), 2).setOnComplete(NurseTakingManWheelchair1Complete);
        LeanTween.alpha(SmallRoomDoorOpen1, 1, 0.5f).setOnComplete(SmallRoomDoorOpen1AnimationComplete);

    }

    void SmallRoomDoorOpen1AnimationComplete()
    {

        // Each door step swaps one frame for the next and fades it in, then chains to the
        // following step.
        SmallRoomDoorOpen2.SetActive(true);
        SmallRoomDoorOpen1.SetActive(false);

        LeanTween.alpha(SmallRoomDoorOpen2, 1, 0.5f).setOnComplete(SmallRoomDoorOpen2AnimationComplete);

    }

    void SmallRoomDoorOpen2AnimationComplete()
    {
        SmallRoomDoorOpen3.SetActive(true);
        SmallRoomDoorOpen2.SetActive(false);
        LeanTween.alpha(SmallRoomDoorOpen3, 1, 0.5f);
    }
}
