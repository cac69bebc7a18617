/*
 * Clicking swaps the plastic card in the inventory for the card and hides this object. A
 * one-second alpha tween then acts as a timer whose callback calls HideAll and showParent on
 * GameClass.
 */
using UnityEngine;

public class S9PlasticCard : MonoBehaviour
{
    InventaryClass IC;
    GameClass GC;
    // Use this for initialization
    void Start()
    {
        IC = Camera.main.GetComponent<InventaryClass>();
        GC = Camera.main.GetComponent<GameClass>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        IC.AddInventary("InventoryCard");
        IC.RemoveInventary("InventoryCardPlastic");
        gameObject.SetActive(false);
        LeanTween.alpha(gameObject, 1, 1).setOnComplete(animationComplete);
    }

    void animationComplete()
    {
        GC.HideAll();
        GC.showParent();
    }
}
