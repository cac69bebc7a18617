using System;

/// <summary>
/// What GameController saves to inventory.dat and restores from it.
/// </summary>
[Serializable]
public class Config {

	public string completedLevel;
	public string hintUnlock;
	public string wtUnlock;
	public int wtVr;
	public int langSelVr;
	public bool rateUsSet;
}
