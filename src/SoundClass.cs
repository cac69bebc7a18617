using UnityEngine;

/// <summary>
/// Plays the sound effect an object carries on its AudioSource; sits on each level's Main Camera.
/// </summary>
public class SoundClass : MonoBehaviour {

	/// <summary>
	/// Plays go's AudioSource when it has one. getSoundOn() true means effects are switched off
	/// (Setting's "SettingSound"), and then nothing plays.
	/// </summary>
	public void playSound(GameObject go)
	{
		if (GameController.controller.getSoundOn ())
		{
			return;
		}
		AudioSource audio = go.GetComponent<AudioSource> ();
		if (audio != null)
		{
			audio.Play ();
		}
	}
}
