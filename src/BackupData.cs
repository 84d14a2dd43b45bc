/*
 * Talks to the game's backup server: it logs the player in with a platform account id and name,
 * uploads an AES-encrypted save, restores a save, and registers a nickname. Each request puts its
 * completion and error handlers into the inherited RequestEnd and RequestError fields and its
 * result into response, and the handler then compares response.text with plain reply strings. The
 * account id and name are read from GameData, where LogInToBSServer stores them; saving, restoring
 * and nickname calls send nothing while that id is empty. Results reach other code through the
 * static events and the PlayerPrefs-backed bonusData.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class BackupData : WebAccess {

	public GameObject LoadingObject;

	private static BackupData _instance;
	/// <summary>
	/// The first read finds a BackupData already in the scene or creates a GameObject named
	/// BackupData that holds one. Later reads return the cached component while Unity still reports
	/// it as alive.
	/// </summary>
	public static BackupData Instance
	{
		get
		{
			if( !_instance )
			{
				_instance = FindObjectOfType(typeof(BackupData)) as BackupData;
				
				if( !_instance )
				{
					_instance = new GameObject("BackupData").AddComponent(typeof(BackupData)) as BackupData;
				}
			}
			return _instance;
		}
	}

	// Backup Delegate
	public delegate void BackupDelegate(string log);
	public static event BackupDelegate savedataEvent;
	public static event BackupDelegate saveErrorEvent;
	public static event BackupDelegate nickNameOkEvent;
	public static event BackupDelegate nickNameExistEvent;
	
	public delegate void BackUpDataDelegate();
	/// <summary>
	/// Raised every time bonusData is assigned, so every login reply, ERROR included, triggers it;
	/// the login error handler does not assign bonusData, so it does not.
	/// </summary>
	public static event BackUpDataDelegate loginCompleteEvent;
	
	// String Kyes
	private static readonly string OK = "OK";
	public static readonly string SAVEOK = "SAVEOK";
	private static readonly string NODATA = "NODATA";
	private static readonly string ERROR = "ERROR";
	
	private static readonly string gamecenter_id = "gamecenter_id";
	private static readonly string gamecenter_name = "gamecenter_name";
	private static readonly string save_data = "save_data";
	private static readonly string nick_name = "nickName";
	
	// URL path
	private static readonly string logInUrl = "login";
	private static readonly string savedataUrl = "savedata";
	private static readonly string restoreUrl = "restore";
	private static readonly string nickNameUrl = "nickname";
	
	private static readonly string nickNameExist = "EXIST";
	
	private static readonly string bonusData_key = "bonusData";


#region LogIn Server
	/// <summary>
	/// Stores the account and sets the login flag before anything else, so later saves and restores
	/// are allowed even when no request goes out. A null or empty id skips both the request and the
	/// loading object.
	/// </summary>
	public void LogInToBSServer(string id, string name) {
		GameData.gamecenter_id = id;
		GameData.gamecenter_name = name;
		GameData.nowLogInFlag = true;

		if(string.IsNullOrEmpty(id) == false) {
			if(LoadingObject != null) {
				LoadingObject.SetActive(true);
			}

			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic.Add(gamecenter_id, id);
			dic.Add(gamecenter_name, name);

			// The handlers live in shared fields, so the request that set them last decides which
			// method reads response.
			RequestEnd = LogInRequestEnd;
			RequestError = Instance.LogInError;
			response = POST(logInUrl, dic);
		}
	}
	
	private void LogInError() {
		if(LoadingObject != null) {
			LoadingObject.SetActive(false);
		}
		
		GameData.nowLogInFlag = true;
	}
	
	private void LogInRequestEnd() {
		if(LoadingObject != null) {
			LoadingObject.SetActive(false);
		}
		
		// ERROR and SAVEOK both clear the stored bonus data, and any other reply text is kept as
		// bonus data. Each path writes bonusData and so raises loginCompleteEvent.
		string log = response.text;
		if(log == ERROR) {
			// inter error;
			bonusData = string.Empty;
			GameData.nowLogInFlag = true;
		} else if(log == SAVEOK)
		{
			// New Account;
			bonusData = string.Empty;
			GameData.nowLogInFlag = true;
		}
		else
		{
			GameData.nowLogInFlag = true;
			// read Data from Server
			bonusData = log;

		}
	}

#endregion LogIn Server

	/// <summary>
	/// Stored in PlayerPrefs under bonusData_key, so a read with nothing stored gives an empty
	/// string. A write saves PlayerPrefs at once and then raises loginCompleteEvent.
	/// </summary>
	public static string bonusData {
		get {
			return PlayerPrefs.GetString(bonusData_key);
		}
		set {
			PlayerPrefs.SetString(bonusData_key, value);
			PlayerPrefs.Save();
			
			if(loginCompleteEvent != null) {
				loginCompleteEvent();
			}
		}
	}
	
	public static void SavedataToBSServer() {
		
		// Does nothing when cheating is detected or the login flag is clear. SaveActucal runs
		// before SaveData.data is read for the upload.
		if(SecureControl.isCheating() == false &&
		   GameData.nowLogInFlag == true) {

			SaveData.SaveActucal();

			string gc_id = GameData.gamecenter_id;
			string gc_name = GameData.gamecenter_name;
		
			Debug.Log("ID : " + gc_id);
			if(string.IsNullOrEmpty(gc_id) == false) {
				string data = SaveData.data.ToString();

				string backup = FileSystem.GetPlayerPrefsData();

				// The save JSON text is encrypted with AES.aesKey and sent as save_data beside the
				// account fields; RestoreStart decrypts it with the same key.
				string encrypted = AES.Encrypt(data, AES.aesKey);

				Dictionary<string, string> dic = new Dictionary<string, string>();
				dic.Add(gamecenter_id, gc_id);
				dic.Add(gamecenter_name, gc_name);

				dic.Add(save_data, encrypted);

				// Static, so it reaches the shared handler and response fields through Instance.
				Instance.RequestEnd = Instance.SaveDataEnd;
				Instance.RequestError = Instance.SaveDataError;
				Instance.response = Instance.POST(savedataUrl, dic);
			}
		}
	}

	private void SaveDataError() {
		if(saveErrorEvent != null) {
			saveErrorEvent(response.text);
		}
	}

	private void SaveDataEnd() {
		string log = response.text;
		if(savedataEvent != null) {
			savedataEvent(log);
		}
	}

#region Restore Server
	public static void RestoreData() {
		if(GameData.nowLogInFlag) {
			// Asks for confirmation and passes RestoreFromBSServer as the popup's callback.
			// Without the login flag, only a server error message is shown.
			PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.RestoreData), LocalizedString.val(LocalizedString.TextKey.No), LocalizedString.val(LocalizedString.TextKey.Yes), null, Instance.RestoreFromBSServer);
		} else {
			PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.SeverError), LocalizedString.val(LocalizedString.TextKey.OK), null);
		}
	}

	private void RestoreFromBSServer() {
		// The indicator started here is stopped by stopIndicator, which each failure popup
		// receives as its callback.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		string gc_id = GameData.gamecenter_id;
		string gc_name = GameData.gamecenter_name;

		if(string.IsNullOrEmpty(gc_id) == false) {
			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic.Add(gamecenter_id, gc_id);
			dic.Add(gamecenter_name, gc_name);
			RequestEnd = RestoreStart;
			RequestError = RestoreError;
			response = POST(restoreUrl, dic);
		
		} else {
			PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NoData), LocalizedString.val(LocalizedString.TextKey.OK), stopIndicator);
		}
	}

	private void RestoreStart() {
		// The reply is either the NODATA or ERROR text, or JSON whose first element holds the
		// encrypted save under save_data.
		string aesData = response.text;
		
		if(aesData == NODATA) {
			// no data
			Time.timeScale = 1;
			PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NoData), LocalizedString.val(LocalizedString.TextKey.OK), stopIndicator);
		} else if(aesData == ERROR) {
			Time.timeScale = 1;
			PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.RestoreError), LocalizedString.val(LocalizedString.TextKey.OK), stopIndicator);
		} else {
			JSONNode main = JSON.Parse(aesData);

			string dataStr = main [0] [ save_data ].Value;

			Debug.Log("dataStr : " + dataStr);

			if(string.IsNullOrEmpty(dataStr) == false) {
				// Decrypt
				string decrpytedData = AES.Decrypt(dataStr, AES.aesKey);
				JSONNode restore = JSON.Parse(decrpytedData);

				SaveData.data = restore;
				SaveData.save();

				FileSystem.SavePlayerPrefs(decrpytedData);

				Application.Quit();
			} else {
				Time.timeScale = 1;
				PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NoData), LocalizedString.val(LocalizedString.TextKey.OK), stopIndicator);
			}
		}
	}

	private void RestoreError() {
		PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.RestoreError), LocalizedString.val(LocalizedString.TextKey.OK), stopIndicator);
	}

	private void stopIndicator() {
		Handheld.StopActivityIndicator();
	}
#endregion Restore Server

#region NickName
	/// <summary>
	/// Needs the stored account id. Without it, a sign-in warning for Android or iPhone is shown
	/// instead, and on any other platform the warning text is empty.
	/// </summary>
	public void SendNickName(string nickName) {
		string gc_id = GameData.gamecenter_id;
		string gc_name = GameData.gamecenter_name;
		
		Debug.Log("ID : " + gc_id);
		if(string.IsNullOrEmpty(gc_id) == false) {
			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic.Add(gamecenter_id, gc_id);
			dic.Add(gamecenter_name, gc_name);
			dic.Add(nick_name, nickName);
			RequestEnd = inputNickNameEnd;
			// No error handler is set, so a failed request gets no popup from this class.
			RequestError = null;
			response = Instance.POST(nickNameUrl, dic);
			
		} else {
			string warnning = string.Empty;
			if(Application.platform == RuntimePlatform.Android) {
				warnning = LocalizedString.val(LocalizedString.TextKey.GooglePlayLoginWarnnig);
			}
			if(Application.platform == RuntimePlatform.IPhonePlayer) {
				warnning = LocalizedString.val(LocalizedString.TextKey.GameCenterLogIn);
			}
			
			PopUpControl.Show(string.Empty, warnning, LocalizedString.val(LocalizedString.TextKey.OK), null);
		}
	}
	
	private void inputNickNameEnd() {
		string log = response.text;
		// EXIST means the name is taken and ERROR means a server failure. Any other text is taken
		// as the accepted nickname, stored in GameData.nickName and passed to nickNameOkEvent.
		if(log == nickNameExist) {
			PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.NickExist), LocalizedString.val(LocalizedString.TextKey.OK), null);
			if(nickNameExistEvent != null) {
				nickNameExistEvent(string.Empty);
			}
		} else if(log != ERROR) {
			GameData.nickName = log;
			if(nickNameOkEvent != null) {
				nickNameOkEvent(log);
			}
		} else { // inter error
			PopUpControl.Show(string.Empty, LocalizedString.val(LocalizedString.TextKey.InternetError), LocalizedString.val(LocalizedString.TextKey.OK), null);
		}
	}
#endregion NickName

}
