/*
 * Opens a store page in the platform's market app when clicked.
 */
using UnityEngine;

public class HouseOnTreeScript : MonoBehaviour 
{
	void OnMouseDown () 
	{
		Application.OpenURL("market://details?id=com.galsavel.EscapeGameHouseonTreeAdventureFree&hl=en");	
	}
}
