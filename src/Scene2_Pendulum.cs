/*
 * Drives a four-ball pendulum puzzle: the player drags ball 1 sideways and releases it. A chain of
 * LeanTween completion callbacks then swings the other balls in a pattern chosen by the current
 * PendulumCode entry. The pendulumAnim flag is shared by drag and release to block input while a
 * swing runs, and swingCount selects the code entry. Update redraws each ball's string every
 * frame.
 */
using System.Collections.Generic;
using EscapeGame;
using UnityEngine;

public class Scene2_Pendulum : MonoBehaviour
{
    /// <summary>
    /// Ball 1 is the only one the player moves; balls 2 to 4 move only through the tween callbacks.
    /// </summary>
    GameObject PendulumBall1, PendulumBall2, PendulumBall3, PendulumBall4;//GameObject
    Transform PendulumClick1, PendulumClick2, PendulumClick3, PendulumClick4;
    LineRenderer PendulumClick1LR,PendulumClick2LR,PendulumClick3LR,PendulumClick4LR;
    /// <summary>
    /// Both are world x values: restX is ball 1's starting x and the lower drag bound, and
    /// pullLimitX is the upper bound.
    /// </summary>
    float pullLimitX, restX;

    /// <summary>
    /// Set true on release and cleared only in allgetBack; while true, drags and releases are
    /// ignored.
    /// </summary>
    bool pendulumAnim = false;//Check game ball animation

    int swingCount = 0;
    SoundClass SC;
    // Use this for initialization
    void Start()
    {
        SC = Camera.main.GetComponent<SoundClass>();
        //Getting gamobject and search in sub child by name
        PendulumBall1 = Extensions.Search(transform, "PendulumBall1").gameObject;
        PendulumBall2 = Extensions.Search(transform, "PendulumBall2").gameObject;
        PendulumBall3 = Extensions.Search(transform, "PendulumBall3").gameObject;
        PendulumBall4 = Extensions.Search(transform, "PendulumBall4").gameObject;

        PendulumClick1 = Extensions.Search(transform, "PendulumClick1");
        PendulumClick2 = Extensions.Search(transform, "PendulumClick2");
        PendulumClick3 = Extensions.Search(transform, "PendulumClick3");
        PendulumClick4 = Extensions.Search(transform, "PendulumClick4");

        PendulumClick1LR = PendulumClick1.gameObject.GetComponent<LineRenderer>();
        PendulumClick2LR = PendulumClick2.gameObject.GetComponent<LineRenderer>();
        PendulumClick3LR = PendulumClick3.gameObject.GetComponent<LineRenderer>();
        PendulumClick4LR = PendulumClick4.gameObject.GetComponent<LineRenderer>();

        //pull-limit and rest x
        pullLimitX = EscapeGame.screenResolver.resolverX(1.62f);
        // Read before any drag has moved ball 1, so it records the ball's untouched position.
        restX = PendulumBall1.transform.position.x;

        // The camera's list supplies one entry per swing, in swing order; the empty list from the
        // field initializer is discarded here.
        PendulumCode = Camera.main.GetComponent<Scene2Camera>().PendulumNo;
        Debug.Log("pendulumDrag" + PendulumCode);
    }
    private List<string> PendulumCode = new List<string>();//Final Code
    //On click
    public void ObjectClick(string name)
    {
        switch (name)
        {
            case "PendulumBall1":
              
                break;
           

        }
    }
    //CheckPendulum
    void OnEnable()
    {
        
            // Re-enabling clears the counter and the lock, so a pendulum left locked after its
            // last swing starts again from the first code entry.
            swingCount = 0;
        
        pendulumAnim = false;
    }

    /// <summary>
    /// Setting the flag before tweening stops a second release from starting an overlapping chain.
    /// Ball 1 swings to local x resolverX(0.45) in 0.5 s, and ball1Complete continues the chain.
    /// </summary>
    public void ObjectRelease()
    {
        //Check pendulim drag coordinate
        
            if (pendulumAnim != true)
            {
                pendulumAnim = true;
                LeanTween.moveLocalX(PendulumBall1, screenResolver.resolverX(0.45f), 0.5f)
                    .setEase(LeanTweenType.easeOutSine)
                    .setOnComplete(ball1Complete);
            }
        
    }

    /// <summary>
    /// Ball 1 heads back in 0.2 s while the reaction is chosen. With "3", balls 4, 3 and 2 move
    /// together. With "2", ball 2 moves, then code2Complete moves balls 3 and 4. Any other value
    /// moves ball 2, then ball 3, then ball 4 in turn.
    /// </summary>
    void ball1Complete()
    {
        SC.playSound(PendulumBall1);
        LeanTween.moveLocalX(
            PendulumBall1,
            screenResolver.resolverX(restX),
            0.2f).
            setEase(LeanTweenType.easeOutSine);
        
        //Move balls by code
        if (PendulumCode[swingCount] == "3")
        {
            // Only ball 2's tween carries the callback; all three last 0.5 s, so they finish
            // together.
            LeanTween.moveLocalX(PendulumBall4, screenResolver.resolverX(-2.88F), 0.5f)
            .setEase(LeanTweenType.easeOutSine);

            LeanTween.moveLocalX(PendulumBall3, screenResolver.resolverX(-2.2F), 0.5f)
            .setEase(LeanTweenType.easeOutSine);

            LeanTween.moveLocalX(PendulumBall2, screenResolver.resolverX(-1.54F), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(allgetBack);
        }
        else if (PendulumCode[swingCount] == "2")
        {
            LeanTween.moveLocalX(
            PendulumBall2, screenResolver.resolverX(-0.47f), 0.5f).
            setEase(LeanTweenType.easeOutSine).setOnComplete(code2Complete);
        }
        else
        {

            LeanTween.moveLocalX(
               PendulumBall2, screenResolver.resolverX(-0.47f), 0.5f).
               setEase(LeanTweenType.easeOutSine).setOnComplete(code1Complete);
        }
    }
    /// <summary>
    /// Second step of the sequential path: ball 2 returns while ball 3 swings out, and its arrival
    /// triggers code1Move.
    /// </summary>
    void code1Complete()
    {
        SC.playSound(PendulumBall3);
        LeanTween.moveLocalX(
            PendulumBall2, screenResolver.resolverX(-0.17F), 0.5f).
            setEase(LeanTweenType.easeOutSine);
             LeanTween.moveLocalX(
            PendulumBall3, screenResolver.resolverX(-1.39F), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(code1Move);
    }
    /// <summary>
    /// Ball 3 returns as ball 4 swings out, and ball 4's arrival ends the swing.
    /// </summary>
    void code1Move()
    {
        LeanTween.moveLocalX(
            PendulumBall3, screenResolver.resolverX(-1.1F), 0.5f)
            .setEase(LeanTweenType.easeOutSine);

        LeanTween.moveLocalX(
            PendulumBall4, screenResolver.resolverX(-2.88F), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(allgetBack);
    }
    /// <summary>
    /// Ball 2 returns while balls 4 and 3 swing out together, and ball 3's arrival ends the swing.
    /// </summary>
    void code2Complete()
    {
        SC.playSound(PendulumBall2);
        LeanTween.moveLocalX(
            PendulumBall2, screenResolver.resolverX(-0.17F), 0.5f).
            setEase(LeanTweenType.easeOutSine);
        LeanTween.moveLocalX(
            PendulumBall4, screenResolver.resolverX(-2.88F), 0.5f)
            .setEase(LeanTweenType.easeOutSine);
        LeanTween.moveLocalX(
            PendulumBall3, screenResolver.resolverX(-2.2F), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(allgetBack);
    }
    void allgetBack()
    {
        
        // The lock is released only for the first swings; after swingCount reaches 2 the
        // pendulum stays locked until OnEnable resets it. PendulumCode is indexed by swingCount,
        // so it needs as many entries as there are swings.
        if (swingCount < 2)
        {
            pendulumAnim = false;
        }

        // Trace: swings started at swingCount 0 and 1 unlock input and leave it at 1 and 2. The
        // swing started at 2 leaves it at 3 with input still locked, so three swings are possible
        // per enable.
        swingCount++;
        LeanTween.moveLocalX(
            PendulumBall2, screenResolver.resolverX(-0.17F), 0.5f).
            setEase(LeanTweenType.easeOutSine);

        LeanTween.moveLocalX(
            PendulumBall3, screenResolver.resolverX(-1.1f), 0.5f)
            .setEase(LeanTweenType.easeOutSine);

        LeanTween.moveLocalX(
            PendulumBall4, screenResolver.resolverX(-2F), 0.5f)
            .setEase(LeanTweenType.easeOutSine);
        
    }

    public void ObjectDrag(string name)
    {
        switch (name)
        {
            
            case "PendulumBall1":
                //Drag pendulum
            if (pendulumAnim != true)
            {
              
                    Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // The ball can only be pulled between its rest x and pullLimitX.
                    pos.x = Mathf.Clamp(pos.x, restX,
                        pullLimitX);
                    PendulumBall1.transform.position = new Vector2(pos.x, PendulumBall1.transform.position.y);
            
            }
                break;
        }

       
    }
    /// <summary>
    /// Rebuilt each frame so the strings follow the balls during drags and tweens; vertex 0 is the
    /// anchor and vertex 1 the ball.
    /// </summary>
    void Update()
    {
        PendulumClick1LR.SetVertexCount(2);
        PendulumClick1LR.SetPosition(0, PendulumClick1.position);
        PendulumClick1LR.SetPosition(1, new Vector2(PendulumBall1.transform.position.x, PendulumBall1.transform.position.y));

        PendulumClick2LR.SetVertexCount(2);
        PendulumClick2LR.SetPosition(0, PendulumClick2.position);
        PendulumClick2LR.SetPosition(1, new Vector2(PendulumBall2.transform.position.x, PendulumBall2.transform.position.y));

        PendulumClick3LR.SetVertexCount(2);
        PendulumClick3LR.SetPosition(0, PendulumClick3.position);
        PendulumClick3LR.SetPosition(1, new Vector2(PendulumBall3.transform.position.x, PendulumBall3.transform.position.y));

        PendulumClick4LR.SetVertexCount(2);
        PendulumClick4LR.SetPosition(0, PendulumClick4.position);
        PendulumClick4LR.SetPosition(1, new Vector2(PendulumBall4.transform.position.x, PendulumBall4.transform.position.y));
    }
}
