/*
 * Pulls a large trolley across the scene with a rope over a fixed number of clicks, then opens a
 * door. Start turns the start and end positions and the rope scales into equal per-click steps.
 * ObjectClick attaches the rope when the rope item is selected. From then on, each click on the
 * trolley moves the trolley and knot left and shortens the rope by one step. After seven steps,
 * the next click shows DoorOpen and asks GameClass to hide everything and show the parent view.
 */
using UnityEngine;
using PathologicalGames;
using EscapeGame;

public class Scene13_TrolleyFall : MonoBehaviour
{
    GameObject RopeStraight;
    GameObject SmallTrolley;
    GameObject TrolleyRopeKnot;
    GameObject TrolleyFallCupboardHandle1;
    GameObject TrolleyBig1;
    GameObject TrolleyFallCupboardHandle2;
    GameObject TrolleyFallCupboardHandle3;

    /// <summary>
    /// Screen-adjusted x position where the trolley ends.
    /// </summary>
    float finalX;



    float currentX;

    float totalDiff;

    float currentScaleX;
    float finalScaleX;
    float initScaleX;
    float totalDiffScaleX;

    float TrolleyRopeKnotX;
    float diffKnotx;

    InventaryClass IC;
    GameClass GC;


    public GameObject DoorOpen;
    /// <summary>
    /// Latches once the rope is attached, so later clicks move the trolley without the rope item
    /// being selected.
    /// </summary>
    bool ropeKnot = false;

    int startCount = 0;

    // Use this for initialization
    void Start()
    {


        finalX = 0.45f;
        TrolleyRopeKnotX = 2.09f;

        finalX = screenResolver.resolverX(finalX);
        TrolleyRopeKnotX = screenResolver.resolverX(TrolleyRopeKnotX);

        IC = Camera.main.GetComponent<InventaryClass>();
        GC = Camera.main.GetComponent<GameClass>();



        currentX = 2.48f;
        currentX = screenResolver.resolverX(currentX);

        // Per-click move; in unadjusted units it is (2.48 - 0.45) / 7 = 0.29.
        totalDiff = (currentX - finalX) / 7;

        diffKnotx = TrolleyRopeKnotX / 7;

        // The rope's x scale shrinks from 2.5 to 1, which in unadjusted units is (2.5 - 1) / 7,
        // about 0.21 per step.
        finalScaleX = 1f;
        initScaleX = 2.5f;

        finalScaleX = screenResolver.resolverX(finalScaleX);
        initScaleX = screenResolver.resolverX(initScaleX);

        // Seven equal steps, as for the trolley, so the rope ends at the final scale.
        totalDiffScaleX = (initScaleX - finalScaleX) / 7;

        RopeStraight = transform.Search("RopeStraight").gameObject;
        SmallTrolley = transform.Search("SmallTrolley").gameObject;
        TrolleyRopeKnot = transform.Search("TrolleyRopeKnot").gameObject;
        TrolleyBig1 = transform.Search("TrolleyBig1").gameObject;
        TrolleyFallCupboardHandle1 = transform.Search("TrolleyFallCupboardHandle1").gameObject;
        TrolleyFallCupboardHandle2 = transform.Search("TrolleyFallCupboardHandle2").gameObject;
        TrolleyFallCupboardHandle3 = transform.Search("TrolleyFallCupboardHandle3").gameObject;
    }

    public void ObjectClick(string name)
    {
        switch (name)
        {
            case "TrolleyCollider":

                if (IC.SelectedInventary == "13InventoryRope")
                {
                    RopeStraight.SetActive(true);
                    TrolleyRopeKnot.SetActive(true);
                    ropeKnot = true;
                }

                // The click that attaches the rope also takes the first step, so seven clicks
                // bring the trolley to the end and the eighth opens the door.
                if(ropeKnot)
                {
                    if(startCount < 7)
                    {
                        TrolleyBig1.transform.position = new Vector2(TrolleyBig1.transform.position.x - totalDiff, TrolleyBig1.transform.position.y);
                        TrolleyRopeKnot.transform.position = new Vector2(TrolleyRopeKnot.transform.position.x - totalDiff, TrolleyRopeKnot.transform.position.y);
                        RopeStraight.transform.localScale = new Vector2(RopeStraight.transform.localScale.x - totalDiffScaleX, RopeStraight.transform.localScale.y);
                        startCount += 1;
                    }
                    else
                    {
                        // Runs on every further click as well, since startCount stays at 7.
                        DoorOpen.SetActive(true);

                        GC.HideAll();
                        GC.showParent();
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
