/*
 * Runs the item inventory, which other scripts reach on the main camera. Each item is registered
 * across parallel lists that share one index: a slot object and name, a found object, a found-text
 * key and a hint number. AddInventary plays a chain of LeanTween stages: the popup fades in and
 * the active sub-scene's colliders are switched off, then the slot appears, the item joins
 * DisplayInventary, a hint may unlock and the column is laid out again. At the end the colliders
 * come back and the popup hides. showSelectedInv and RemoveInventary move or clear the selection
 * highlight.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class InventaryClass : MonoBehaviour
{
	/// <summary>
	/// Hint numbers shared by several items that checkDuplicate has already passed over once.
	/// </summary>
	List<int> dupindx = new List<int>();
    List<string> InventaryNames = new List<string>();
    List<GameObject> InventaryGameObj = new List<GameObject>();
    /// <summary>
    /// Colliders switched off by DisableGameCollider, kept so that EnableGameCollider turns back on
    /// exactly these and no others.
    /// </summary>
    List<BoxCollider2D> CurrentSubLevelGameObj = new List<BoxCollider2D>();
    List<GameObject> InventaryFoundGameObj = new List<GameObject>();
    List<string> InventaryFoundNames = new List<string>();
    /// <summary>
    /// Names of collected items in pickup order; that order sets each slot's place in the column.
    /// </summary>
    public List<string> DisplayInventary = new List<string>();
    public string SelectedInventary = string.Empty;
    public List<string> HintInventory = new List<string>();
    /// <summary>
    /// Hint number per item, using the same index as the slot lists; -1 means the item unlocks no
    /// hint.
    /// </summary>
    public List<int> HintIndex = new List<int>();

    /// <summary>
    /// This matches none of the named branches in RearrangeInventary, so the final else spacing is
    /// the one used.
    /// </summary>
    string ResolutionType = "XDPI";
    GameObject SelectedInvGameObj;
    GameObject InventaryFoundTextGO;
    GameObject InventaryFoundBg;
    GameObject AllGameObject;
    GameClass GC;
    GameObject CurrentGameObj;
    Text InventaryFoundText;
    SoundClass SC;
    GUIStyle currentStyle = null;
    bool inventoryClicked = false;
    /// <summary>
    /// If several sub-scenes are active, the last one in GameSubScenes wins. This runs 0.1 s into
    /// the found animation, so clicks cannot reach the scene while the popup shows.
    /// </summary>
    public void GetCurrentGameObj()
    {
        for (int i = 0; i < GC.GameSubScenes.Count; i++)
        {
            if (GC.GameSubScenes[i].activeSelf)
            {
                CurrentGameObj = GC.GameSubScenes[i];
            }
        }
        DisableGameCollider(CurrentGameObj);
    }
    /// <summary>
    /// Disables every slot collider, then walks Go and all its descendants depth-first. Each
    /// enabled BoxCollider2D it meets is switched off and recorded. Colliders that were already off
    /// are not recorded, so they stay off after EnableGameCollider.
    /// </summary>
    GameObject DisableGameCollider(GameObject Go)
    {
        for (int i = 0; i < InventaryGameObj.Count; i++)
        {
            InventaryGameObj[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        BoxCollider2D col = Go.GetComponent<BoxCollider2D>();
        if (col != null)
        {
            if (col.enabled)
            {
                Debug.Log(col.gameObject.name);
                col.enabled = false;
                CurrentSubLevelGameObj.Add(col);
            }
        }
        for (int i = 0; i < Go.transform.childCount; i++)
        {

            DisableGameCollider(Go.transform.GetChild(i).gameObject);
            BoxCollider2D childCol = Go.transform.GetChild(i).GetComponent<BoxCollider2D>();
            if (childCol != null)
            {
                if (childCol.enabled)
                {
                    Debug.Log(childCol.gameObject.name);
                    childCol.enabled = false;
                    CurrentSubLevelGameObj.Add(childCol);
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Turns the recorded colliders and all slot colliders back on, then clears the record so the
    /// next lock starts empty.
    /// </summary>
    public void EnableGameCollider()
    {
        for (int k = 0; k < CurrentSubLevelGameObj.Count; k++)
        {
            CurrentSubLevelGameObj[k].enabled = true;
        }
        for (int j = 0; j < InventaryGameObj.Count; j++)
        {
            InventaryGameObj[j].GetComponent<BoxCollider2D>().enabled = true;
        }
        CurrentSubLevelGameObj.Clear();
    }
    // Use this for initialization
    void Start()
    {
        // Scene objects are looked up by name, so they must exist when this runs. The popup text
        // and background start hidden.
        GC = GetComponent<GameClass>();
        SC = GetComponent<SoundClass>();
        SelectedInvGameObj = GameObject.Find("InventorySelect");
        InventaryFoundBg = GameObject.Find("InventaryFoundBg");
        SelectedInvGameObj.GetComponent<SpriteRenderer>().enabled = false;
        InventaryFoundTextGO = GameObject.Find("InventaryFoundText");
        AllGameObject = GameObject.Find("AllGameObject");
        InventaryFoundText = InventaryFoundTextGO.GetComponent<Text>();
        InventaryFoundBg.SetActive(false);
        InventaryFoundTextGO.SetActive(false);
        // Registers with the GameController singleton so that other code can reach this component
        // through it.
        GameController.controller.setIC(this);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Fills width×height pixels with one colour; a 4×2 texture gets 8 entries. Apply uploads the
    /// pixels so the texture can be drawn.
    /// </summary>
    Texture2D MakeTex(int width, int height, Color col)
    {
        Color[] pix = new Color[width * height];
        for (int i = 0; i < pix.Length; ++i)
        {
            pix[i] = col;
        }
        Texture2D result = new Texture2D(width, height);
        result.SetPixels(pix);
        result.Apply();
        return result;
    }
    /// <summary>
    /// Slot i gets Names[i] and the object found by that name. The found-object, found-name and
    /// hint lists are later read by the same index, so the order matters.
    /// </summary>
    public void AddInventaryObj(string[] Names)
    {
        for (int i = 0; i < Names.Length; i++)
        {
            GameObject Go = GameObject.Find(Names[i]);
            InventaryGameObj.Add(Go);
            InventaryNames.Add(Names[i]);
        }
    }
    /// <summary>
    /// Must follow the same order as AddInventaryObj, since AddInventary uses one index into both
    /// lists.
    /// </summary>
    public void AddInventaryFoundObj(string[] Names)
    {
        for (int i = 0; i < Names.Length; i++)
        {
            GameObject Go = GameObject.Find(Names[i]);
            InventaryFoundGameObj.Add(Go);
        }
    }
    /// <summary>
    /// Keys matched against column 0 of the language table, again by slot index.
    /// </summary>
    public void AddInventaryFoundNamesObj(string[] Names)
    {
        for (int i = 0; i < Names.Length; i++)
        {
            InventaryFoundNames.Add(Names[i]);
        }
    }

    public void hideAllInventary()
    {
        for (int i = 0; i < InventaryGameObj.Count; i++)
        {
            InventaryGameObj[i].SetActive(false);
        }
        for (int i = 0; i < InventaryFoundGameObj.Count; i++)
        {
            InventaryFoundGameObj[i].SetActive(false);
        }
    }
    /// <summary>
    /// Only a registered name starts the animation; an unknown name does nothing.
    /// </summary>
    public void AddInventary(string InvName)
    {
        for (int i = 0; i < InventaryGameObj.Count; i++)
        {
            if (InventaryNames[i] == InvName)
            {
                InventaryFoundBg.SetActive(true);
                InventaryFoundTextGO.SetActive(true);
                InventaryFoundGameObj[i].SetActive(true);
                int LangSel = GameController.controller.getLangSelVr();
				// Length/9 gives the row count when the table has nine columns. Column 0 holds the
				// key, and column LangSel+1 holds the text for the chosen language.
				for (int k = 0; k < LanguageScript.LangScript.InventoryFoundScript.Length/9; k++) {
					Debug.Log(LanguageScript.LangScript.InventoryFoundScript[k, 0]+"--------------InventaryFoundNames [i]"+ InventaryFoundNames[i]);
					if(LanguageScript.LangScript.InventoryFoundScript[k, 0] ==  InventaryFoundNames[i])
					{
						Debug.Log("--------------InventaryFoundNames [i]" + LanguageScript.LangScript.InventoryFoundScript[k, 0]);
						InventaryFoundText.text = LanguageScript.LangScript.InventoryFoundScript[k, LangSel+1];
						break;

					}
				}
                // Starts at zero scale so that the scale tween below grows it to full size over
                // 0.5 s.
                InventaryFoundGameObj [i].transform.localScale = new Vector2 (0, 0);
                // This fade ends 0.1 s later and triggers GetCurrentGameObj, which keeps the
                // scene's colliders locked until InventaryGameObjComplete.
                LeanTween.alpha(InventaryFoundTextGO, 1f, 0.1f).setOnComplete(GetCurrentGameObj);
                LeanTween.alpha(InventaryFoundBg, 1f, 0.1f);
                LeanTween.scale(InventaryFoundGameObj[i], new Vector3(1f, 1f), 0.5f);
                SC.playSound(AllGameObject);
                // After the 2 s fade, the index travels as a string inside an object array and is
                // parsed back in inventaryFoundAnimComplete.
                LeanTween.alpha(InventaryFoundGameObj[i], 1f, 2f).setOnComplete(inventaryFoundAnimComplete).setOnCompleteParam(new object[] { ""+i });
            }
        }
    }
    /// <summary>
    /// Second stage: grows the slot from zero and shrinks the found object over 0.5 s. It also
    /// fades the popup, records the item and lays out the column again. For i = 3 the parameter
    /// arrives as {"3"}.
    /// </summary>
    private void inventaryFoundAnimComplete(object val)
    {
        object[] objVal = (object[])val;
        int indx = int.Parse((string)objVal[0]);
        InventaryGameObj[indx].SetActive(true);
        InventaryGameObj[indx].transform.localScale = new Vector2(0, 0);
        LeanTween.scale(InventaryGameObj[indx], new Vector3(1f, 1f), 0.5f);
		// When this shrink completes, it runs InventaryGameObjComplete, the last stage.
		LeanTween.scale(InventaryFoundGameObj[indx], new Vector3(0f, 0f), 0.5f).setOnComplete(InventaryGameObjComplete).setOnCompleteParam(new object[] { ""+indx });
        LeanTween.alpha(InventaryFoundTextGO, 0f, 0.5f);
        LeanTween.alpha(InventaryFoundBg, 0f, 0.5f);
        DisplayInventary.Add(InventaryNames[indx]);

        // setHintVr runs when checkDuplicate returns false, so a hint used by only one item
        // unlocks at once.
        if(!checkDuplicate(HintIndex[indx]))
        {
            GameController.controller.setHintVr(HintIndex[indx]);
        }
        RearrangeInventary();
    }
    
    /// <summary>
    /// Returns true for -1 (no hint). For a hint shared by several items, only the first call for
    /// that hint in this component's life returns true. For example, with HintIndex {2,2}, the first item found
    /// skips and the second unlocks.
    /// </summary>
    bool checkDuplicate(int indx)
    {
        print("checkDuplicate: "+indx);
        int count = 0;
        if (indx == -1)
        {
            return true;
        }
        for(int i = 0; i < HintIndex.Count; i++)
        {
            if (HintIndex[i] == indx)
            {
                count++;
            }
        }
        if(count > 1 && !dupindx.Contains(indx))
        {
			dupindx.Add(indx);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Last stage: restores the colliders, then deactivates the popup and the found object once
    /// they have faded and shrunk.
    /// </summary>
    private void InventaryGameObjComplete(object val)
    {
        object[] objVal = (object[])val;
        EnableGameCollider();
        int indx = int.Parse((string)objVal[0]);
        InventaryFoundBg.SetActive(false);
        InventaryFoundTextGO.SetActive(false);
        InventaryFoundGameObj[indx].SetActive(false);
    }
    /// <summary>
    /// Acts as a toggle: passing the selected name clears the highlight. Any other registered name
    /// moves the highlight to that slot's position and selects it. An unregistered name changes
    /// nothing.
    /// </summary>
    public void showSelectedInv(string InvName)
    {
        if (SelectedInventary == InvName && SelectedInventary != string.Empty)
        {
            SelectedInvGameObj.GetComponent<SpriteRenderer>().enabled = false;
            SelectedInventary = string.Empty;
        }
        else
        {
            for (int i = 0; i < InventaryGameObj.Count; i++)
            {
                if (InventaryNames[i] == InvName)
                {
                    SelectedInvGameObj.GetComponent<SpriteRenderer>().enabled = true;
                    SelectedInvGameObj.transform.position = new Vector2(InventaryGameObj[i].transform.position.x, InventaryGameObj[i].transform.position.y);
                    SelectedInventary = InvName;
                }
            }
        }
    }
    /// <summary>
    /// Hides the slot, drops the name from DisplayInventary and lays out the column again, so the
    /// items below move up one gap.
    /// </summary>
    public void RemoveInventary(string InvName)
    {
        for (int i = 0; i < InventaryGameObj.Count; i++)
        {
            if (InventaryNames[i] == InvName)
            {
                InventaryGameObj[i].SetActive(false);
                showSelectedInv(InvName);
                DisplayInventary.Remove(InvName);
                // The highlight is hidden and the selection cleared here whichever branch
                // showSelectedInv took.
                SelectedInvGameObj.GetComponent<SpriteRenderer>().enabled = false;
                SelectedInventary = string.Empty;
                RearrangeInventary();
            }
        }
    }
    /// <summary>
    /// Stacks DisplayInventary items downward in pickup order at the parent's x. With the else
    /// spacing, item j = 2 lands at y = 2.5 − 2×1.25 = 0.
    /// </summary>
    void RearrangeInventary()
    {
        float GapBtwTheImages = 0.625f;
        float StartPosition = 1.25f;
        if (ResolutionType == "MDPI")
        {
            GapBtwTheImages = 0.625f;
            StartPosition = 1.25f;
        } else if (ResolutionType == "HDPI")
        {
            GapBtwTheImages = 0.93f;
            StartPosition = 1.85f;
        }
        else if (ResolutionType == "LDPI")
        {
            GapBtwTheImages = 0.47f;
            StartPosition = 0.95f;
        }
        else
        {
            GapBtwTheImages = 1.25f;
            StartPosition = 2.5f;
        }
        for (int j = 0; j < DisplayInventary.Count; j++)
        {
            for (int i = 0; i < InventaryGameObj.Count; i++)
            {
                if (InventaryNames[i] == DisplayInventary[j])
                {
                    InventaryGameObj[i].transform.position = new Vector2(InventaryGameObj[i].transform.parent.position.x, StartPosition - (j * GapBtwTheImages));
                }
            }
        }
    }
}
