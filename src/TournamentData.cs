/*
 * Static accessors for tournament values kept under one section of SaveData.data. When its key is
 * absent, each getter returns a default: rank -10, stage 1, hero HP 0 and tickets 0. Each setter
 * stores the value as a string and calls SaveData.save at once. Setting currentRank also raises
 * rankChangeEvent. setScoreAndCheckMaxScore keeps only the best stage reached.
 */
using UnityEngine;
using SimpleJSON;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class TournamentData : MonoBehaviour {
	private static readonly string TournamentData_Key = "TournamentData";
	private static readonly string currentRank_key = "currentRank";
	private static readonly string TournamentStage_key = "TournamentStage";
	private static readonly string HeroTempHp_key = "HeroTempHp";
	private static readonly string BossTicket_key = "BossTicket";

	public delegate void TournamentDataDelegate ();
	public static event TournamentDataDelegate rankChangeEvent;
	public static bool NowTournament = false;

	public static bool setScoreAndCheckMaxScore (int score){
		// Only a strictly higher score replaces the stored stage and returns true; an equal score
		// leaves it unchanged and returns false.
		if (score > TournamentStage){
			TournamentStage = score;
			return true;
		}

		return false;
	}

	public static ObscuredInt currentRank{
		get {
			ObscuredInt val = -10;
			if (SaveData.data [TournamentData_Key] [currentRank_key] != null) {
				val = SaveData.data [TournamentData_Key] [currentRank_key].AsInt;
			}
			return val;
		}
		set {
			SaveData.data [TournamentData_Key] [currentRank_key] = value.ToString();
			SaveData.save ();

			if (rankChangeEvent != null){
				rankChangeEvent ();
			}
		}
	}

	public static ObscuredInt TournamentStage{
		get {
			ObscuredInt val = 1;
			if (SaveData.data [TournamentData_Key] [TournamentStage_key] != null) {
				val = SaveData.data [TournamentData_Key] [TournamentStage_key].AsInt;
			}
			return val;
		}
		set {
			SaveData.data [TournamentData_Key] [TournamentStage_key] = value.ToString();
			SaveData.save ();
		}
	}

	public static long HeroTempHp {
		get{
			long val = 0;
			if (SaveData.data [TournamentData_Key] [HeroTempHp_key] != null) {
				// The value is stored as a string and parsed with Convert.ToInt64, which throws if
				// the text is not numeric.
				val = Convert.ToInt64 (SaveData.data [TournamentData_Key] [HeroTempHp_key].Value);
			}
			return val;
		}
		set {
			SaveData.data [TournamentData_Key] [HeroTempHp_key] = value.ToString ();
			SaveData.save ();
		}
	}

	public int BossticketCount (int stage){
		// One ticket is needed up to stage 10, then stage / 10 + 1. Stage 10 gives 1, stage 11
		// gives 2 and stage 25 gives 3.
		int count = 1;
		if (stage > 10){
			count = (stage / 10) + 1;
		}
		return count;
	}

	public static ObscuredInt BossTicket{
		get {
			ObscuredInt val = 0;
			if (SaveData.data [TournamentData_Key] [BossTicket_key] != null) {
				val = SaveData.data [TournamentData_Key] [BossTicket_key].AsInt;
			}
			return val;
		}
		set {
			SaveData.data [TournamentData_Key] [BossTicket_key] = value.ToString();
			SaveData.save ();
		}
	}
}
