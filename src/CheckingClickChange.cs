/*
 * Checks every frame whether each ClickChangeCode in ChangeSpriteGO shows the sprite named at the
 * same index in CorrectAnswer. Once all of them match, it shows OpenGameObj and sets this object's
 * active state to CurrentGameObjectActivate. It also disables the BoxCollider2D on each changing
 * object so the answer can no longer change.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckingClickChange : MonoBehaviour {

    public GameObject[] ChangeSpriteGO;
    public string[] CorrectAnswer;
    public GameObject OpenGameObj;
    public bool CurrentGameObjectActivate;

    private List<ClickChangeCode> Code = new List<ClickChangeCode>();

    private SoundClass Sc;

    /// <summary>
    /// Once this is true, Update skips the check.
    /// </summary>
    public bool AnswerVerfied = false;
	// Use this for initialization
	void Start () {

        for (int i = 0; i < ChangeSpriteGO.Length; i++)
        {
            ClickChangeCode ChangingComponent = ChangeSpriteGO[i].GetComponent<ClickChangeCode>();
            Code.Add(ChangingComponent);
        }
        OpenGameObj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	    
        if (!AnswerVerfied)
        {
            int UserCorrectAnswer = 0;
            // CorrectAnswer[i] is read for every changing object, so it needs at least as many
            // entries as ChangeSpriteGO; the check passes only when the match count equals
            // CorrectAnswer.Length.
            for (int i = 0; i < Code.Count; i++)
            {
                if (Code[i].AnswerSpriteName == CorrectAnswer[i])
                {
                    UserCorrectAnswer++;
                }
                Debug.Log("UserCorrectAnswer" + UserCorrectAnswer);
            }
            if (CorrectAnswer.Length == UserCorrectAnswer)
            {
                AnswerVerfied = true;
                this.gameObject.SetActive(CurrentGameObjectActivate);
                OpenGameObj.SetActive(true);

                for (int i = 0; i < Code.Count; i++)
                {
                    ChangeSpriteGO[i].GetComponent<BoxCollider2D>().enabled = false;
                }
            }

        }

	}

}
