/*
 * Checks every frame whether each capsule's colour name matches the answer at the same index. On
 * the first full match it locks the capsules and drops in the key.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scene8_CapsuleVerfiy : MonoBehaviour
{

    public GameObject[] CapsuleArray;
    List<Scene8_CapsuleColor> CapsuleColorArray = new List<Scene8_CapsuleColor>();
    public string[] AnswerArray;
    public GameObject keyGO;
    bool AnswerVerfied;
    float initY;

    void Start()
    {
        keyGO.SetActive(false);

        for (int i = 0; i < CapsuleArray.Length; i++)
        {
            Scene8_CapsuleColor capsuleColor = CapsuleArray[i].GetComponent<Scene8_CapsuleColor>();
            CapsuleColorArray.Add(capsuleColor);
        }
        initY = keyGO.transform.localPosition.y;
    }

    void Update()
    {
        if (!AnswerVerfied)
        {
            int count = 0;
            for (int i = 0; i < CapsuleArray.Length; i++)
            {
                // The two arrays are paired by index, so they need the same length for a match to
                // be found.
                if (CapsuleColorArray[i].CurrentColorName == AnswerArray[i]) { count++; }
            }


            if (count == AnswerArray.Length)
            {
                AnswerVerfied = true;

                for (int i = 0; i < CapsuleArray.Length; i++)
                {
                    CapsuleArray[i].GetComponent<BoxCollider2D>().enabled = false;
                }
                keyGO.SetActive(true);
                Camera.main.GetComponent<SoundClass>().playSound(keyGO);
                // Raising the key one unit and then tweening its local y back to the stored start
                // makes it drop into place over 0.3 seconds.
                keyGO.transform.position = new Vector2(keyGO.transform.position.x, keyGO.transform.position.y + 1);
                LeanTween.moveLocalY(keyGO, initY, 0.3f);
            }
        }
    }
}
