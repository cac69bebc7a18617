using UnityEngine;
using EscapeGame;

public class S14_WindowZoom : MonoBehaviour {
	
	GameObject jumpCollider;
    GameObject PWOpenWindowKnife;
    GameObject PWWindowSlide;
    GameObject InsideWindow;
    GameObject PWObstacles1;
    GameObject PWObstacles2;
    GameObject PWObstacles3;
    GameObject PWObstacles4;

	/// <summary>
	/// These x limits are scaled to the screen in Start before use: MaxX for the opened window,
	/// leftX and rightX as obstacle targets.
	/// </summary>
	float MaxX = -3.95f;
	float leftX = -1.25f;
	float rightX = 2.5f;

	bool obstacle1;
	bool obstacle2;
	bool obstacle3;
	bool obstacle4;

	void Start () {
        
        PWOpenWindowKnife = transform.Search("PWOpenWindowKnife").gameObject;
		jumpCollider = transform.Search ("jumpCollider").gameObject;
		PWWindowSlide = transform.Search ("PWWindowSlide").gameObject;
		InsideWindow = transform.Search ("InsideWindow").gameObject;

        PWObstacles1 = transform.Search("PWObstacles1").gameObject;
        PWObstacles2 = transform.Search("PWObstacles2").gameObject;
        PWObstacles3 = transform.Search("PWObstacles3").gameObject;
        PWObstacles4 = transform.Search("PWObstacles4").gameObject;

        MaxX = screenResolver.resolverX (-3.95f);
		leftX = screenResolver.resolverX (leftX);
		rightX = screenResolver.resolverX (rightX);

		obstacle1 = false;
		obstacle2 = false;
		obstacle3 = false;
		obstacle4 = false;



		jumpCollider.SetActive (false);
	}

	public void ObjectClick(string name)
	{
		switch (name) {

		case "PWOpenWindowKnife":
			
			// The knife snaps the window fully open in one click.
			PWWindowSlide.transform.position = new Vector2 (MaxX, PWWindowSlide.transform.position.y);
			InsideWindow.SetActive (true);
			PWOpenWindowKnife.SetActive (false);
			break;

        case "PWObstacles1":
            // Obstacles 1 and 2 can only move left, down to leftX; obstacles 3 and 4 can only move
            // right, up to rightX.
            checkObstaclesMoved(PWObstacles1, leftX, PWObstacles1.transform.position.x);

			// An obstacle counts as cleared only when it sits exactly on its limit.
			if (PWObstacles1.transform.position.x  == leftX) {
				obstacle1 = true;
			}

			break;
        case "PWObstacles2":
            checkObstaclesMoved(PWObstacles2, leftX, PWObstacles2.transform.position.x);


			if (PWObstacles2.transform.position.x  == leftX) {
				obstacle2 = true;
			}
			break;
        case "PWObstacles3":
            checkObstaclesMoved(PWObstacles3, PWObstacles3.transform.position.x, rightX);

			if (PWObstacles3.transform.position.x  == rightX) {
				obstacle3 = true;
			}
			break;
        case "PWObstacles4":
            checkObstaclesMoved(PWObstacles4, PWObstacles4.transform.position.x, rightX);

			if (PWObstacles4.transform.position.x  == rightX) {
				obstacle4 = true;
			}
			break;

		}
		// Checked again once the moved obstacle's flag is set, so the move that finishes the set
		// shows the jump collider at once.
		if(obstacle1 && obstacle2 && obstacle3 && obstacle4) {
			jumpCollider.SetActive(true);
		}
	}



    /// <summary>
    /// This clamps the pointer x into the given range and moves the obstacle. The jump collider is
    /// enabled here when all four flags were already set before this move; ObjectClick checks
    /// again after setting the moved obstacle's flag.
    /// </summary>
    void checkObstaclesMoved(GameObject Go, float minx, float maxX) {
        Vector2 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        MousePos.x = Mathf.Clamp(MousePos.x, minx, maxX);

        Go.transform.position = new Vector2(MousePos.x, Go.transform.position.y);

        if(obstacle1 && obstacle2 && obstacle3 && obstacle4) {
            jumpCollider.SetActive(true);
        }
    }

	void Update () {
        
    }
}
