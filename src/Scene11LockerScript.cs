/*
 * Loads the NumberPanel sprites once at start and applies them: each object in gameObjArr gets the
 * sprite named "NumberSelect", and this object's own renderer gets the one named "Numbers".
 */
using UnityEngine;
using EscapeGame;

public class Scene11LockerScript : MonoBehaviour
{
    SpriteResolver spriteResolver;
    Sprite[] numberSprites;
    bool spriteSt;
    public GameObject[] gameObjArr;
    // Use this for initialization
    void Start()
    {

        spriteResolver = GameController.controller.getSpriteResolver();

        setNumberPanel();

    }

    void setNumberPanel()
    {

        numberSprites = spriteResolver.loadAssets("NumberPanel");

        // The object's own sprite is set inside the per-object loop, so with an empty gameObjArr
        // it is never set. If several sprites share a name, the last one in the array wins.
        for (int objIndex = 0; objIndex < gameObjArr.Length; objIndex++)
        {
            print("setNumberPanel: " + objIndex);
            for (int i = 0; i < numberSprites.Length; i++)
            {
                if (numberSprites[i].name == "NumberSelect")
                {
                    gameObjArr[objIndex].GetComponent<SpriteRenderer>().sprite = numberSprites[i];
                }
                if (numberSprites[i].name == "Numbers")
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = numberSprites[i];
                }
            }
        }

        spriteSt = true;
    }
}
