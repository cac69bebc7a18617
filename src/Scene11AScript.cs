/*
 * Passes a table of name pairs to GameClass at start for this scene's sprite setup.
 */
using UnityEngine;
using EscapeGame;

public class Scene11AScript : MonoBehaviour
{
    GameClass GC;
    /// <summary>
    /// Each row pairs a first name with a second sprite name; the two inventory rows name each
    /// other, and both arrows share one sprite.
    /// </summary>
    string[,] diffTextureArr = {
        { "LockerRedArrow1", "LockerRedArrow" },
        { "LockerRedArrow2", "LockerRedArrow" },
        { "11InventoryDCKeyFound", "11InventoryXRayFound" },
        { "11InventoryXRayFound", "11InventoryDCKeyFound" },
        { "LockerZoom1", "LockerZoom" } };
    // Use this for initialization
    void Start()
    {
        GC = Camera.main.GetComponent<GameClass>();
        GC.setSceneDiffSprites(diffTextureArr);
    }
}
