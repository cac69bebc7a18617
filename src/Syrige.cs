/*
 * Runs a syringe step. Start draws a four-number code, shows it as one string on SyringeText,
 * gives the same values as an array to CrossMark's checker, and hides every bottle, fill and
 * liquid stage. Using the injection item on SyringyZoom reveals stage 1 and opens dragging.
 * Pressing SyringeCollider records a start y, and dragging switches between three fill and liquid
 * stages by how far below that start the pointer is.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;
using EscapeGame;
public class Syrige : MonoBehaviour{
    GameObject SyringyZoom;
    GameObject SyringyBottle;
    GameObject SyringyFill1;
    GameObject SyringeText;
    GameObject SyringyFill2;
    GameObject SyringyFill3;
    GameObject SyringyBottleLiquid1;
    GameObject SyringyBottleLiquid2;
    GameObject SyringyBottleLiquid3;

    InventaryClass IC;
    float calculatePos;
    float diffPos;
    float fullDragY = -0.35f;
    float startPos;
    public GameObject CrossMark;
    /// <summary>
    /// Gate for ObjectDrag: drags do nothing until the injection item has been used on SyringyZoom,
    /// and nothing sets it back to false.
    /// </summary>
    bool syringeClicked;

    List<string> SyrigeCode = new List<string>();

    // Use this for initialization
    void Start(){
        // fullDragY is a y offset, so it is scaled with resolverY.
        fullDragY = screenResolver.resolverY(fullDragY);
        SyrigeCode = RandomNumberClass.getRandomNumberList(4,1,9); //동일하지 않은 4개의 랜덤수 생성
        StringBuilder code = new StringBuilder();
        // Joins the numbers with no separator, so a list of 3, 7, 1, 9 shows as 3719, in the same
        // order as the CorrectAnswer array below.
        for(int i =0;i<SyrigeCode.Count; i++){
            code.Append(SyrigeCode[i]);
        }
        CrossMark.GetComponent<CheckingClickChange>().CorrectAnswer = SyrigeCode.ToArray(); //체킹 체인징 스크립트에 정답 배열을 넘겨준다.
        IC = Camera.main.GetComponent<InventaryClass> ();
        SyringeText = transform.Search("SyringeText").gameObject;
        SyringyZoom = transform.Search("SyringyZoom").gameObject;
        SyringyBottle = transform.Search("SyringyBottle").gameObject;
        SyringyFill1 = transform.Search("SyringyFill1").gameObject;
        SyringyFill2 = transform.Search("SyringyFill2").gameObject;
        SyringyFill3 = transform.Search("SyringyFill3").gameObject;
        SyringyBottleLiquid1 = transform.Search("SyringyBottleLiquid1").gameObject;
        SyringyBottleLiquid2 = transform.Search("SyringyBottleLiquid2").gameObject;
        SyringyBottleLiquid3 = transform.Search("SyringyBottleLiquid3").gameObject;

        SyringyBottle.SetActive(false);
        SyringyFill1.SetActive(false);
        SyringyFill2.SetActive(false);
        SyringyFill3.SetActive(false);
        SyringyBottleLiquid1.SetActive(false);
        SyringyBottleLiquid2.SetActive(false);
        SyringyBottleLiquid3.SetActive(false);
        SyringeText.GetComponent<Text>().text = code.ToString();
    }

    public void ObjectClick(string name) {                              
        switch (name) {
        case "SyringyZoom":
            // Acts only when the selected inventory item is exactly this string; any other click
            // leaves the zoom as it is.
            if (IC.SelectedInventary == "12Inventory_Injection") {
                SyringyZoom.SetActive(false);
                SyringyBottle.SetActive(true);
                SyringyFill1.SetActive(true);
                SyringyBottleLiquid1.SetActive(true);
                IC.RemoveInventary ("12Inventory_Injection");
                syringeClicked = true;
            }
            break;
        case "SyringeCollider":            
            Vector2 mousepos = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
            // Each press on SyringeCollider resets the reference point, so the stage depends on
            // the current press only; startPos keeps its old value if a drag arrives without a new
            // press.
            startPos = mousepos.y;
            break;
        }
    }

    public void ObjectDrag(string name) {
        switch (name) {
        case "SyringeCollider":
            if (syringeClicked) {
                Vector2 mousepos = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition);
                // Measured from the press point rather than accumulated, so moving the pointer
                // back up during the same drag returns to a lower stage.
                diffPos = mousepos.y - startPos;
                calculatePos += diffPos;
                Debug.Log (fullDragY / 2 + "CalculatePos" + diffPos);
                // fullDragY is negative, so these are downward thresholds and the full stage must
                // be tested first. With a scaled fullDragY of -0.35, an offset of -0.35 or less
                // shows stage 3, -0.175 or less shows stage 2, and anything else shows stage 1.
                if (diffPos <= fullDragY) {
                    SyringyFill1.SetActive (false);
                    SyringyFill2.SetActive (false);
                    SyringyFill3.SetActive (true);
                    SyringyBottleLiquid1.SetActive (false);
                    SyringyBottleLiquid2.SetActive (false);
                    SyringyBottleLiquid3.SetActive (true);
                } else if (diffPos <= fullDragY / 2) {
                    SyringyFill1.SetActive (false);
                    SyringyFill2.SetActive (true);
                    SyringyFill3.SetActive (false);
                    SyringyBottleLiquid1.SetActive (false);
                    SyringyBottleLiquid2.SetActive (true);
                    SyringyBottleLiquid3.SetActive (false);
                } else {
                    SyringyFill1.SetActive (true);
                    SyringyFill2.SetActive (false);
                    SyringyFill3.SetActive (false);
                    SyringyBottleLiquid1.SetActive (true);
                    SyringyBottleLiquid2.SetActive (false);
                    SyringyBottleLiquid3.SetActive (false);
                    // Runs on every drag frame that falls in the stage 1 band, including the first
                    // frames before the pointer has moved down.
                    GameController.controller.setHintVr(5);
                }                
            }
            break;
        }
    }

    // Update is called once per frame
    void Update(){

    }
}
