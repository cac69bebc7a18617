/*
 * Runs a four-entry PIN pad for a cupboard. Clicking shows the pad, and entries arrive through
 * AddUserPin and RemoveUserPin. Once the externally set LockerPinCount reaches 4, Update compares
 * the entries with the stored code by position and resets both. A match reveals CupBoardOpen and
 * locks the pad shut; a miss clears the pad's sprites and unpresses its buttons for another try.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CupBoardPin : MonoBehaviour
{
	public GameObject CupBoardPinGo;
	public GameObject CupBoardOpen;
	
	public int LockerPinCount = 0;
	
	private bool lockerPinOpen = false;
	
	public List<string> UserPinCode = new List<string>();
	/// <summary>
	/// These are filled in Start and compared index by index, so their order is part of the code.
	/// </summary>
	public List<string> LockerPinCode = new List<string>();
	
	// Use this for initialization
	void Start ()
	{
		LockerPinCount = 0;
		LockerPinCode.Add("8");
		LockerPinCode.Add("1");
		LockerPinCode.Add("4");
		LockerPinCode.Add("5");
	}
	
	void OnEnable()
	{
		CupBoardPinGo.SetActive(false);
		
		if (!lockerPinOpen)
		{
			GetComponent<BoxCollider2D>().enabled = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Four is both the trigger and the loop bound, so UserPinCode needs four entries by then.
		if (LockerPinCount == 4)
		{
			int count = 0;
			for (int i = 0; i < LockerPinCount; i++)
			{
				if (LockerPinCode[i] == UserPinCode[i])
				{
					count++;
				}
			}
			
			LockerPinCount = 0;
			UserPinCode.Clear();
			
			if (count == 4)
			{
				// Here the collider is only disabled, not destroyed, so the OnEnable check on
				// lockerPinOpen is what keeps it off.
				GetComponent<BoxCollider2D>().enabled = false;
				CupBoardOpen.SetActive(true);
				
				lockerPinOpen = true;
			}
			else
			{
				GetComponent<BoxCollider2D>().enabled = true;
				
				Scene4_CupBoard_Pin[] SCPScript = CupBoardPinGo.GetComponentsInChildren<Scene4_CupBoard_Pin>();
				SpriteRenderer[] SR = CupBoardPinGo.GetComponentsInChildren<SpriteRenderer>();

                Debug.Log("CupBoardPin Update" + SR.Length);
                Debug.Log("CupBoardPin Update" + SCPScript.Length);
                
                for (int j = 0; j < SR.Length; j++)
				{
					// GetComponentsInChildren includes the pad itself, which is why the next block
					// repaints the pad white after this.
					SR[j].color = Color.clear;
				}
				
				for (int i = 0; i < SCPScript.Length; i++)
				{
					if (SCPScript != null)
					{
						SCPScript[i].pressed = false;
					}
				}
				
				CupBoardPinGo.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			}
			
			// The pad closes after either outcome.
			CupBoardPinGo.SetActive(false);
		}
		
	}
	
	public void AddUserPin(string Value)
	{
		UserPinCode.Add(Value);
	}
	
	public void RemoveUserPin(string Value)
	{
		for (int i = 0; i < UserPinCode.Count;i++)
		{
			if (UserPinCode[i] == Value)
			{
				UserPinCode.Remove(Value);
			}
		}
		
	}
	
	void OnMouseDown()
	{
		if (!lockerPinOpen)
		{
			GetComponent<BoxCollider2D>().enabled = false;
			CupBoardPinGo.SetActive(true);
		}
	}
}
