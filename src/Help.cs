/*
 * Drives a hint panel that survives scene loads: clicking this object or CloseBtn toggles the
 * child HintAll and hides the replay and language options. Opening asks the inventory for its
 * current game object; closing re-enables game colliders.
 */
using UnityEngine;
using System.Collections.Generic;
using EscapeGame;
using UnityEngine.UI;

public class Help : MonoBehaviour {

	private GameObject HintAll;

	private Setting SettingScript;

	private bool HintActive = false;

	private InventaryClass IC;

	void Awake()
	{
		DontDestroyOnLoad (this);
		SettingScript = GameObject.Find ("SettingBtn").GetComponent<Setting> ();
	}

	// Use this for initialization
	void Start () 
	{
		HintAll = EscapeGame.Extensions.Search (transform, "HintAll").gameObject;
		HintAll.SetActive(false);
		IC = Camera.main.GetComponent<InventaryClass>();
		gameObject.SetActive (false);
	}

	public void ObjectClick(string name)
	{
		switch (name) 
		{
		case "CloseBtn":
			toggleHide ();
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Replaces the inventory taken from the main camera in Start.
	/// </summary>
	public void setIC(InventaryClass ic)
	{
		IC = ic;
	}

	/// <summary>
	/// Resets the flag too, so the next toggle opens the panel.
	/// </summary>
	public void hideHint(){
		HintActive = false;
		HintAll.SetActive (HintActive);
	}

	void OnMouseDown()
	{
		toggleHide ();
	}

	private void toggleHide(){
		HintActive = !HintActive;
		HintAll.SetActive (HintActive);
		SettingScript.hideReplayAndLanguage();
		if(HintActive)
			IC.GetCurrentGameObj ();
		else
			IC.EnableGameCollider();
	}
}
