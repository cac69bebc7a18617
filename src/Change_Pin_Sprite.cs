/*
 * Steps the object's sprite through ten pin sprites, one per click, taking them by name from the
 * "NumberPin" asset set, and plays the object's sound when it has an AudioSource.
 */
using UnityEngine;

public class Change_Pin_Sprite : MonoBehaviour {

    private string[] pinName = { "00001 (2)", "00002 (2)", "00003 (2)", "00004 (2)", "00005 (2)", "00006 (2)", "00007 (2)", "00008 (2)", "00009 (2)", "00010 (2)" };
    private Sprite[] spriteArray;
    public int count = 1;
    private SpriteRenderer currentSprite;
    private SoundClass Sc;
    private GameClass GC;
    private SpriteResolver spriteResolver;

	// Use this for initialization
	void Start () {


        currentSprite = this.GetComponent<SpriteRenderer>();
        Sc = Camera.main.GetComponent<SoundClass>();
        GC = Camera.main.GetComponent<GameClass>();
        spriteResolver = GameController.controller.getSpriteResolver();
        count = 1;
        setNumberPin();
	}

    void setNumberPin()
    {
        // spriteArray is filled in pinName order; an entry with no sprite of that name stays null.
        Sprite[] sprites = spriteResolver.loadAssets("NumberPin");

        spriteArray = new Sprite[pinName.Length];
        for (int i = 0; i < pinName.Length; i++)
        {
            for (int j = 0; j < sprites.Length; j++)
            {
                if (sprites[j].name == pinName[i])
                {
                    spriteArray[i] = sprites[j];
                }
            }
        }

        currentSprite.sprite = spriteArray[0];
        
    }

    
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// count is the index of the next sprite to show. The first click shows index 1 and sets count
    /// to 2. After index 9 is shown, count reaches 10 and wraps to 0, so the next click shows index
    /// 0 and the cycle repeats.
    /// </summary>
    void OnMouseDown()
    {
        if (count < spriteArray.Length)
        {
            currentSprite.sprite = spriteArray[count];
            count++;
        }
        if (count >= spriteArray.Length)
        {
            count = 0;
        }

        if (this.gameObject.GetComponent<AudioSource>() != null)
        {
            Sc.playSound(this.gameObject);
        }

    }
}
