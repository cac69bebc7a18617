/*
 * Lets the pestle be pumped. Dragging moves it vertically between the resolved MinY and MaxY, and
 * each grab adds at most one stroke when it reaches the top. On release it tweens home and then
 * opens the mortar once the stroke count is above three.
 */
using UnityEngine;
using EscapeGame;

public class Mortar : MonoBehaviour {

    GameObject MortarPartOpen;

    GameObject Pestle;

    float MaxY =2.2f;

    float MinY = 1.31f;

    float startPos;

    int count = 0;

    bool countAdded = false;

    Vector3 InitialPos;

	void Start () {

        MaxY = screenResolver.resolverY(MaxY);

        MinY = screenResolver.resolverY(MinY);

        MortarPartOpen = transform.Search("MortarPartOpen").gameObject;

        Pestle = transform.Search("Pestle").gameObject;

        MortarPartOpen.SetActive(false);

        InitialPos = screenResolver.resolverVector3(Pestle.transform.localPosition);
	}

    public void ObjectClick(string name){
        switch(name){

            case "Pestle":
            // Stops any running return tween so it does not pull the pestle during the drag, and
            // lets this grab add a stroke again.
            LeanTween.cancel(Pestle);
            countAdded = false;
                    break;
        }
    }
    public void ObjectDrag(string name) {
        switch(name){
            case "Pestle":
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            mousePos.y = Mathf.Clamp(mousePos.y,MinY,MaxY);

            Pestle.transform.position = new Vector2(Pestle.transform.position.x, mousePos.y);

            // Clamp returns exactly MaxY when the pointer is at or above the top, so this equality
            // test holds there.
            if(mousePos.y == MaxY && countAdded == false){
                count++;
                countAdded = true;
            }

                    break;
        }
    }
    public void ObjectRelease(string name){
        switch(name){
            case "Pestle":
            LeanTween.moveLocal(Pestle,InitialPos,0.5f).setOnComplete(checkOpen);
                    break;
        }
    }

    void checkOpen(){
        // A count above three means the part opens when the return tween ends after the fourth
        // stroke.
        if(count > 3){
            MortarPartOpen.SetActive(true);
        }

    }

	
    void Update () {

    }

}
