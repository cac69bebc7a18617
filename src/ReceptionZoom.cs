/*
 * Runs the reception scene. The books, the pen stand and the sleeping man can only be dragged
 * rightward, each up to a fixed limit, and pushing the man all the way enables the top view's
 * collider. Hitted, called from ManCollided's raycast, starts the caught sequence. It swaps the
 * sleeping man for the awake one, sets the localized texts and flashes the red background through
 * a self-chaining tween, then reveals the caught panel and the replay button.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;

public class ReceptionZoom : MonoBehaviour {

    GameObject RMoveObjectBooks;

    GameObject RMoveObjectPenStand;

    GameObject RManWokeUp;

    GameObject RManSleeping;

    GameObject RDrawerOpen;

    GameObject RPharmacyRepationTopView;



    GameObject CaughtAnimation;

    GameObject RedBg;

    GameObject CaughtGO;

    GameObject ReplayLevelText;
    GameObject ReplayBtn;
    /// <summary>
    /// Right-hand drag limits in world x, resolved once in Start.
    /// </summary>
    float maxBookPos;

    float maxPenStand;

    float maxCharPos;

    /// <summary>
    /// Counts the flash tweens started so far. It is never reset, so a later call to
    /// caughtAnimationBegin goes straight to the final reveal.
    /// </summary>
    int caughtAnimationCount = 0;

    // Use this for initialization
    void Start()
    {
        RMoveObjectBooks = transform.Search("RMoveObjectBooks").gameObject;

        RPharmacyRepationTopView = transform.Search("RPharmacyRepationTopView").gameObject;

        RMoveObjectPenStand = transform.Search("RMoveObjectPenStand").gameObject;

        RManWokeUp = transform.Search("RManWokeUp").gameObject;

        RManSleeping = transform.Search("RManSleeping").gameObject;

        RDrawerOpen = transform.Search("RDrawerOpen").gameObject;

        RManWokeUp.SetActive(false);

        maxBookPos = screenResolver.resolverX(2.5f);

        maxPenStand = screenResolver.resolverX(1.8f);

        maxCharPos = screenResolver.resolverX(0.6f);

        RDrawerOpen.SetActive(false);

        ReplayBtn = transform.Search("ReplayBtn").gameObject;

        // The top view's collider starts disabled and is enabled in ObjectDrag once the man
        // reaches maxCharPos.
        RPharmacyRepationTopView.GetComponent<BoxCollider2D>().enabled = false;

        CaughtAnimation = transform.Search("CaughtAnimation").gameObject;

        RedBg = transform.Search("RedBg").gameObject;

        ReplayLevelText = transform.Search("ReplayLevelText").gameObject;

        CaughtGO = transform.Search("CaughtGO").gameObject;

        CaughtAnimation.SetActive(false);

    }

    public void ObjectClick(string name)
    {

        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        switch (name)
        {
            default: break;
        }
    }

    public void ObjectDrag(string name)
    {

        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        switch (name)
        {
            case "RMoveObjectBooks":
                // The lower clamp bound is the object's current x, so it can only move right. At x
                // 1.0, a pointer at 0.5 leaves it at 1.0, and a pointer at 3.0 moves it to
                // maxBookPos.
                mousePos.x = Mathf.Clamp(mousePos.x, RMoveObjectBooks.transform.position.x, maxBookPos);

                RMoveObjectBooks.transform.position = new Vector2(mousePos.x, RMoveObjectBooks.transform.position.y);

                break;

            case "RMoveObjectPenStand":
                mousePos.x = Mathf.Clamp(mousePos.x, RMoveObjectPenStand.transform.position.x, maxPenStand);

                RMoveObjectPenStand.transform.position = new Vector2(mousePos.x, RMoveObjectPenStand.transform.position.y);

                break;
            case "RManSleeping":
                mousePos.x = Mathf.Clamp(mousePos.x, RManSleeping.transform.position.x, maxCharPos);

                RManSleeping.transform.position = new Vector2(mousePos.x, RManSleeping.transform.position.y);

                // Clamp returns exactly maxCharPos once the pointer reaches it, so this equality
                // holds at the limit.
                if (mousePos.x == maxCharPos)
                {
                    RPharmacyRepationTopView.GetComponent<BoxCollider2D>().enabled = true;
                }
                break;

            default: break;
        }


    }

    public void Hitted()
    {
        var allGameObject = GameObject.Find("AllGameObject");
  
        screenResolver.RemoveAllCollider(allGameObject.transform);

        CaughtAnimation.SetActive(true);

        RManWokeUp.SetActive(true);

        RManSleeping.SetActive(false);

        // Copies the position after the swap, so the awake man appears where the sleeping one was
        // dragged to.
        RManWokeUp.transform.position = RManSleeping.transform.position;

        GameController.controller.showHideAtCaughtAnim(true);

        // The texts come from entries 46 and 47 of the controller's LanguageColumn; the caught
        // panel stays hidden until the flashing ends.
        CaughtGO.transform.Search("Text").gameObject.GetComponent<Text>().text= GameController.controller.LanguageColumn[46] +" !";

        ReplayLevelText.GetComponent<Text>().text= GameController.controller.LanguageColumn[47];


        CaughtGO.SetActive(false);

        caughtAnimationBegin();

    }

    void caughtAnimationBegin(){

        if(caughtAnimationCount < 5){

            // Each tween's completion calls this method again. Counts 0, 2 and 4 fade RedBg in and
            // 1 and 3 fade it out, so it flashes three times and ends fully opaque.
            if(caughtAnimationCount % 2 == 0){
                LeanTween.alpha(RedBg,1f,0.5f).setOnComplete(caughtAnimationBegin);
            }else{
                LeanTween.alpha(RedBg,0f,0.5f).setOnComplete(caughtAnimationBegin);
            }
            caughtAnimationCount ++;

        }else{

            CaughtGO.SetActive(true);

            //リプレイボタン -0.86
            LeanTween.textAlpha(ReplayLevelText.GetComponent<RectTransform>(),1f,0.5f).setDelay(0.5f);
            LeanTween.moveLocalY(ReplayBtn,screenResolver.resolverY(-0.86f),0.5f);
            // The replay button only gets its BoxCollider2D at this final step.
            ReplayBtn.AddComponent<BoxCollider2D>();
            LeanTween.moveLocalY(ReplayLevelText,screenResolver.resolverY(-55f),0.5f).setDelay(0.5f);


        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
