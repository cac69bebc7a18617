/*
 * Hands two name pairs to GameClass at start, each linking a scene object name to the sprite name
 * paired with it.
 */
using UnityEngine;
using EscapeGame;

public class Scene11Script : MonoBehaviour
{
    GameClass GC;
    string[,] diffTextureArr = {
        { "ManOnWheelchair1", "ManOnWheelchair" },
        { "NurseTakingManWheelchair1", "NurseTakingManWheelchair" }
       };
    // Use this for initialization
    void Start()
    {
        GC = Camera.main.GetComponent<GameClass>();
        GC.setSceneDiffSprites(diffTextureArr);
    }
}
