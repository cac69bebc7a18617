using UnityEngine;

public class S13_NextLevel : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Clicking this object loads the follow-up scene and sets the hint value to 1.
    /// </summary>
    void OnMouseDown()
    {
        GameController.controller.loadLevel("Scene_13_A");
        GameController.controller.setHintVr(1);
    }

}
