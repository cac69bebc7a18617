using UnityEngine;
using EscapeGame;
using UnityEngine.UI;

/// <summary>
/// Reveals a mask overlay when clicked, then enables the ID card collider once the reveal finishes.
/// </summary>
public class Scene3_Mask : MonoBehaviour {

    public GameObject Scene3Mask;//Use mask
    public GameObject Scene3Id;//Use Id
     InventaryClass IC;//INventary class
    bool maskTaken = false;//Taken check
	// Use this for initialization
	void Start () {
       
         IC = Camera.main.GetComponent<InventaryClass>();//Getting inventary class
         // Removed here and again in OnEnable, since OnEnable can run before Start when IC is
         // still null.
         IC.RemoveInventary("PaperInventory");//Remove Inventaty - Paper

         if (Scene3Mask.name == "CupBoardMask")
         {
             Extensions.Search(Scene3Mask.transform, "Text").GetComponent<Text>().text = GameController.controller.LanguageColumn[3];//Language - usemask text
         }
	}


    void OnEnable()
    {
            Scene3Mask.SetActive(false);//Mask disable
            // Reopening the view keeps the ID card clickable only if the mask sequence already
            // finished.
            Scene3Id.GetComponent<BoxCollider2D>().enabled = maskTaken;//Check maskTaken boolean value
        LeanTween.alpha(Scene3Mask,0f,0.1f);//Set alpha value is 0

        if (IC != null)
         IC.RemoveInventary("PaperInventory");//Remove Inventaty - Paper
    }
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
      

        // Destroy takes effect at the end of the frame, so the rest of this method still runs.
        Destroy(gameObject);//Destroy Mask - Spray game object

        if (Scene3Mask.name == "CupBoardMask")
        {
            Extensions.Search(Scene3Mask.transform, "Text").GetComponent<Text>().text = GameController.controller.LanguageColumn[3];
        }

        Scene3Mask.SetActive(true);
        LeanTween.alpha(Scene3Mask, 1f, 1f).setOnComplete(alphaAnimComplete);//Set alpha value to 1
       
    }

    void alphaAnimComplete()
    {
        // Tweening from 1 to 1 for two seconds holds the overlay fully visible before fading it
        // out.
        LeanTween.alpha(Scene3Mask, 1f, 2f).setOnComplete(animationComplete);//Keep alpha value at 1
    }


    void animationComplete()
    {
        maskTaken = true;//Taken Mask is yes
        LeanTween.alpha(Scene3Mask, 0f, 1f).setOnComplete(maskAlphaAnimationComplete);//Set alpha value is 0
    }

    void maskAlphaAnimationComplete()
    {
        Scene3Id.GetComponent<BoxCollider2D>().enabled = true;//Active id card
        Scene3Mask.SetActive(false);//Disable - Mask
    }
}
