// Stand-in for PlayerPrefsX (the PlayerPrefs helper script): bools kept in PlayerPrefs as 1/0.
using UnityEngine;

public partial class PlayerPrefsX
{
	public static bool GetBool(string name) { return PlayerPrefs.GetInt(name, 0) == 1; }
	public static bool SetBool(string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
		return true;
	}
}
