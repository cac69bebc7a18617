using UnityEngine;
using EscapeGame;

/// <summary>
/// Fades a full mug in when the flask item is used on it, then fades the flask out; works only
/// once.
/// </summary>
public class Scene3_Cup : MonoBehaviour {

    GameObject MugFull;
    GameObject Flask;
    InventaryClass IC;//Inventary class
    SoundClass Sc;//Sound class
    bool flaskClicked;

	// Use this for initialization
	void Start () {
        MugFull = Extensions.Search(transform, "MugFull").gameObject;
        Flask = Extensions.Search(transform, "Flask").gameObject;
        MugFull.SetActive(true);
        Flask.SetActive(false);
        IC = Camera.main.GetComponent<InventaryClass>();
        Sc = Camera.main.GetComponent<SoundClass>();
        // Starts invisible but active, so the later fade to 1 has something to show.
        LeanTween.alpha(MugFull, 0f, 0.01f);//Set alpha value is 0
    }

    void OnMouseDown()
    {
        // flaskClicked stops a second use from replaying the fade and removing the item again.
        if (flaskClicked==false && IC.SelectedInventary == "3InventoryFlask")//Check flask clicked - Inventary
        {
            Flask.SetActive(true);
            LeanTween.alpha(MugFull, 1f, 1f).setOnComplete(animationComplete);//Mug full - set alpha value to 1
            flaskClicked = true;//Flask clicked
            Sc.playSound(Flask);//Play Sound
            IC.RemoveInventary("3InventoryFlask");//Remove Inventary - flask
            GameController.controller.setHintVr(1);//Hint vr
        }
    }

    //Mug full animation complete
    void animationComplete()
    {
        MugFull.SetActive(true);
        // Runs only after the mug has fully faded in, so the flask fades out after the pour.
        LeanTween.alpha(Flask, 0f, 1f);//Flask -set alpha value to 0
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
