/*
 * Picks one of three medicine orders at random and gives it to the drawer box's
 * CheckingClickChange as the answer. It later shows the matching screen sprite once GameClass
 * reports its sprites are ready.
 */
using UnityEngine;
using EscapeGame;
using System;

public class S8_ComputerMedCode : MonoBehaviour
{

    string[] GameCode0 = { "Med1", "Med6", "Med4", "Med2", "Med5" };
    string[] GameCode1 = { "Med6", "Med4", "Med1", "Med5", "Med2" };
    string[] GameCode2 = { "Med6", "Med5", "Med2", "Med1", "Med4" };
    string[] randomCode;
    public GameObject Drawer2BoxZoom;
    public string code;
    Sprite[] MedicineCodeArray;
    GameClass GC;
    bool spriteSt;

    void Start()
    {

		code = RandomNumberClass.getRandomNumberList(1,0,3)[0];

        GC = Camera.main.GetComponent<GameClass>();

        // The code is matched as text; any value other than "0", "1" or "2" leaves randomCode
        // null.
        switch (code)
        {
            case "0":
                randomCode = GameCode0;
                break;
            case "1":
                randomCode = GameCode1;
                break;
            case "2":
                randomCode = GameCode2;
                break;
        }

        Drawer2BoxZoom.GetComponent<CheckingClickChange>().CorrectAnswer = randomCode;
		GameController.controller.setHintVr(3);
    }

    void setSprite()
    {

        MedicineCodeArray = GC.getSceneSprites(new string[] { "ComputerMedCode", "ComputerMedCode2", "ComputerMedCode3" });
        // The same code picks the sprite, so "1" pairs GameCode1 with ComputerMedCode2.
        GetComponent<SpriteRenderer>().sprite = MedicineCodeArray[int.Parse(code)];
        spriteSt = true;
    }

    void Update()
    {
        // Polled each frame until GameClass sets spriteSet; spriteSt stops a second call.
        if (!spriteSt && GC.spriteSet)
        {
            setSprite();
        }
    }
}
