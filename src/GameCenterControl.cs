using UnityEngine;

public static class GameCenterControl {

	private static readonly string leaderboardId = "stage_leaderboard";

	public static void SignIn() {
		Social.localUser.Authenticate((bool success) => {
			if(success) {
				BackupData.Instance.LogInToBSServer(Social.localUser.id, Social.localUser.userName);
			} else {
				Debug.Log("GameCenter SignIn Failed");
			}
		});
	}

	// The quit prompt's Yes: saves, uploads and quits once the upload has its reply.
	public static void Autosave() {
		WWW sent = BackupData.Instance.response;
		BackupData.savedataEvent += quit;
		BackupData.saveErrorEvent += quit;
		PurchaseSave();
		// No request went out (no login or a cheat flag): quit at once.
		if(BackupData.Instance.response == sent) {
			quit(string.Empty);
		}
	}

	private static void quit(string log) {
		BackupData.savedataEvent -= quit;
		BackupData.saveErrorEvent -= quit;
		Application.Quit();
	}

	public static void PurchaseSave() {
		SaveData.SaveActucal();
		BackupData.SavedataToBSServer();
	}

	public static void ShowLeaderBoard() {
		Social.ShowLeaderboardUI();
	}

	public static void ReportScore(int score) {
		Social.ReportScore(score, leaderboardId, (bool success) => {
			Debug.Log("ReportScore " + score + " : " + success);
		});
	}
}
