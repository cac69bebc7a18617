/*
 * Runs a 24-pin toggle puzzle inside a drawer. Clicking the zoom collider opens the pin view. Each
 * numbered pin click flips that pin's 0/1 entry in UserAnswer and its lit sprite, and after every
 * flip the whole pattern is compared with CorrectAnswer. When all 24 entries match, the zoom parts
 * are hidden and the open drawer is shown. The lit-pin sprite is fetched from GameClass in Update
 * once its sprites are ready, and a symbol object can be moved into the inventory.
 */
using UnityEngine;
using System.Collections.Generic;
using EscapeGame;

public class S11_DrawerScript : MonoBehaviour
{
    GameObject
      Drawer2Open,
      Drawer2PuzzleZoom,
      Drawer2ZoomCollider,
      Drawer2Symbol;


    List<GameObject> Drawer2PinZoom = new List<GameObject>();

    /// <summary>
    /// Both lists are indexed by pin number minus one; Start gives UserAnswer its 24 zeros, so it
    /// lines up with the 24 entries of CorrectAnswer.
    /// </summary>
    List<int>
       UserAnswer = new List<int>()
    ,
        CorrectAnswer = new List<int>() { 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 0, 1, 1, 0, 0, 1, 1, 0, 0, 1, 1, 0, 0, 1 };

    bool DoorOpen;

    InventaryClass IC;

    Sprite BlueButton;
    GameClass GC;
    bool spriteSt;

    // Use this for initialization
    void Start()
    {
        GC = Camera.main.GetComponent<GameClass>();

        Drawer2Open = transform.Search("Drawer2Open").gameObject;
        Drawer2PuzzleZoom = transform.Search("Drawer2PuzzleZoom").gameObject;


        // Pins are children named "1" to "24"; each starts unlit with a 0 entry.
        for (int i = 1; i < 25; i++)
        {
            GameObject go = transform.Search(i.ToString()).gameObject;

            go.GetComponent<SpriteRenderer>().sprite = null;

            UserAnswer.Add(0);
            Drawer2PinZoom.Add(go);
        }


        Drawer2ZoomCollider = transform.Search("Drawer2ZoomCollider").gameObject;
        Drawer2Symbol = transform.Search("Drawer2Symbol").gameObject;

        Drawer2Open.SetActive(false);
        Drawer2PuzzleZoom.SetActive(false);

        IC = Camera.main.GetComponent<InventaryClass>();
    }


    void OnEnable()
    {
        // On the first enable Start has not run yet, so the null check skips this. Later enables
        // return to the zoomed-out view until the drawer is solved, and the pin states are kept.
        if ((Drawer2ZoomCollider != null) && (!DoorOpen))
        {
            Drawer2ZoomCollider.SetActive(true); Drawer2PuzzleZoom.SetActive(false);
        }
    }
    public void ObjectClick(string name)
    {
        switch (name)
        {
            case "Drawer2ZoomCollider":
                Drawer2PuzzleZoom.SetActive(true);
                Drawer2ZoomCollider.SetActive(false);
                break;

            case "Drawer2Symbol":

                IC.AddInventary("11InventoryMSymbol");
                Destroy(Drawer2Symbol.gameObject);
                break;

            default:
                // Any other clicked name is taken as a pin number from 1 to 24, so "7" gives index
                // 6; a non-numeric name makes int.Parse throw.
                int pinNum = int.Parse(name) - 1;
                if (UserAnswer[pinNum] == 0)
                {
                    UserAnswer[pinNum] = 1;
                    Drawer2PinZoom[pinNum].GetComponent<SpriteRenderer>().sprite = BlueButton;
                }
                else
                {
                    Drawer2PinZoom[pinNum].GetComponent<SpriteRenderer>().sprite = null;
                    UserAnswer[pinNum] = 0;
                }

                CheckAnswerWithBandage();
                break;

        }
    }

    void CheckAnswerWithBandage()
    {
        int count = 0;
        for (int i = 0; i < CorrectAnswer.Count; i++)
        {
            if (UserAnswer[i] == CorrectAnswer[i])
            {
                count++;
            }
        }

        Debug.Log("count" + count);

        // A match count of 24 means every pin agrees; DoorOpen then stops OnEnable from showing
        // the zoom collider again.
        if (count == 24)
        {
            Drawer2ZoomCollider.SetActive(false);
            Drawer2PuzzleZoom.SetActive(false);
            DoorOpen = true;

            Drawer2Open.SetActive(true);
        }
    }

    void Update()
    {
        // Polls each frame until GameClass reports its sprites are set, then fetches the lit
        // sprite once. Until then BlueButton is null, so a pin set to 1 shows no sprite.
        if (!spriteSt)
        {
            if (GC.spriteSet)
            {
                spriteSt = true;

                Sprite[] sprites = GC.getSceneSprites(
        new string[] {"Drawer2PuzzleBlueLight"});
                BlueButton = sprites[0];
            }
        }



    }
}
