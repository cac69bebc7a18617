/*
 * Cycles a capsule's tint through green, yellow, blue and red on each click. It records the chosen
 * name in CurrentColorName, which Scene8_CapsuleVerfiy reads.
 */
using UnityEngine;

public class Scene8_CapsuleColor : MonoBehaviour {

    string[] ColorNames = { "green", "yellow", "blue", "red" };
    public string initColor;
    public string CurrentColorName;
    int count;
    SpriteRenderer SR;

	// Use this for initialization
	void Start () {
        SR = GetComponent<SpriteRenderer>();
        // initColor only sets the starting tint and may be grey; CurrentColorName keeps its
        // inspector value until the first click, which still gives green because count starts at
        // 0.
        ChangeColor(initColor);
    }

    void ChangeColor(string Name)
    {

        switch (Name)
        {

            case "green": SR.color = Color.green; break;
            case "yellow": SR.color = Color.yellow; break;
            case "blue": SR.color = Color.blue; break;
            case "red": SR.color = Color.red; break;
            case "grey": SR.color = Color.grey; break;

        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnMouseDown()
    {
       
        CurrentColorName = ColorNames[count];
        ChangeColor(CurrentColorName);

        count++;

         if (count >= ColorNames.Length)
        {
            count = 0;
        }
    }
}
