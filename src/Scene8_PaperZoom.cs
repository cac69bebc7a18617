/*
 * Makes a five-digit code at start, shows it in the magnifier text and sets it as the
 * PadKeyLocker's pins. Setup and clicks are also passed to the base class through StartCall and
 * MouseDown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EscapeGame;
using System.Linq;
using System.Text;

public class Scene8_PaperZoom : ShowSubLevelOnInventartCond {

    public GameObject MagnifierText;
    List<string> CodeText = new List<string>();
    public GameObject GameLocker;

    // Use this for initialization
    void Start()
    {
        StartCall();

        CodeText = RandomNumberClass.getRandomNumberList(5, 0, 9);

        var builder = new StringBuilder();
        foreach (string digit in CodeText.ToArray())
        {
            builder.Append(digit);
        }

        MagnifierText.GetComponent<Text>().text = builder.ToString();
        // The same list fills both, so the text shows the pins in order.
        GameLocker.GetComponent<PadKeyLocker>().Change_Pin_No = CodeText.ToArray();

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
       
            MouseDown();
        
    }
}
