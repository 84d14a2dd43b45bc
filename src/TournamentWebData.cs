/*
 * Exchanges tournament data with the leaderboard server through WebAccess POST. Each request
 * overwrites RequestEnd with its completion handler and stores its reply in response.
 * SendScoreData posts the nickname and score, then calls the caller's callback.
 * GetUserRankAndLeaderboard chains two requests: the rank reply is saved to
 * TournamentData.currentRank, the leaderboard request follows 0.1 s later, and its raw text is
 * passed to the callback. The test helpers post random scores for numbered nicknames.
 */
using UnityEngine;
using System.Text;
using System;
using System.Collections.Generic;
using SimpleJSON;

public class TournamentWebData : WebAccess {
	public static TournamentWebData current;
	private static readonly string SendScroreURL = "getuserscore";
	private static readonly string GetUserRankURL = "getuserrank";
	private static readonly string GetAllRankURL = "getLeaderboard";
	private System.Action SendScoreDataCallBack;
	private string nickName {
		get {
			return GameData.nickName;
		}
	}

	void Awake () {
		current = this;
	}

	// Use this for initialization
	void Start () {
	
	}

	private int nickInt;
	private int testUserCount = 10;
	void testSendCurrentData () {
		SendScoreData (1747, null);
	}
	void testSendData () {
		// The integer Range excludes 15000, so scores fall between 1 and 14999. Nicknames run from
		// nickInt 0 up to testUserCount - 1, and each reply schedules the next post after 0.1 s.
		int score = UnityEngine.Random.Range (1, 15000);
		string nick = nickInt.ToString ();
		Debug.Log ("nickName : " + nickInt);
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		postHeader.Add ("nickName", nick);
		postHeader.Add ("score", score.ToString());
		RequestEnd = new WebDataDelegate (testSendDataEnd);
		response = POST (SendScroreURL, postHeader);
	}
	void testSendDataEnd () {
		nickInt++;
		if (nickInt < testUserCount){
			Invoke ("testSendData", 0.1f);
		}
		Debug.Log ("testSendDataEnd : " + response.text);
	}

	/// <summary>
	/// The two helpers convert between text and Base64 using UTF-8 bytes.
	/// </summary>
	string encodeBase64String (string inputText){
		byte[] bytesToEncode = Encoding.UTF8.GetBytes (inputText);
		string returnText =  Convert.ToBase64String (bytesToEncode);
		return returnText;
	}
	string decodeBase64String (string encodedText){
		byte[] decodedBytes = Convert.FromBase64String (encodedText);
		string returnText = Encoding.UTF8.GetString (decodedBytes);
		return returnText;
	}

	public void SendScoreData (int score,  System.Action callBack){
		SendScoreDataCallBack = null;
		SendScoreDataCallBack = callBack;
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		postHeader.Add ("nickName", nickName);
		postHeader.Add ("score", score.ToString());
		RequestEnd = new WebDataDelegate (SendScroreEnd);
		response = POST (SendScroreURL, postHeader);
	}

	void SendScroreEnd () {
		Debug.Log (response.text);
		if (SendScoreDataCallBack != null){
			SendScoreDataCallBack ();
		}
	}

	System.Action<string> getUserRankDataCallback;
	bool NowGetAllData = false;
	public void GetUserRankAndLeaderboard (System.Action<string> callback ){
		getUserRankDataCallback = null;
		getUserRankDataCallback = callback;
		NowGetAllData = true;
		GetUserRank ();
	}

	void GetUserRank () {
		// With an empty nickname no request is sent, so the callback never fires and NowGetAllData
		// stays true.
		if (!string.IsNullOrEmpty (nickName) ) {
			Dictionary<string, string> postHeader = new Dictionary<string, string> ();
			postHeader.Add ("nickName", nickName);
			RequestEnd = new WebDataDelegate (GetUserRankEnd);
			response = POST (GetUserRankURL, postHeader);
		}
	}
	void GetUserRankEnd () {
		JSONNode jdata =  JSONNode.Parse (response.text);
		int currentRank =  jdata ["rank"].AsInt;
		TournamentData.currentRank = currentRank;

		// NowGetAllData is set only by GetUserRankAndLeaderboard. It is cleared in
		// GetLeaderboardEnd, and only when a callback was given.
		if (NowGetAllData){
			Invoke ("GetLeaderboard", 0.1f);
		}
	}

	void GetLeaderboard () {
		Dictionary<string, string> postHeader = new Dictionary<string, string> ();
		postHeader.Add ("nickName", nickName);
		RequestEnd = new WebDataDelegate (GetLeaderboardEnd);
		response = POST (GetAllRankURL, postHeader);
	}
	void GetLeaderboardEnd () {
		Debug.Log ("Leaderboard Data : " + response.text);
		if (getUserRankDataCallback != null){
			getUserRankDataCallback (response.text);
			NowGetAllData = false;
		}
	}
}
