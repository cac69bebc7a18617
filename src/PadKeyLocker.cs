/*
 * Runs a number-pad lock. Clicking the locker opens the number panel, and each PadKeyPin click
 * adds or removes that pin's name in UserPinCode and changes LockerPinCount. Once the count
 * reaches the code length, Update compares the entries position by position with Change_Pin_No,
 * then clears them and hides the panel. A full match destroys the collider, shows OpenGO, hides
 * HideGameObject and removes an inventory item. Otherwise the pins are reset so the player can try
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PadKeyLocker : MonoBehaviour
{
	public GameObject NumberPanelGO, OpenGO;
	public GameObject[] NumberPin;
	/// <summary>
	/// Pins are matched by their GameObject names, so each pin must be named after its digit. Order
	/// counts, because entry i is checked against Change_Pin_No[i].
	/// </summary>
	public string[] Change_Pin_No = new string[]{"8","5","4","1","6"};
	public List<string> UserPinCode = new List<string>();
	public string InventaryRemove;
	public GameObject HideGameObject;
	
	private InventaryClass IC;
	private bool unlocked = false;
	/// <summary>
	/// PadKeyPin raises and lowers this count; Update only checks the code when it equals
	/// Change_Pin_No.Length.
	/// </summary>
	public int LockerPinCount;
	private Vector2 BoxSize, BoxOffset;
	private SoundClass Sc;
	private SpriteResolver spriteResolver;
	private Sprite[] numberSprites;
	
	// Use this for initialization
	void Start () 
	{
		IC = Camera.main.GetComponent<InventaryClass>();
		Sc = Camera.main.GetComponent<SoundClass>();
		spriteResolver = GameController.controller.getSpriteResolver();
		
		OpenGO.SetActive(false);
		NumberPanelGO.SetActive(false);
		// The collider's size and offset are saved so ResetValue can rebuild it after a correct
		// code destroys it; a collider still there is kept.
		BoxSize = GetComponent<BoxCollider2D>().size;
		BoxOffset = GetComponent<BoxCollider2D>().offset;
		
		setNumberPanel();
	}
	
	/// <summary>
	/// Gives every pin the "NumberSelect" sprite and the panel the "Numbers" sprite; the panel is
	/// set again on each pass of the outer loop.
	/// </summary>
	private void setNumberPanel() {
		numberSprites = spriteResolver.loadAssets("NumberPanel");
		SpriteRenderer numPanel = NumberPanelGO.GetComponent<SpriteRenderer>();
		
		for (int i = 0; i < NumberPin.Length; i++) {
			for (int j = 0; j < numberSprites.Length; j++) {
				if (numberSprites[j].name == "NumberSelect") {
					NumberPin[i].GetComponent<SpriteRenderer>().sprite = numberSprites[j];
				}
				if (numberSprites[j].name == "Numbers") {
					numPanel.sprite = numberSprites[j];
				}
			}
		}
	}
	
	public void AddUserPin(string Value)
	{
		UserPinCode.Add(Value);
	}
	
	public void RemoveUserPin(string Value)
	{
		for (int i = 0; i < UserPinCode.Count; i++)
		{
			if (UserPinCode[i] == Value)
			{
				UserPinCode.Remove(Value);
			}
		}
	}
	
	/// <summary>
	/// Turning the object back on while it is still locked hides the panel and lets the locker take
	/// clicks again.
	/// </summary>
	void OnEnable()
	{
		if (!unlocked)
		{
			NumberPanelGO.SetActive(false);
			GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	
	public void ResetValue()
	{
		unlocked = false;
		LockerPinCount = 0;
		UserPinCode.Clear();
		OpenGO.SetActive(false);
		NumberPanelGO.SetActive(false);
		
		for (int i = 0; i < NumberPin.Length; i++)
		{
			NumberPin[i].GetComponent<SpriteRenderer>().color = Color.clear;
			NumberPin[i].GetComponent<PadKeyPin>().pressed = false;
		}
		NumberPanelGO.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		
		BoxCollider2D BC = GetComponent<BoxCollider2D>();
		if (BC == null) {
			BC = this.gameObject.AddComponent<BoxCollider2D>();
		}
		GetComponent<BoxCollider2D>().enabled = true;
		BC.size = BoxSize;
		BC.offset = BoxOffset;
	}
	
	void Update () 
	{
		Debug.Log("Change_Pin_No.Length" + Change_Pin_No.Length);
		// For example, with the code 8,5,4,1,6, pressing 8,5,4,1,6 gives matchCount 5 and unlocks.
		// Pressing 5,8,4,1,6 fails at the first two places and gives 3.
		if (LockerPinCount == Change_Pin_No.Length) 
		{
			int matchCount = 0;
			for (int i = 0; i < LockerPinCount ; i++)
			{
				if (Change_Pin_No[i] == UserPinCode[i])
				{
					matchCount++;
				}
			}
			// Clearing happens before the branch, so a failed try starts again with no entries.
			LockerPinCount = 0;
			UserPinCode.Clear();
			if (matchCount == Change_Pin_No.Length)
			{
				// Without a collider, OnMouseDown no longer fires. ResetValue adds a new collider.
				Destroy(GetComponent<BoxCollider2D>());
				OpenGO.SetActive(true);
				if (OpenGO.GetComponent<AudioSource>() != null)
				{
					Sc.playSound(OpenGO.gameObject);
				}
				if (HideGameObject != null)
				{
					HideGameObject.SetActive(false);
				}
				if (InventaryRemove != string.Empty)
				{
					IC.RemoveInventary(InventaryRemove);
				}
				unlocked = true;
			}
			else
			{
				// Clearing each pressed flag makes the next click on any pin count as a new entry.
				GetComponent<BoxCollider2D>().enabled = true;
				for (int i = 0; i < NumberPin.Length; i++)
				{
					NumberPin[i].GetComponent<SpriteRenderer>().color = Color.clear;
					NumberPin[i].GetComponent<PadKeyPin>().pressed = false;
				}
				NumberPanelGO.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			}
			NumberPanelGO.SetActive(false);
		}
	}
	
	
	void OnMouseDown()
	{
		if (!unlocked)
		{
			NumberPanelGO.SetActive(true);
			// The locker stops taking clicks while the panel is up.
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}

}
