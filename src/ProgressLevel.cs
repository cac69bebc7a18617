/*
 * Reads the saved CurrentLevel and targets the next level's scene, named "Scene_" plus a two-digit
 * number. It loads that scene as soon as streaming reports it fully available, and meanwhile fades
 * this object's alpha between 0 and 1, 0.3 seconds each way.
 */
using UnityEngine;

public class ProgressLevel : MonoBehaviour
{
    private int currentLevel;
    private string LevelName;

    public GameObject currentGameObject;
    void Start()
    {
        currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        Debug.Log(currentLevel);
        currentLevel = currentLevel + 1;
        // A saved 4 becomes 5 and gives "Scene_05"; a saved 11 gives "Scene_12"; when nothing is
        // saved, GetInt returns 0 and the target is "Scene_01".
        if (currentLevel < 10)
        {
            LevelName = "0" + currentLevel;
        }
        else
        {
            LevelName = "" + currentLevel;
        }
        AnimationBegin();
    }
    void Update()
    {
        Debug.Log("NextScene:  Scene_" + currentLevel);

        if (Application.GetStreamProgressForLevel("Scene_" + LevelName) == 1)
        {
            Application.LoadLevel("Scene_" + LevelName);
        }
    }

    void AnimationBegin()
    {
        // The two tween callbacks start each other, so the fade repeats until the scene changes.
        LeanTween.alpha(this.gameObject, 0.0f, 0.3f).setOnComplete(this.animationEnd);
        
        
    }

    void animationEnd()
    {
        LeanTween.alpha(this.gameObject, 1.0f, 0.3f).setOnComplete(this.AnimationBegin);
        
    }
}
