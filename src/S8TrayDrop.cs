/*
 * Reacts to items dropped on the tray by name. The sphygmomanometer is locked in place and the
 * thermometer revealed; then the thermometer is locked in place and NurseStation is told to
 * continue.
 */
using UnityEngine;
using EscapeGame;

public class S8TrayDrop : MonoBehaviour {

    public GameObject NurseAnimation, ThermometerOnTray, Circle;
    public GameObject[] ColliderArray;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.name == "SphygmomanometerOnTray")
        {
            // Removing the collider stops further triggers and clicks on the placed item, and
            // DragStop false halts dragging in S8_ObjectDrag.
            Destroy(col.gameObject.GetComponent<BoxCollider2D>());

            ThermometerOnTray.SetActive(true);
            col.gameObject.GetComponent<S8_ObjectDrag>().DragStop = false;
            col.gameObject.transform.position = screenResolver.resolver(new Vector2(0.84f, -1.39f));

        }

        if (col.gameObject.name == "ThermometerOnTray")
        {
            Destroy(col.gameObject.GetComponent<BoxCollider2D>());

            Circle.SetActive(false);
            col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            col.gameObject.GetComponent<S8_ObjectDrag>().DragStop = false;
            col.gameObject.transform.position = screenResolver.resolver(new Vector2(0.33f, -1.87f));

            showNurseText();
        }

    }

    void showNurseText() {

        // Expects the tray to sit two levels below the object that holds NurseStation.
        transform.parent.parent.GetComponent<NurseStation>().NurseText();

    }
}
