using UnityEngine;

/// <summary>
/// Loads a named set of sprites: a scene's ("Scene_01".."Scene_14", "HomeScene") or a shared one
/// ("Ad", "NumberPin", "NumberPanel"), each a folder of Resources; a sprite has its file's name.
/// Also scales the reference layout (980 by 640) to the current screen.
/// </summary>
public class SpriteResolver : MonoBehaviour {

	private const float AlignedSizeX = 980.0f;
	private const float AlignedSizeY = 640.0f;

	/// <summary>
	/// Never null: a set with no sprites gives an empty array.
	/// </summary>
	public Sprite[] loadAssets(string name)
	{
		Sprite[] sprites = Resources.LoadAll<Sprite> (name);
		if (sprites == null)
		{
			sprites = new Sprite[0];
		}
		return sprites;
	}

	/// <summary>
	/// A width of the reference layout on the current screen; the same at 980 pixels wide.
	/// </summary>
	public float convertWidth(float width)
	{
		return width * Screen.width / AlignedSizeX;
	}

	/// <summary>
	/// A height of the reference layout on the current screen; the same at 640 pixels high.
	/// </summary>
	public float convertHeight(float height)
	{
		return height * Screen.height / AlignedSizeY;
	}
}
