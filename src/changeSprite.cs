using UnityEngine;



/// <summary>
/// Clickable scene object that advances one step per successful click, swapping its sprite and/or
/// revealing the matching visiblityGameObj entry; spriteCount is the shared step index into all
/// three arrays.
/// </summary>
public class changeSprite : MonoBehaviour
{
	public Sprite[] ChangeSpriteOnClick;
	public GameObject[] visiblityGameObj;
	public string[] InventaryCondition;
	public bool changeSpriteEnabled = true;
	private InventaryClass IC;


	public int spriteCount;
	private int stepCount;
	private SoundClass Sc;
	void Start()
	{
		if (changeSpriteEnabled) {
			// With sprite swapping off, steps are counted by revealed objects instead of sprites.
			stepCount = ChangeSpriteOnClick.Length;
		} else {
			stepCount=visiblityGameObj.Length;
		}
		IC = Camera.main.GetComponent<InventaryClass> ();
		Sc = Camera.main.GetComponent<SoundClass>();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnMouseDown(){
		if(changeSpriteEnabled){
			bool changed=false;
			// Past the last sprite, no swap or unconditional reveal happens, but an
			// inventory-gated reveal below can still fire. A step with a condition swaps only
			// with its item selected.
			if(spriteCount<stepCount){
				if (ChangeSpriteOnClick [spriteCount] != null && (spriteCount>=InventaryCondition.Length || IC.SelectedInventary==InventaryCondition[spriteCount])) {
					gameObject.GetComponent<SpriteRenderer>().sprite = ChangeSpriteOnClick[spriteCount];
					changed=true;
				}

				// Unconditional reveal only when no inventory conditions exist; it assumes
				// visiblityGameObj is at least as long as the step count.
				if(InventaryCondition.Length==0 && visiblityGameObj.Length > 0 && visiblityGameObj[spriteCount]!=null){
					visiblityGameObj[spriteCount].SetActive(true);

					if(visiblityGameObj[spriteCount].GetComponent<AudioSource>()!=null)
					{
						Sc.playSound(visiblityGameObj[spriteCount]);
					}
					Debug.Log("dddddddddddd");
					changed=true;


				}
			}
			// A gated reveal needs the selected inventory item to equal this step's condition; the
			// item is then consumed, so the same click cannot satisfy the next step.
			if(InventaryCondition.Length > 0 && spriteCount<InventaryCondition.Length && InventaryCondition [spriteCount] != null &&  IC.SelectedInventary==InventaryCondition[spriteCount] && visiblityGameObj[spriteCount]!=null){
				visiblityGameObj[spriteCount].SetActive(true);
			
				if(visiblityGameObj[spriteCount].GetComponent<AudioSource>()!=null)
				{
					Sc.playSound(visiblityGameObj[spriteCount]);
				}
				IC.RemoveInventary(InventaryCondition [spriteCount]);
				changed=true;
			}
			// The step only advances when something changed, so a click with the wrong item can be
			// retried.
			if(changed==true)
			{
				spriteCount=spriteCount + 1;
			}
		}else{
			// Here there is no upper bound check, so clicking after the last object is revealed
			// would index past the array; disabling the collider once the last step is taken is
			// what prevents further clicks.
			if(visiblityGameObj[spriteCount]!=null){
				visiblityGameObj[spriteCount].SetActive(true);
				if(visiblityGameObj[spriteCount].GetComponent<AudioSource>()!=null) {
					Sc.playSound(visiblityGameObj[spriteCount]);
				}
			}
			spriteCount=spriteCount + 1;
			GetComponent<BoxCollider2D>().enabled=spriteCount<stepCount;
		}
	}
}
