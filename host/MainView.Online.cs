// The online parts as MainView's scene file holds them: the loading covers shut; the setting view
// shut until its button opens it, holding the nickname input (its placeholder inside), the
// nickname text, the cloud buttons and the battery toggle; the consent panel shut until the code
// shows it, holding its two toggles; the tournament's cover, play UI, timer and results shut
// until a run shows them; the ranking tab on, showing the rank list.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	static partial class MainView
	{
		static partial void Online(GameObject root)
		{
			SettingControl setting = Scenes.Get<SettingControl>();
			Into(setting.NickNameInput.gameObject, setting.NickNamePlaceHold);
			Into(setting.SettingView.gameObject, setting.NickNameInput, setting.NickNameText, setting.BatteryModeToggle);
			foreach (GameObject cloud in setting.CloudBtns) cloud.transform.SetParent(setting.SettingView.transform, false);
			setting.SettingView.gameObject.SetActive(false);
			setting.Loading.SetActive(false);
			Scenes.Get<BackupData>().LoadingObject.SetActive(false);
			Scenes.Get<InAppControl>().Cover.SetActive(false);
			PolicyControl policy = Scenes.Get<PolicyControl>();
			Into(policy.PolicyObject, policy.PolicyOK, policy.PrivacyOK);
			policy.PolicyObject.SetActive(false);
			Buttons["PolicyControl policy"] = policy.PolicyOK.gameObject;
			Buttons["PolicyControl privacy"] = policy.PrivacyOK.gameObject;

			TournamentControl tournament = Scenes.Get<TournamentControl>();
			Into(tournament.TournamentUI, tournament.BattleEndBtnText);
			tournament.CoverObject.SetActive(false);
			tournament.TournamentUI.SetActive(false);
			tournament.TournamentResultsTransform.localScale = Vector3.zero;
			tournament.TournamentResultsTransform.gameObject.SetActive(false);
			Buttons["TournamentControl EndBattleBtnClicked"] = tournament.TournamentUI;
			Buttons["TournamentControl EndBtn"] = tournament.TournamentResultsTransform.gameObject;
			TournamentResults results = Scenes.Get<TournamentResults>();
			Into(results.NewRecordObject, results.NewRecordText);
			Into(tournament.TournamentResultsTransform.gameObject, results);
			TournamentTimer timer = Scenes.Get<TournamentTimer>();
			Into(timer.TimerObject, timer.TimerText1, timer.TimerText2);
			timer.TimerObject.SetActive(false);

			foreach (TournamentToggleItem tab in root.GetComponentsInChildren<TournamentToggleItem>(true))
				if (tab.sort == TournamentToggleItem.TmSort.ranking)
				{
					tab.ToggledItem = Scenes.Get<RankScrollControl>().gameObject;
					tab.GetComponent<Toggle>().isOn = true;
				}
		}
	}
}
