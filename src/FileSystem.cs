/*
 * Builds per-platform file paths and stores text encrypted with AES.aesKey through Encrypt and
 * Decrypt string extensions, kept in .txt files, Resources assets or PlayerPrefs. WriteFile and
 * ReadFile share pathForDocumentsFile and the ".txt" suffix, so a name written by one is read back
 * by the other. Missing data comes back as the text "null" from ReadFile but as an empty string
 * from GetPlayerPrefsData.
 */
using UnityEngine;
using System.IO;

public class FileSystem
{
	public static readonly string saveDataFile = "saveData.dat";
	private static readonly string BackUp_Key = "BackUp";
	
	public static string pathForDocumentsFile(string filename)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Parses the major number from the last space-separated token of the OS string, e.g.
			// "iPhone OS 7.1.2" gives 7 and the older branch; int.Parse throws if that part is not
			// numeric.
			string[] osVersionArray = SystemInfo.operatingSystem.Split(' ');
			string osVersion = osVersionArray[osVersionArray.Length-1];
			string[] osVersionArray2 = osVersion.Split('.');
			int iosMain = int.Parse(osVersionArray2[0]);

			string path = string.Empty;
			if(iosMain < 8)
			{
				// Drops the last five characters of dataPath, then its last path segment, and
				// places the file in a Documents folder there.
				string sPath = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
				sPath = sPath.Substring(0, sPath.LastIndexOf('/'));
				path = Path.Combine(Path.Combine(sPath, "Documents"), filename);

			}else{
				Debug.Log("ios 8 FilePath : "+Application.persistentDataPath);
				path = Path.Combine(Application.persistentDataPath, filename);
			}
			return path;
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			string path = Application.persistentDataPath;
			// Uses the parent folder of persistentDataPath rather than that folder itself.
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(path, filename);
		}
		else
		{
			// Other platforms place the file beside the data folder, e.g. "/proj/Assets" gives
			// "/proj/saveData.dat".
			string path = Application.dataPath;
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(path, filename);
		}
	}
	
	public static void WriteFile(string fileName, string fileContents)
	{
		string encryptText = fileContents.Encrypt(AES.aesKey);
		string writeFilePath = string.Format("{0}.txt", fileName);
		
		StreamWriter sr = File.CreateText(FileSystem.pathForDocumentsFile(writeFilePath));
		sr.Write(encryptText);
		sr.Close();
	}
	
	public static string ReadFile(string fileName)
	{
		string encryptText = string.Empty;
		
		string readFilePath = string.Format("{0}.txt", fileName);
		if (File.Exists(FileSystem.pathForDocumentsFile(readFilePath)))
		{
			FileInfo fileInfo = new FileInfo(FileSystem.pathForDocumentsFile(readFilePath));
			StreamReader sr = fileInfo.OpenText();
			encryptText = sr.ReadToEnd();
			sr.Close();			
		}
		else
		{
			Debug.Log(fileName + " :file not exist");	
		}
		string dataText = string.Empty;
		if(string.IsNullOrEmpty(encryptText))
		{
			// Absent or empty files yield the four-letter string "null", not a null reference, so
			// callers must compare against that text.
			dataText = "null";
		}
		else
		{
			dataText = encryptText.Decrypt(AES.aesKey);			
		}
		
		return dataText;
	}
	
	public static string ReadResourceFile(string fileName)
	{
		// Resources.Load takes the name without extension and returns null when nothing matches;
		// the cast throws if the asset is not a TextAsset.
		TextAsset textAsset = (TextAsset)Resources.Load(fileName);
		string encryptText = textAsset.text;
		return encryptText.Decrypt(AES.aesKey);
	}
	public static string ReadResourceOriginalFile(string fileName)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(fileName);
		return textAsset.text;
	}

	public static void EncryptFile(string fileName)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(fileName);
		string dataText = textAsset.text;
		SaveResourceFile(fileName+"Encrypt", dataText);
	}
	
	public static void SaveResourceFile(string fileName, string fileContents)
	{
		string encryptText = fileContents.Encrypt(AES.aesKey);
		string writeFilePath = string.Format("{0}.txt", fileName);
		
		// A relative path, so it resolves against the working directory, which is the project root
		// when run in the editor.
		StreamWriter sr = File.CreateText("Assets/Resources/"+writeFilePath);
		sr.Write(encryptText);
		sr.Close();
	}
	
	public static string resourcesPath(string filename)
	{
		string path = Application.dataPath;
		path = path.Substring(0, path.LastIndexOf('/'));
		return Path.Combine(path, filename);
	}
	
	public static void SavePlayerPrefs(string dataStr)
	{
		string encryptText = dataStr.Encrypt(AES.aesKey);
		PlayerPrefs.SetString(BackUp_Key, encryptText);
	}
	
	public static string GetPlayerPrefsData()
	{
		// GetString returns an empty string for an absent key, which leads to an empty result
		// here.
		string encryptText = PlayerPrefs.GetString(BackUp_Key);
		if(string.IsNullOrEmpty(encryptText))
		{
			encryptText = string.Empty;	
		}
		else
		{
			encryptText = encryptText.Decrypt(AES.aesKey);
		}
		return encryptText;
	}
}
