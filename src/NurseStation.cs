/*
 * Runs the nurse conversation puzzle. Clicks routed to ObjectClick step a counter through two
 * dialogue lines and then reveal the tray. NurseText, called by S8TrayDrop once the thermometer
 * lands, moves on to a third line. A final click fades out both characters, brings NurseWalk in
 * and slides it away, after which enableCollider turns the scene's colliders back on. OnEnable
 * rebuilds the visible state from DragDone and TrayVisible whenever the object is shown again.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;

public class NurseStation : MonoBehaviour {

    public GameObject NurseWalk,Tray;
    public GameObject[] ColliderArray;
    public GameObject ManActive, ManAlpha, NurseAlpha, NurseActive;
    public GameObject ConversationText,ConversationCanvas;
    /// <summary>
    /// Holds the three dialogue lines, filled in Start from entries 26 to 28 of the controller's
    /// language column.
    /// </summary>
    string[] ConversationString=new string[3];
    Text ConversationTextScript;
    public bool DragDone;
    /// <summary>
    /// Conversation step: 0 first line, 1 second line, 2 tray shown and waiting, 3 after NurseText,
    /// 4 finished.
    /// </summary>
    int count;
    bool TrayVisible;
    InventaryClass IC;

    // Use this for initialization
    void Start () {

        ConversationString[0] = GameController.controller.LanguageColumn[26];
        ConversationString[1] = GameController.controller.LanguageColumn[27];
        ConversationString[2] = GameController.controller.LanguageColumn[28];

        IC = Camera.main.GetComponent<InventaryClass>();

        ManActive = transform.Search("ManActive").gameObject;
        ConversationCanvas = transform.Search("ConversationCanvas").gameObject;
        ManAlpha = transform.Search("ManAlpha").gameObject;
        NurseAlpha = transform.Search("NurseAlpha").gameObject;
        NurseActive = transform.Search("NurseActive").gameObject;
        ConversationText = transform.Search("ConversationText").gameObject;
        ConversationTextScript = ConversationText.GetComponent<Text>();

        ConversationTextScript.text = ConversationString[0];

        ManActive.SetActive(false);
        // Hiding the tray and tweening it to zero alpha means the fade in step 1 of ObjectClick
        // starts from transparent.
        Tray.SetActive(false);
        LeanTween.alpha(Tray, 0f, 0.1f);
    }

    void OnEnable()
    {

        // Before the tray task is done, the scene colliders stay off and the tray comes back only
        // if it was already revealed. After it, the nurse and tray stay hidden and the colliders
        // come back.
        if (!DragDone)
        {
            if (TrayVisible)
            {
                Tray.SetActive(true);
            }
            NurseWalk.SetActive(false);

            for (int i = 0; i < ColliderArray.Length; i++)
            {
                ColliderArray[i].SetActive(false);
            }
        }
        else {
            NurseWalk.SetActive(false);
            Tray.SetActive(false);
            for (int i = 0; i < ColliderArray.Length; i++)
            {
                ColliderArray[i].SetActive(true);
            }
        }
    }

    public void ObjectClick(string name)
    {

        // Clicks in step 2 or step 4 match no branch and do nothing.
        if (count == 0)
        {
            ConversationTextScript.text = ConversationString[1];
            count = 1;
            ManActive.SetActive(true);
            NurseActive.SetActive(false);
        }
        else if (count == 1)
        {
            ConversationCanvas.SetActive(false);
            TrayVisible = true;
            Tray.SetActive(true);
            LeanTween.alpha(Tray, 1f, 0.1f);
            count = 2;
        }
        else if (count == 3)
        {
            ConversationCanvas.SetActive(false);
            Tray.SetActive(false);
            count = 4;

            //Removing Objects
            LeanTween.alpha(NurseWalk, 0f, 0.5f);

            LeanTween.alpha(NurseAlpha, 0f, 1.5f);
            LeanTween.alpha(ManAlpha, 0f, 1.5f);

            LeanTween.alpha(NurseActive, 0f, 1.5f);
            // Only the last fade carries the callback, so alphaAnimation runs when the 1.5 second
            // fades end.
            LeanTween.alpha(ManActive, 0f, 1.5f).setOnComplete(alphaAnimation);

                }
    }

    public void NurseText()
    {
        count = 3;
        ConversationTextScript.text = ConversationString[2];
        ConversationCanvas.SetActive(true);
        ManActive.SetActive(false);
        NurseActive.SetActive(true);
        DragDone = true;
    }

    void alphaAnimation()
    {

        NurseWalk.SetActive(true);
        LeanTween.alpha(NurseWalk, 1f, 1.5f);

        IC.GetCurrentGameObj();

        // Waits 2 seconds, then slides NurseWalk to local x -7 over 3 seconds before
        // enableCollider runs.
        LeanTween.moveLocalX(NurseWalk, -7f, 3f).setDelay(2f).setOnComplete(enableCollider);

    }

    public void enableCollider()
    {
        IC.EnableGameCollider();

        NurseWalk.SetActive(false);
        Tray.SetActive(false);
        for (int i = 0; i < ColliderArray.Length; i++)
        {
            ColliderArray[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
