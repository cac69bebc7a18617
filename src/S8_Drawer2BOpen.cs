/*
 * Each time this object is enabled after Drawer2Med's answer is verified, it plays its sound and
 * shows Drawer2Med.
 */
using UnityEngine;

public class S8_Drawer2BOpen : MonoBehaviour {

    public GameObject Drawer2Med;
    CheckingClickChange CCC;
    SoundClass SC;

	// Use this for initialization
	void Start () {
        CCC = Drawer2Med.GetComponent<CheckingClickChange>();
        SC = Camera.main.GetComponent<SoundClass>();
    }

    void OnEnable()
    {
        // CCC is null on the first enable, which runs before Start.
        if (CCC != null && CCC.AnswerVerfied)
        {
            SC.playSound(gameObject);
            Drawer2Med.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
