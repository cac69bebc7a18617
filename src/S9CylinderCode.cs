/*
 * Animates a gauge needle when the knob is clicked. The needle first swings to zero; then
 * AnimationComplete reads two digits of the S9Camera cylinder code and sweeps the needle around a
 * target angle built from them. Blue cylinders use the first two digits, others the last two. Each
 * click also moves the knob through two turned sprites.
 */
using UnityEngine;

public class S9CylinderCode : MonoBehaviour
{

    public GameObject Needle;
    S9Camera SC;
    bool clickedBefore;
    float angle;
    float[] angleArray;
    public bool blueCyl;
    bool doOnce;
    int count;
    public Sprite[] ChangeSpriteArray = new Sprite[2];
    int spriteCount;
    GameClass Gc;

    // Use this for initialization
    void Start()
    {
        SC = Camera.main.GetComponent<S9Camera>();
        Gc = Camera.main.GetComponent<GameClass>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void AnimationComplete()
    {

        Debug.Log("CylinderCode"+SC.CylinderCode);
        char[] codeArrayChar=new char[3];
        if (blueCyl)
        {
            codeArrayChar[0] = SC.CylinderCode[0];
            codeArrayChar[1] = SC.CylinderCode[1];
        }
        else
        {
            codeArrayChar[0] = SC.CylinderCode[2];
            codeArrayChar[1] = SC.CylinderCode[3];
        }

        string codeString = new string(codeArrayChar);
        Debug.Log("codeString"+ codeString);
        // With code "1324", blue reads 13, so updatedAngle is 2 and angle 17.5. That gives stops
        // at -0.5, 35.5, 8.5, 26.5 and finally 17.5.
        angle = float.Parse(codeString);
        float updatedAngle = 15 - angle;
        angle = updatedAngle * 8.75f;
        angleArray = new float[5] { angle - 18, angle + 18, angle - 9, angle + 9,angle };
        // Readings of 15 or more take the other path: the needle first swings to -132, then
        // AngleAnim starts the same five-stop sequence.
        if (updatedAngle > 0)
        {
            LeanTween.rotateLocal(Needle, new Vector3(0f, 0f, angleArray[count]), 1f).setOnComplete(repeatAnim);
        }
        else
        {
            LeanTween.rotateLocal(Needle, new Vector3(0f, 0f, -132f), 1f).setOnComplete(AngleAnim);
        }

    }

    void repeatAnim()
    {
        count++;
        // The sweep ends on the last entry, the reading's own angle.
        if (count < angleArray.Length)
        {
            LeanTween.rotateLocal(Needle, new Vector3(0f, 0f, angleArray[count]), 1f).setOnComplete(repeatAnim);
        }

    }


    void AngleAnim()
    {

        LeanTween.rotateLocal(Needle, new Vector3(0f, 0f, angleArray[count]), 1f).setOnComplete(repeatAnim);
    }
    void OnMouseDown()
    {
        ChangeSpriteArray[0] = Gc.FindSprite("KnobTurn2");
        ChangeSpriteArray[1] = Gc.FindSprite("KnobTurn3");

        // clickedBefore limits the needle sequence to the first click; later clicks only change
        // the sprite.
        if (!clickedBefore)
        {
            clickedBefore = true;
            
            LeanTween.rotateLocal(Needle, new Vector3(0f, 0f, 0f), 1f).setOnComplete(AnimationComplete);
            
        }

        if (spriteCount < ChangeSpriteArray.Length)
        {
            GetComponent<SpriteRenderer>().sprite = ChangeSpriteArray[spriteCount];
            spriteCount++;
        }

    }


}
