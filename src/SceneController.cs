using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sets the home screen up as GameClass does a level: on HomeScene's Main Camera, it loads the
/// "HomeScene" sprite set, gives each object under AllGameObject the sprite of its name and
/// registers the objects by name.
/// </summary>
public class SceneController : MonoBehaviour {

	private Sprite[] SceneSprites = new Sprite[0];
	private List<GameObject> gameObjectsArr = new List<GameObject>();

	/// <summary>
	/// Called from GameController.Awake, before Load; ends by gathering the game-wide sprites
	/// (GameController.hideUpdates), which come from this set.
	/// </summary>
	public void InitSceneController()
	{
		SceneSprites = GameController.controller.getSpriteResolver ().loadAssets ("HomeScene");
		GameObject AllGameObj = GameObject.Find ("AllGameObject");
		if (AllGameObj != null)
		{
			Register (AllGameObj.transform);
		}
		// The games panel is a root of its own, kept across scenes; AdsPanelScript asks for its parts.
		GameObject gamesPanel = GameObject.Find ("GamesPanel");
		gameObjectsArr.Add (gamesPanel);
		Register (gamesPanel.transform);
		GameController.controller.hideUpdates ();
	}

	/// <summary>
	/// Every descendant, inactive ones included, is registered; a SpriteRenderer whose object
	/// shares a sprite's name gets that sprite.
	/// </summary>
	private void Register(Transform parent)
	{
		for (int i = 0; i < parent.childCount; i++) 
		{
			GameObject child = parent.GetChild (i).gameObject;
			gameObjectsArr.Add (child);
			SpriteRenderer sprite = child.GetComponent<SpriteRenderer> ();
			if (sprite != null)
			{
				for (int j = 0; j < SceneSprites.Length; j++)
				{
					if (child.name == SceneSprites[j].name)
					{
						sprite.sprite = SceneSprites[j];
					}
				}
			}
			Register (child.transform);
		}
	}

	public GameObject getGameObject(string name)
	{
		for (int i = 0; i < gameObjectsArr.Count; i++)
		{
			if (gameObjectsArr[i] != null && gameObjectsArr[i].name == name)
			{
				return gameObjectsArr[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Result is parallel to the input; names with no match leave a null entry.
	/// </summary>
	public Sprite[] getSceneSprites(string[] sceneTextureArr)
	{
		Sprite[] sprites = new Sprite[sceneTextureArr.Length];
		for (int j = 0; j < sceneTextureArr.Length; j++)
		{
			for (int i = 0; i < SceneSprites.Length; i++)
			{
				if (sceneTextureArr[j] == SceneSprites[i].name)
				{
					sprites[j] = SceneSprites[i];
				}
			}
		}
		return sprites;
	}
}
