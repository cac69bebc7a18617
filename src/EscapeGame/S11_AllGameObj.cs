using UnityEngine;
namespace EscapeGame
{
	using UnityEngine.UI;
	using System;
	/// <summary>
	/// Builds the level 11 scene list and opens the MRI room first.
	/// </summary>
	public class S11_AllGameObj:MonoBehaviour
	{
		public GameClass GC;
		GameObject MRIRoom;
		GameObject MRIInside;
		GameObject RedButtonBg;
		GameObject SmallRoom;
		GameObject SmallRoomDoor;
		GameObject DoctorConsultation;
		GameObject BandageTray;
		GameObject Drawer2;
		GameObject Cupboard;
		GameObject LockerZoom;
		GameObject Drawer;
		GameObject XRay;
		GameObject BP;
		GameObject Door;
		GameObject[] AllGameObjArray;
		S11_MRIRoom MRIRoomScript;
		// Use this for initialization
		void Start ()
		{	
			// The level's GameClass on the camera, replacing any instance assigned in the inspector.
			GC = Camera.main.GetComponent<GameClass> ();
			MRIRoom = transform.Search ("MRIRoom").gameObject;
			MRIInside = transform.Search ("MRIInside").gameObject;
			RedButtonBg = transform.Search ("RedButtonBg").gameObject;
			SmallRoom = transform.Search ("SmallRoom").gameObject;
			SmallRoomDoor = transform.Search ("SmallRoomDoor").gameObject;
			DoctorConsultation = transform.Search ("DoctorConsultation").gameObject;
			BandageTray = transform.Search ("BandageTray").gameObject;
			Drawer2 = transform.Search ("Drawer2").gameObject;
			Cupboard = transform.Search ("Cupboard").gameObject;
			LockerZoom = transform.Search ("LockerZoom").gameObject;
			Drawer = transform.Search ("Drawer").gameObject;
			XRay = transform.Search ("XRay").gameObject;
			BP = transform.Search ("BP").gameObject;
			Door = transform.Search ("Door").gameObject;
		

			// Every scene in this array is registered as a sub-scene, so one left out of the list
			// is never managed by GameClass.
			AllGameObjArray = new GameObject[] {	MRIRoom, MRIInside, RedButtonBg, SmallRoom, SmallRoomDoor, DoctorConsultation, BandageTray, Drawer2, Cupboard, LockerZoom,	Drawer, XRay, BP, Door };
			GC.AddSubScenes (AllGameObjArray);
			// ParentSceneName must be set before showParent, which shows the scene named by it.
			GC.ParentSceneName = "MRIRoom";
			
			GC.showParent ();
				
		}
	}
}
