/*
 * Reports stage progress, fairy stone spending by usage, time stones used for time travel and
 * monetized amounts, only as Unity console logs.
 */
using UnityEngine;

public static class BSAnalytics {

	public enum FairyStoneUsage {
		Manager_Speed,
		Fairybless
	}

	public static void StageTracking() {
		Debug.Log("Analytics Stage : " + (int)GameData.CurrentStage);
	}

	public static void FairyStoneTracking(FairyStoneUsage usage, int amount) {
		Debug.Log("Analytics FairyStone : " + usage + " " + amount);
	}

	public static void TimeTrevel(int timeStone) {
		Debug.Log("Analytics TimeTravel : " + timeStone);
	}

	public static void Monetize(int amount) {
		Debug.Log("Analytics Monetize : " + amount);
	}
}
