/*
 * A clickable tile that steps through a list of sprites and exposes the name of the shown sprite
 * as AnswerSpriteName for a checker to compare. Sprites are loaded in Update once GameClass
 * reports spriteSet. With spriteMethod 1 they are picked by name from the "NumberPanel" assets,
 * and with spriteMethod 2 GameClass returns them by name.
 */
using UnityEngine;

public class ClickChangeCode : MonoBehaviour {

    private Sprite[] ChangeSprite;
    public string AnswerSpriteName;
    public string[] spriteNameArr;

    /// <summary>
    /// Index of the sprite shown on the next click; it starts at 1 because loading already shows
    /// index 0.
    /// </summary>
    private int code = 1;
    private SpriteRenderer SR;
    private SoundClass SC;
    private GameClass GC;
    private SpriteResolver spriteResolver;

    public int spriteMethod;

    private bool spriteSt = false;
	// Use this for initialization
	void Start () {

        SR = this.GetComponent<SpriteRenderer>();
        SC = Camera.main.GetComponent<SoundClass>();
        GC = Camera.main.GetComponent<GameClass>();
        spriteResolver = GameController.controller.getSpriteResolver();
        
	}
    void loadSprites()
    {
        if (spriteMethod == 1)
        {
            setNumberPanel();
        }

        if (spriteMethod == 2)
        {
           ChangeSprite = GC.getSceneSprites(spriteNameArr);
            
        }

        // Shows the first sprite and records its name as the starting answer; spriteSt then keeps
        // Update from loading again.
        SR.sprite = ChangeSprite[0];
        AnswerSpriteName = SR.sprite.name;
        spriteSt = true;
    }
    
	// Update is called once per frame
	void Update () {
       
        if (!spriteSt)
        {
            if (GC.spriteSet)
            {
                loadSprites();
            }
        }

	}
    /// <summary>
    /// With three sprites, clicks show index 1, then index 2; code then reaches 3 and wraps to 0,
    /// so the third click shows index 0.
    /// </summary>
    void OnMouseDown()
    {
        SR.sprite = ChangeSprite[code];
        code++;
        AnswerSpriteName = SR.sprite.name;
        if (code >= ChangeSprite.Length)
        {
            code = 0;
        }

        if (this.gameObject.GetComponent<AudioSource>() != null)
        {
            SC.playSound(this.gameObject);
        }

    }

    /// <summary>
    /// ChangeSprite is filled in spriteNameArr order; a name with no matching sprite leaves a null
    /// entry.
    /// </summary>
    void setNumberPanel()
    {
        Sprite[] sprites = spriteResolver.loadAssets("NumberPanel");
        ChangeSprite = new Sprite[spriteNameArr.Length];
        for (int i = 0; i < spriteNameArr.Length; i++)
        {
            for (int j = 0; j < sprites.Length; j++)
            {
                if (sprites[j].name == spriteNameArr[i])
                {
                    ChangeSprite[i] = sprites[j];
                }
            }
        }
    }
}
