/*
 * A single tab that turns into a tick mark when clicked. The switch happens only once. The
 * spriteChanged flag is read by TabSpriteChanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scene6_TabChangeSprite : MonoBehaviour {

	public Sprite TabTickSprite;
	private GameClass Gc;
	public bool spriteChanged;
	// Use this for initialization
	void Start () {
		Gc = Camera.main.GetComponent<GameClass>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		// The tick sprite is looked up by name in GameClass on every click.
		TabTickSprite = Gc.FindSprite("TabTickMark");

		if(!spriteChanged)
		{
			GetComponent<SpriteRenderer>().sprite = TabTickSprite;
			// Destroying the collider, together with the flag, keeps the tab from being changed
			// again.
			Destroy(gameObject.GetComponent<BoxCollider2D>());
			transform.localScale = new Vector3(1.0F,1.0F,1.0F);
			GetComponent<SpriteRenderer>().color = new Color32(255,255,255,255); 
			spriteChanged = true;
		}
	}
}
