/*
 * Rescales and reskins a scene's object tree for the chosen resolution, then switches its
 * sub-scenes on and off. Start sets the camera, loads the scene's sprites through the sprite
 * resolver, and walks every descendant of "AllGameObject" with Align, which scales positions and
 * 2D box collider sizes, swaps sprites by matching object names and keeps each object that has a
 * renderer in gameObjectsArr. getGameObject and setSceneDiffSprites search that list, so they
 * depend on Start having run. Sub-scenes are held in two parallel lists, objects and names, filled
 * by AddSubScenes and read by the hide and show methods.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class GameClass : MonoBehaviour {

	public GameObject ParentGameObj;

	private SpriteResolver spriteResolver;

	public Sprite[] SceneSprites;
	private Sprite[] gameSprites;
	private SoundClass SC;

	public List<GameObject> GameSubScenes = new List<GameObject>();
	/// <summary>
	/// Same index as GameSubScenes; the hide and show methods match on this name, not on the
	/// object's own name.
	/// </summary>
	private List<string> GameSubSceneName = new List<string>();
	private List<Vector2> AllGameOrgPos = new List<Vector2>();
	private List<string> AllGameObjName = new List<string>();
	public string ParentSceneName = "Room";

	public int AlignedSizeX = 980;
	public int AlignedSizeY = 640;
	public int CurrentSizeX = 640;
	public int CurrentSizeY = 320;
	public string ResolutionType = "XDPI";

	public string CurrentScene = "1";

	private string spriteNameText = string.Empty;
	private string spriteReadText = string.Empty;

	public bool spriteSet;

	/// <summary>
	/// Descendants with a SpriteRenderer, added by Align in depth-first order; nothing here clears
	/// it.
	/// </summary>
	private List<GameObject> gameObjectsArr = new List<GameObject>();
	// Use this for initialization

	void Start () 
	{
		SC = GetComponent<SoundClass> ();
		ParentGameObj = GameObject.Find (ParentSceneName);
		spriteResolver = GameController.controller.getSpriteResolver ();
		// Orthographic size is scaled by the target height over 640, so 6.4 becomes 3.2 for MDPI,
		// 4.8 for HDPI and 2.4 for LDPI. Any other type, XDPI included, keeps its size and only
		// sets the aspect.
		if(ResolutionType == "MDPI")
		{
			Camera.main.orthographicSize = (Camera.main.orthographicSize / 640.0f) * 320.0f;
			Camera.main.aspect = 1.5f;
		} 
		else if (ResolutionType == "HDPI")
		{
			Camera.main.orthographicSize = (Camera.main.orthographicSize / 640.0f) * 480.0f;
			Camera.main.aspect = 1.66666666f;
		}
		else if (ResolutionType == "LDPI") 
		{
			Camera.main.orthographicSize = (Camera.main.orthographicSize / 640.0f) * 240.0f;
			Camera.main.aspect = 1.33333334f;
		}
		else 
		{
			Camera.main.aspect = 1.5f;
		}

		GameObject AllGameObj = GameObject.Find ("AllGameObject");

		gameSprites = GameController.controller.getGameSprites ();
		string sceneName = Application.loadedLevelName;
		// Both _A scenes load the sprite set of their base scene.
		if(Application.loadedLevelName == "Scene_11_A")
		{
			sceneName = "Scene_11";
		}
		if(Application.loadedLevelName == "Scene_13_A")
		{
			sceneName = "Scene_13";
		}
		SceneSprites = spriteResolver.loadAssets (sceneName);

		Align (AllGameObj.transform);

		Debug.Log("Application.dataPath" + Application.dataPath);
		Debug.Log("Date" + System.DateTime.Now.ToString("h:mm:ss tt"));


		spriteSet = true;
		// The "_A" variants go on from the hint step their base scene set on leaving.
		if (sceneName == Application.loadedLevelName)
		{
			GameController.controller.setHintVr (0);
		}
	}

	/// <summary>
	/// Recurses before handling a child, so each subtree is processed bottom-up; the root passed in
	/// is never moved or resized, only its descendants. The returned object is the transform's own,
	/// which the caller then handles.
	/// </summary>
	private GameObject Align(Transform parent)
	{
		for (int i = 0; i < parent.childCount; i++) 
		{
			
			GameObject child = Align (parent.GetChild(i));
			if (child != null) 
			{
				BoxCollider2D boxCol = child.GetComponent<BoxCollider2D> ();
				Vector3 pos = child.transform.localPosition;
				
				if (boxCol != null) {
					if(ResolutionType == "MDPI")
					{
						boxCol.size = new Vector2 (boxCol.size.x / 2.0f, boxCol.size.y / 2.0f);

					} 
					else if (ResolutionType == "HDPI")
					{
						boxCol.size = new Vector2 (boxCol.size.x/980.0f * 800.0f, boxCol.size.y/640.0f * 480.0f);
					}
					else if (ResolutionType == "LDPI") 
					{
						boxCol.size = new Vector2 (boxCol.size.x/980.0f * 320.0f, boxCol.size.y/640.0f * 240.0f);
					}
				}
					

				// MDPI halves both axes; HDPI maps 980 by 640 onto 800 by 480 and LDPI onto 320 by
				// 240. So x 490, y 320 becomes 400, 240 in HDPI and 160, 120 in LDPI; z is kept.
				if(ResolutionType == "MDPI")
				{
					pos = new Vector3 (pos.x / 2.0f, pos.y / 2.0f, pos.z);
				
				} 
				else if (ResolutionType == "HDPI")
				{
					pos = new Vector3 (pos.x /980.0f*800.0f, pos.y /640.0f* 480.0f, pos.z);
				}
				else if (ResolutionType == "LDPI") 
				{
					pos = new Vector3 (pos.x /980.0f* 320.0f, pos.y /640.0f* 240.0f, pos.z);
				}

				SpriteRenderer sprite = child.GetComponent<SpriteRenderer>();
				if(sprite != null)
				{
					spriteNameText = spriteNameText + child.name + ":" + sprite.name;
					spriteNameText = spriteNameText + " ";

					gameObjectsArr.Add(child);

					// Every match is assigned, so with duplicate names the last wins, and a
					// matching game sprite in the next loop overrides a scene sprite of the same
					// name.
					for(int j = 0 ; j < SceneSprites.Length ; j++)
					{
						if(child.name == SceneSprites[j].name)
						{
							sprite.sprite = null;
							sprite.sprite = SceneSprites[j];
						}

					}

					for(int j = 0 ; j < gameSprites.Length ; j++)
					{
						if(child.name == gameSprites[j].name)
						{
							sprite.sprite = null;
							sprite.sprite = gameSprites[j];
						}
					}


				}
				child.transform.localPosition = pos;
			} 
		}
		print ("gameObjectsArr: Count " + gameObjectsArr.Count);
		return parent.gameObject;

	}
	// Update is called once per frame
	void Update () {

	}

	public void setSceneDiffSprites(string[,] diffTextureArr)
	{
		// For an [n,2] array Length is 2n, so this walks the n rows. Column 0 names an object,
		// column 1 the sprite to show.
		for(int i = 0 ; i < diffTextureArr.Length/2 ; i++)
		{
			print ("setSceneDiffSprites: " + diffTextureArr[i,0] + " : " + getGameObject(diffTextureArr[i,0]) + " : " + gameObjectsArr.Count);

			SpriteRenderer sprite = getGameObject(diffTextureArr[i,0]).GetComponent<SpriteRenderer>();

			if(sprite != null)
			{
				// Cleared first, so a sprite name with no match leaves the renderer empty.
				sprite.sprite = null;

				for(int j = 0 ; j < SceneSprites.Length ; j++)
				{
					if(diffTextureArr[i,1] == SceneSprites[j].name)
					{
						sprite.sprite = SceneSprites[j];
						print ("sprt: " + SceneSprites[j].name);
					}
				}

			}
		}

	}

	public Sprite FindSprite(string name)
	{
		for(int i = 0 ; i < SceneSprites.Length ; i++)
		{
			if(name == SceneSprites[i].name)
			{
				return SceneSprites[i];
			}
		}

		return null;

	}

	/// <summary>
	/// Destroyed entries compare equal to null in Unity and are skipped.
	/// </summary>
	public GameObject getGameObject(string name)
	{
		for(int i = 0 ; i < gameObjectsArr.Count; i++)
		{
			if(gameObjectsArr[i] != null && gameObjectsArr[i].name == name)
			{
				return gameObjectsArr[i];
			}
		}

		return null;
	}

	public Sprite[] getSceneSprites(string[] sceneTextureArr)
	{
		// Result is parallel to the input; names with no scene sprite stay null.
		Sprite[] sprites = new Sprite[sceneTextureArr.Length];

		for(int j = 0 ; j < sceneTextureArr.Length; j++)
		{
			print ("getSceneSprites: " + SceneSprites.Length);

			for(int i = 0 ; i < SceneSprites.Length ; i++)
			{
				if(sceneTextureArr[j] == SceneSprites[i].name)
				{
					sprites[j] = SceneSprites[i];
				}
			}

		}

		return sprites;
	}

	public void AddSubScenes(string[] GameObjName)
	{	
		for (int i = 0; i < GameObjName.Length; i++) 
		{
			// GameObject.Find returns only active objects, so an inactive or missing name
			// registers a null entry.
			GameObject subScene = GameObject.Find(GameObjName[i]);
			GameSubScenes.Add(subScene);
			GameSubSceneName.Add(GameObjName[i]);
		}
	}

	/// <summary>
	/// Same as the string form, for objects already found (inactive ones included); each is
	/// registered under its own name.
	/// </summary>
	public void AddSubScenes(GameObject[] GameObjs)
	{
		for (int i = 0; i < GameObjs.Length; i++) 
		{
			GameSubScenes.Add(GameObjs[i]);
			GameSubSceneName.Add(GameObjs[i].name);
		}
	}

	public void HideAll()
	{
		for (int i = 0; i < GameSubScenes.Count; i++) {
			GameSubScenes[i].SetActive (false);
		}
	}

	/// <summary>
	/// Checks run in order for each entry: parent hidden, then ShowObj shown, then HideObj hidden.
	/// Passing the parent's name as ShowObj therefore shows it, and giving both the same name
	/// leaves it hidden. A shown sub-scene with an AudioSource has SoundClass play it.
	/// </summary>
	public void HideAndShowObject(string ShowObj, string HideObj = null)
	{

		for (int i = 0; i < GameSubScenes.Count; i++) 
		{

			if(GameSubSceneName[i] == 	ParentSceneName)
			{
				GameSubScenes[i].SetActive(false);
			}

			if(ShowObj != null && GameSubSceneName[i] == 	ShowObj)
			{
				GameSubScenes[i].SetActive(true);
				if(GameSubScenes [i].GetComponent<AudioSource> () != null)
				{
					SC.playSound (GameSubScenes [i]);
				}
			}

			if(HideObj != null && GameSubSceneName[i] == 	HideObj)
			{
				GameSubScenes[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Only entries registered under ParentSceneName end up active.
	/// </summary>
	public void showParent()
	{
		for (int i = 0; i < GameSubScenes.Count; i++) 
		{
			if(GameSubSceneName[i] == ParentSceneName)
			{
				GameSubScenes[i].SetActive(true);
			}
			else
			{
				GameSubScenes[i].SetActive(false);
			}
		}

	}
}
