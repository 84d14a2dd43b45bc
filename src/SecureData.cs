using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Keeps an obscured second copy of guarded save values; a value read back that differs from its
/// copy was changed outside the game.
/// </summary>
public class SecureData
{
	static Dictionary<string, ObscuredInt> copies = new Dictionary<string, ObscuredInt>();

	public static void saveSecureData(ObscuredInt value, string key)
	{
		copies[key] = value;
	}

	/// <summary>
	/// The first check of a key after a load takes the value as its copy.
	/// </summary>
	public static bool checkMemoryHack(ObscuredInt value, string key)
	{
		ObscuredInt copy;
		if (!copies.TryGetValue(key, out copy))
		{
			copies[key] = value;
			return false;
		}
		return (int)copy != (int)value;
	}

	public static void Clear()
	{
		copies.Clear();
	}
}
