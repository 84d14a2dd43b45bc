using UnityEngine;
using SimpleJSON;

/// <summary>
/// The whole save as one JSON tree, read from the encrypted save file on first use; save() writes
/// the tree back at once, so the file is always current.
/// </summary>
public class SaveData
{
	static JSONNode _data;

	/// <summary>
	/// Assigning a tree (a restore, or null to reload from the file) also drops SecureData's
	/// copies, which belong to the tree they were taken from.
	/// </summary>
	public static JSONNode data
	{
		get
		{
			if (_data == null)
			{
				string text = FileSystem.ReadFile(FileSystem.saveDataFile);
				_data = text == "null" ? new JSONClass() : JSON.Parse(text);
			}
			return _data;
		}
		set
		{
			_data = value;
			SecureData.Clear();
		}
	}

	public static void save()
	{
		SaveActucal();
	}

	public static void SaveActucal()
	{
		FileSystem.WriteFile(FileSystem.saveDataFile, data.ToString());
	}
}
