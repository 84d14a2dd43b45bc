/*
 * Fills the tournament results panel. SetResults first loads the localized title, button and
 * new-record texts. It then formats the saved rank and stage from TournamentData into localized
 * templates, fills the next-mission template, and shows the new-record object only when newRecord
 * is true. The static current is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentResults : MonoBehaviour {
	public static TournamentResults current;
	public Text ResultsTitleText;
	public Text CurrentRankText;
	public Text CurrentStargeText;
	public Text NextMissionText;
	public Text NewRecordText;
	public Text EndBattleBtnText;
	public GameObject NewRecordObject;

	void Awake () {
		current = this;
	}

	void SetStaticText () {
		ResultsTitleText.text = TournamentTextControl.GetTournamentText (TournamentTextControl.TournamentTextSort.results);
		EndBattleBtnText.text = LocalizedString.val (LocalizedString.TextKey.OK);
		NewRecordText.text = TournamentTextControl.GetTournamentText (TournamentTextControl.TournamentTextSort.newRecord);
	}

	public void SetResults (bool newRecord){
		SetStaticText ();
		string txt1 = TournamentTextControl.GetTournamentText (TournamentTextControl.TournamentTextSort.currentRank);
		CurrentRankText.text = string.Format (txt1, TournamentData.currentRank);

		string txt2 = TournamentTextControl.GetTournamentText (TournamentTextControl.TournamentTextSort.currentStage);
		CurrentStargeText.text = string.Format (txt2, TournamentData.TournamentStage);

		string txt3 = TournamentTextControl.GetTournamentText (TournamentTextControl.TournamentTextSort.nextMission);
		// The template receives the fixed arguments 1200 and "Manager cloth" for its two
		// placeholders.
		NextMissionText.text = string.Format (txt3, 1200, "Manager cloth");

		NewRecordObject.SetActive (newRecord);
	}


}
