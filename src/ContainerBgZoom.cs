/*
 * Runs a drag-and-drop puzzle in which coloured capsules are dragged onto four bottles. Start
 * finds the scene objects by name, saves each draggable capsule's starting local position, and
 * hides the placed-capsule sprites and both open-drawer images. ObjectClick and ObjectDrag move a
 * capsule to the clamped pointer, and ObjectRelease sends it back. BottleCollider is fed by the
 * upward raycasts and consumes a capsule that is over its matching bottle. Each match lowers that
 * bottle, reveals the next placed sprite of that colour and adds one toward opening the right
 * drawer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EscapeGame;

public class ContainerBgZoom : MonoBehaviour {

    GameObject ContainerRDrawerOpen;

    GameObject ContainerLDrawerOpen;

    GameObject CapsuleOn4ContrBg;

    /// <summary>
    /// Per-colour placement counts; each one is also the index of the next placed sprite to reveal
    /// in that colour's list.
    /// </summary>
    int CapsuleCount = 0;

    int YellowCount = 0;

    int RoseCount = 0;

    int WhiteCount = 0;

    /// <summary>
    /// Total capsules consumed across all colours, compared with Capsules.Count to open the right
    /// drawer.
    /// </summary>
    int count = 0;

    /// <summary>
    /// Draggable capsules keyed by scene name; the same keys index InitPos, so any name passed to
    /// the drag handlers must be one of these keys.
    /// </summary>
    Dictionary<String,GameObject> Capsules = new Dictionary<string, GameObject>();

    Dictionary<String,Vector2> InitPos = new Dictionary<string, Vector2>();

    /// <summary>
    /// Bottles 1 to 4 sit at indexes 0 to 3; BottleCollider lowers the one whose collider matches
    /// the capsule's colour.
    /// </summary>
    List<GameObject> Bottle = new List<GameObject>();

    /// <summary>
    /// BC holds four placed sprites and the BY, BR and BW lists hold three each, matching the
    /// number of draggable capsules of each letter.
    /// </summary>
    List<GameObject> ContainerLDrawerCapBC = new List<GameObject>();

    List<GameObject> ContainerLDrawerCapBY = new List<GameObject>();

    List<GameObject> ContainerLDrawerCapBR = new List<GameObject>();

    List<GameObject> ContainerLDrawerCapBW = new List<GameObject>();

	void Start () {

        ContainerRDrawerOpen = transform.Search("4ContainerRDrawerOpen").gameObject;

        ContainerLDrawerOpen = transform.Search("4ContainerLDrawerOpen").gameObject;

        //相対座標ギミックを初期配置を保存しておく方法
        for (int i = 1; i < 4; i++)
        {
            // Pass i (1 to 3) collects bottle i, hides the placed sprites numbered i and registers
            // the draggable W, R, C and Y capsules numbered i.
            GameObject BottleObj =  transform.Search("Bottle" + i).gameObject;
            Bottle.Add(BottleObj);
            GameObject CapsuleBC = transform.Search("4ContainerLDrawerCapBC" + i).gameObject;
            ContainerLDrawerCapBC.Add(CapsuleBC);
            CapsuleBC.SetActive(false);
            GameObject CapsuleBY = transform.Search("4ContainerLDrawerCapBY" + i).gameObject;
            ContainerLDrawerCapBY.Add(CapsuleBY);
            CapsuleBY.SetActive(false);
            GameObject CapsuleBR = transform.Search("4ContainerLDrawerCapBR" + i).gameObject;
            ContainerLDrawerCapBR.Add(CapsuleBR);
            CapsuleBR.SetActive(false);
            GameObject CapsuleBW = transform.Search("4ContainerLDrawerCapBW" + i).gameObject;
            ContainerLDrawerCapBW.Add(CapsuleBW);
            CapsuleBW.SetActive(false);

            //Whiteカプセル配置する
            GameObject CapsuleW = transform.Search("4ContainerLDrawerCapW" + i).gameObject;
            Capsules.Add("4ContainerLDrawerCapW" + i,CapsuleW);
            InitPos.Add("4ContainerLDrawerCapW" + i,CapsuleW.transform.localPosition);

            GameObject CapsuleR = transform.Search("4ContainerLDrawerCapR" + i).gameObject;
            Capsules.Add("4ContainerLDrawerCapR" + i,CapsuleR);
            InitPos.Add("4ContainerLDrawerCapR" + i,CapsuleR.transform.localPosition);

            GameObject CapsuleC = transform.Search("4ContainerLDrawerCapC" + i).gameObject;
            Capsules.Add("4ContainerLDrawerCapC" + i,CapsuleC);
            InitPos.Add("4ContainerLDrawerCapC" + i,CapsuleC.transform.localPosition);

            GameObject CapsuleY = transform.Search("4ContainerLDrawerCapY" + i).gameObject;
            Capsules.Add("4ContainerLDrawerCapY" + i,CapsuleY);
            InitPos.Add("4ContainerLDrawerCapY" + i,CapsuleY.transform.localPosition);
        }

            // Only the C set has a fourth member, so C4, its placed sprite and Bottle4 are added
            // after the loop; Bottle4 lands at index 3.
            GameObject CapsuleC4 = transform.Search("4ContainerLDrawerCapC" + 4).gameObject;
            Capsules.Add("4ContainerLDrawerCapC" + 4,CapsuleC4);
            InitPos.Add("4ContainerLDrawerCapC" + 4,CapsuleC4.transform.localPosition);
            GameObject CapsuleBC4 = transform.Search("4ContainerLDrawerCapBC" + 4).gameObject;
            ContainerLDrawerCapBC.Add(CapsuleBC4);
            CapsuleBC4.SetActive(false);
            GameObject BottleObj4 =  transform.Search("Bottle" + 4).gameObject;
            Bottle.Add(BottleObj4);
        print("Diccount"+Capsules.Count);
        // Both drawers start closed, and in this class only the right one is ever reopened, in
        // BottleCollider.
        ContainerRDrawerOpen.SetActive(false);

        ContainerLDrawerOpen.SetActive(false);

	}
	
	void Update () {

    }

    #region 座標移動ギミック
    public void ObjectClick(string name){

        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The pointer is converted to world space, dropping z, and clamped to resolved bounds so a
        // capsule cannot leave that area.
        mousePos.y =  Mathf.Clamp(mousePos.y,screenResolver.resolverY(-1.41f),screenResolver.resolverY(2.25f));
        mousePos.x =  Mathf.Clamp(mousePos.x, screenResolver.resolverX(-3.35f),screenResolver.resolverX(2.59f));
        Capsules[name].transform.position = mousePos;
    }

    public void ObjectDrag(string name){

    Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    mousePos.y =  Mathf.Clamp(mousePos.y,screenResolver.resolverY(-1.41f),screenResolver.resolverY(2.25f));
    mousePos.x =  Mathf.Clamp(mousePos.x, screenResolver.resolverX(-3.35f),screenResolver.resolverX(2.59f));
    Capsules[name].transform.position = mousePos;
    }

    public void ObjectRelease(string name){

        // Restores the local position saved in Start, so a capsule released anywhere other than
        // over its matching bottle goes back to where it started.
        Capsules[name].transform.localPosition = InitPos[name];

    }

    #endregion

    #region ボトルの判定条件
    /// <summary>
    /// Receives {collider name, name of the object hit above it} from a BottleCollider each physics
    /// step; only names in Capsules cause any change.
    /// </summary>
    public void BottleCollider(string[] Obj){
        string ColliderName = Obj[0].ToString();
        string DraggingObjName = Obj[1].ToString();

        // Each colour matches exactly one collider: Y goes to BottleCollider1, C to 2, R to 3 and
        // W to 4. A capsule over any other bottle is ignored here.
        if(DraggingObjName == "4ContainerLDrawerCapW1" || DraggingObjName == "4ContainerLDrawerCapW2" || DraggingObjName == "4ContainerLDrawerCapW3"){
            if(ColliderName == "BottleCollider4") {
                // Lowers the bottle by resolverY(0.083) per capsule, so after all three white
                // capsules it has dropped 3 × 0.083 = 0.249 before resolving.
                Bottle[3].transform.position = new Vector2(Bottle[3].transform.position.x, Bottle[3].transform.position.y - screenResolver.resolverY(0.083f));
                Destroy(Capsules[DraggingObjName]);
                count++;
                // WhiteCount is 0, 1 and 2 for the first, second and third white capsule, which
                // reveals BW1, BW2 and BW3 in that order.
                ContainerLDrawerCapBW[WhiteCount].SetActive(true);
                WhiteCount++;
            }
        }
        if(DraggingObjName == "4ContainerLDrawerCapR1" || DraggingObjName == "4ContainerLDrawerCapR2" || DraggingObjName == "4ContainerLDrawerCapR3"){
            if(ColliderName == "BottleCollider3") {
                Bottle[2].transform.position = new Vector2(Bottle[2].transform.position.x, Bottle[2].transform.position.y - screenResolver.resolverY(0.083f));
                Destroy(Capsules[DraggingObjName]);
                count++;
                ContainerLDrawerCapBR[RoseCount].SetActive(true);
                RoseCount++;
            }
        }
        if(DraggingObjName == "4ContainerLDrawerCapC1" || DraggingObjName == "4ContainerLDrawerCapC2" || DraggingObjName == "4ContainerLDrawerCapC3" || DraggingObjName == "4ContainerLDrawerCapC4"){
            if(ColliderName == "BottleCollider2") {
                // There are four C capsules, so the step here is 0.0625: 4 × 0.0625 = 0.25, close
                // to the 0.249 that the other bottles drop in total.
                Bottle[1].transform.position = new Vector2(Bottle[1].transform.position.x, Bottle[1].transform.position.y - screenResolver.resolverY(0.0625f));
                Destroy(Capsules[DraggingObjName]);
                count++;
                // CapsuleCount runs from 0 to 3 here and covers all four entries of
                // ContainerLDrawerCapBC, including BC4 added after the loop.
                ContainerLDrawerCapBC[CapsuleCount].SetActive(true);
                CapsuleCount++;
            }
        }
        if(DraggingObjName == "4ContainerLDrawerCapY1" || DraggingObjName == "4ContainerLDrawerCapY2" || DraggingObjName == "4ContainerLDrawerCapY3"){
            if(ColliderName == "BottleCollider1") {
                Bottle[0].transform.position = new Vector2(Bottle[0].transform.position.x, Bottle[0].transform.position.y - screenResolver.resolverY(0.083f));
                Destroy(Capsules[DraggingObjName]);
                count++;
                ContainerLDrawerCapBY[YellowCount].SetActive(true);
                YellowCount++;
            }
        }
        // Capsules is never shrunk, so its Count stays 13 and this fires once every capsule has
        // been placed.
        if(count == Capsules.Count){
            ContainerRDrawerOpen.SetActive(true);
        }

    
    }
    #endregion
}
