/*
 * Maps each TournamentTextSort member to a localized string by looking up its name in the
 * tournament text file; names must match that file's key column.
 */
using UnityEngine;

public class TournamentTextControl : MonoBehaviour {

    public enum TournamentTextSort
    {
        tourmentStart,
        quitBossBattle,
        tourmentEnd,
        newRecord,
        currentStage,
        currentRank,
        nextMission,
        results,
    }

    public static string GetTournamentText(TournamentTextSort sort)
    {
        return TextParser.GetTournamentText(sort.ToString());
    }

}
