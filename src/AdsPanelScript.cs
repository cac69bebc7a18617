/*
 * Skins and runs an ads panel that survives scene loads. On Start it looks up its buttons and icon
 * strip through the scene controller, gives each one the sprite of the same name from the "Ad"
 * asset set, and then hides itself. While the panel is active, Update polls the mouse. A press on
 * the icon strip records where it started and which icon it hit. The release then either slides
 * the strip one page left or right, or opens a store link for the remembered icon. showAdsMove
 * slides the strip in from the left, and the continue and quit buttons hide the panel or quit the
 * application.
 */
using UnityEngine;

public class AdsPanelScript : MonoBehaviour
{

    private SceneController sceneController;
    private SpriteResolver spriteResolver;

    private GameObject quitBtn;
    private GameObject continueBtn;
    private GameObject adsIcons;

    private int levelVr;
    /// <summary>
    /// adsIconArr, adsIconNameArr and ourAdLinkArr share indices, so entry i of each refers to the
    /// same ad; adsIconrectArr only supplies the 13-step bound of the hit-test loop.
    /// </summary>
    private GameObject[] adsIconArr = new GameObject[13];
    /// <summary>
    /// Page offset of the icon strip, kept between -3 and 0; the strip is tweened to this value
    /// times convertWidth(8.9f).
    /// </summary>
    private int adSetindx = 0;
    private string[] adsIconNameArr = { "MysteryRooms", "GrandOakEscape", "GymEscape1", "HauntedHouse", "HospitalEscape2Big", "garage", "Bank", "Library", "FireHouse", "Christmas", "DarkCave", "ToyStore", "Hospital" };
    private string[] ourAdLinkArr = { "EscapeGameMysteryRoomsEscape", "EscapeGameHouseonTreeAdventureFree", "EscapeGameGymEscape", "EscapeGameHauntedMansionEscape", "EscapeGameHospitalEscapeAdventure", "EscapeGameGarageEscape", "EscapeGameBankEscape", "EscapeGameLibraryEscape", "EscapeGameFireHouseEscapeFree", "EscapeGameChristmasSantaEscape", "EscapeGameDarkCaveEscape", "ToyEscape", "HospitalEscape" };
    private Rect[] adsIconrectArr = new Rect[13];
    private float pressX;
    /// <summary>
    /// Index of the icon under the last press on the strip, or -1 when the press fell between
    /// icons.
    /// </summary>
    private int ourAdClickedindx = 0;
    private Sprite[] adSprites;


	// Use this for initialization
    void Awake()
    {
        // Keeps the panel alive across scene loads so it can be shown again later.
        DontDestroyOnLoad(this);
    }

	void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = GameController.controller.getSpriteResolver();
        quitBtn = sceneController.getGameObject("QuitBtn");
        continueBtn = sceneController.getGameObject("ContinueBtn");
        adsIcons = sceneController.getGameObject("AdsIcons");


        adSprites = spriteResolver.loadAssets("Ad");

        // Each icon gets the sprite whose name equals its object name; with no match its renderer
        // is left with no sprite, and with duplicate names the last match wins.
        for (int i = 0; i < adsIconArr.Length; i++)
        {
            adsIconArr[i] = sceneController.getGameObject(adsIconNameArr[i]);
           SpriteRenderer sr = adsIconArr[i].GetComponent<SpriteRenderer>();
           if (sr != null)
           {
               sr.sprite = null;
               for (int j = 0; j < adSprites.Length; j++)
               {
                   if (adsIconArr[i].name == adSprites[j].name)
                   {
                       sr.sprite = adSprites[j];
                   }
               }
           }
        }

        // Buttons and panel parts are skinned by exact sprite name; a part with no matching sprite
        // keeps whatever sprite it had.
        for (int i = 0; i < adSprites.Length; i++)
        {
            if (adSprites[i].name == "QuitBtn")
            {
                quitBtn.GetComponent<SpriteRenderer>().sprite = adSprites[i];
            }
            if (adSprites[i].name == "ContinueBtn")
            {
                continueBtn.GetComponent<SpriteRenderer>().sprite = adSprites[i];
            }
            if (adSprites[i].name == "GamesPanel")
            {
                sceneController.getGameObject("GamesPanel").GetComponent<SpriteRenderer>().sprite = adSprites[i];
            }
            if (adSprites[i].name == "LeftPart")
            {
                sceneController.getGameObject("LeftPart").GetComponent<SpriteRenderer>().sprite = adSprites[i];
            }
            if (adSprites[i].name == "RightPart")
            {
                sceneController.getGameObject("RightPart").GetComponent<SpriteRenderer>().sprite = adSprites[i];
            }
            if (adSprites[i].name == "HouseOnTreeIcon")
            {
            }
        }

        // The panel hides itself only after every lookup and sprite assignment above has run, and
        // it stays inactive until something enables it.
        this.gameObject.SetActive(false);
	}
    public void showAdsMove()
    {
        // Puts the strip at world x convertWidth(-9.6f), keeping its y, then tweens it to x
        // convertWidth(0) over two seconds; adSetindx is not changed.
        adsIcons.transform.position = new Vector2(spriteResolver.convertWidth(-9.6f), adsIcons.transform.position.y);
        LeanTween.moveX(adsIcons, spriteResolver.convertWidth(0.0f), 2.0f);
    }


	// Update is called once per frame
	void Update () {
       
        // Press and release are hit-tested separately, so a swipe or tap registers only when both
        // happen over the strip object.
        if (Input.GetMouseButtonDown(0))
        {
            GameObject touchObj = getTouchObject(Input.mousePosition);
            if (touchObj == adsIcons)
            {
                // Remembers the press x, in the world as the icons are laid out, and the icon under
                // it so the release can tell a swipe from a tap.
                pressX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;

                ourAdClickedindx = getClickIndex(Input.mousePosition);
            }
            if (touchObj == continueBtn)
            {
                this.gameObject.SetActive(false);
            }
            if (touchObj == quitBtn)
            {
                Application.Quit();
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            GameObject touchObj = getTouchObject(Input.mousePosition);
            if (touchObj == adsIcons)
            {
                // A release counts as a swipe if it moved more than convertWidth(6.0f) world units
                // horizontally; otherwise it counts as a tap on the remembered icon.
                float releaseX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
                if (Mathf.Abs(pressX - releaseX) > spriteResolver.convertWidth(6.0f))
                {
                    if (pressX > releaseX)
                    {
                        // Release left of the press pages one step left: from 0, adSetindx becomes
                        // -1 and the strip tweens to -convertWidth(8.9f); at -3 the index stays
                        // put and the tween targets the same x again.
                        if (adSetindx > -3)
                        {
                            adSetindx--;
                        }
                        LeanTween.moveX(adsIcons, adSetindx * spriteResolver.convertWidth(8.9f), 2.0f);
                    }
                    else
                    {
                        // Release right of the press pages back toward 0 and never past it.
                        if (adSetindx < 0)
                        {
                            adSetindx++;
                        }
                        LeanTween.moveX(adsIcons, adSetindx * spriteResolver.convertWidth(8.9f), 2.0f);
                    }
                }
                else
                {
                    print("ourAdClickedindx: " + ourAdClickedindx);
                    // getClickIndex returns -1 when the press hit no icon, and then no link is
                    // opened.
                    if (ourAdClickedindx > -1)
                    {
                        // The store URL is built from the link name at the remembered icon's
                        // index.
                        Application.OpenURL("market://details?id=com.galsavel." + ourAdLinkArr[ourAdClickedindx ] + "&hl=en");
                    }
                }
            }
        }
	}

    /// <summary>
    /// Turns the screen point into a world-space rect that starts at the tap point and is
    /// convertWidth(0.2f) wide and convertHeight(0.2f) tall. Each icon's box runs from 0.48 left to
    /// 0.48 right of the icon's position and from 0.6 below to 0.62 above it, in converted units.
    /// The method returns the index of the first icon whose box overlaps the tap rect, or -1.
    /// </summary>
    int getClickIndex(Vector2 pos)
    {
        Vector3 tapPos = Camera.main.ScreenToWorldPoint(pos);
        Vector2 worldPos = new Vector2(tapPos.x, tapPos.y);
        Rect touchRect = new Rect(worldPos.x, worldPos.y, spriteResolver.convertWidth(0.2f), spriteResolver.convertHeight(0.2f));
        for (int i = 0; i < adsIconrectArr.Length; i++)
        {
            Rect tapArea = new Rect(adsIconArr[i].transform.position.x - spriteResolver.convertWidth(0.48f), adsIconArr[i].transform.position.y - spriteResolver.convertHeight(0.6f), spriteResolver.convertWidth(0.96f), spriteResolver.convertHeight(1.22f));
            if (tapArea.Overlaps(touchRect))
            {
                return i;
            }
            
        }

        return -1;
        
    }
    
    /// <summary>
    /// A raycast with zero direction reports the collider that contains the world point itself;
    /// with none there, the method returns null.
    /// </summary>
    GameObject getTouchObject(Vector2 pos)
    {
        Vector3 tapPos = Camera.main.ScreenToWorldPoint(pos);
        Vector2 worldPos = new Vector2(tapPos.x, tapPos.y);
        RaycastHit2D hitInfo = Physics2D.Raycast(worldPos, Vector2.zero);
        // if it hits something...
        if (hitInfo)
        {
           return hitInfo.transform.gameObject;
        }
        return null;
    }

}
