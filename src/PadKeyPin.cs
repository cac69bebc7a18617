/*
 * Each pin toggles when clicked. The first click tints it half-transparent green, adds its name to
 * the locker's entries and raises the count. A second click undoes all three. Every click plays
 * the pin's sound.
 */
using UnityEngine;

public class PadKeyPin : MonoBehaviour 
{
	public bool pressed;
	private PadKeyLocker Locker;
	private SpriteRenderer sprite;
	private SoundClass Sc;
	
	// Use this for initialization
	void Start () 
	{
		// The locker is looked up from this pin's grandparent upward.
		Locker = transform.parent.parent.gameObject.GetComponentInParent<PadKeyLocker>();
		Debug.Log ("GameObject" + transform.parent.parent.gameObject);
		sprite = GetComponent<SpriteRenderer>();
		sprite.color = Color.clear;
		Sc = Camera.main.GetComponent<SoundClass>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnMouseDown()
	{
		if (pressed == false)
		{
			sprite.color = new Color(0.36f, 0.67f, 0.1f, 0.5f);
			pressed = true;
			Locker.AddUserPin(this.name);
			Locker.LockerPinCount += 1;
		}
		else
		{
			sprite.color = Color.clear;
			pressed = false;
			Locker.RemoveUserPin(this.name);
			Locker.LockerPinCount -= 1;
		}
		Sc.playSound(this.gameObject);
	}
}
