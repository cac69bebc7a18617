/*
 * Swaps two objects when this collider is clicked: Start shows HideGo and hides ShowGo, and a
 * click reverses that. It plays ShowGo's sound through the main camera's SoundClass when ShowGo
 * has an AudioSource.
 */
using UnityEngine;

public class HideShowInsideSubLevel : MonoBehaviour
{
    public GameObject HideGo;
    public GameObject ShowGo;
    public bool BoxColliderRemoval;
    private SoundClass Sc;
    // Use this for initialization
    void Start()
    {
        if (HideGo != null)
            HideGo.SetActive(true);

        if (ShowGo != null)
            ShowGo.SetActive(false);
        Sc = Camera.main.GetComponent<SoundClass>();
    }
	
    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        if (HideGo != null)
            HideGo.SetActive(false);

        if (ShowGo != null)
        {
            ShowGo.SetActive(true);

            if (ShowGo.GetComponent<AudioSource>() != null)
            {
                Sc.playSound(ShowGo);
            }
        }

        // With BoxColliderRemoval set, the click works only once, because this object's own
        // collider stops receiving mouse clicks.
        if (BoxColliderRemoval)
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
