/*
 * Shows and lowers the paper once MagnetScript sets S8Camera.paperAnim, then clears the flag so
 * the tween starts only once for each signal.
 */
using UnityEngine;

public class S8PaperScirpt : MonoBehaviour {

    S8Camera Cs;
    public GameObject paper;

	// Use this for initialization
	void Start () {
        Cs = Camera.main.GetComponent<S8Camera>();
        paper.SetActive(false);
        paper.transform.position = new Vector2(paper.transform.position.x, -0.2f);
    }
	
	// Update is called once per frame
	void Update () {
        if (Cs.paperAnim)
        {
            paper.SetActive(true);
            LeanTween.moveLocalY(paper, -2f, 0.5f);
            Cs.paperAnim = false;
        }

    }
}
