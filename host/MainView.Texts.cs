// The talk and text parts as MainView's scene file holds them: the talk panel shut until a talk
// shows it, holding the portraits and the line (a tap on it calls NextTalk); the balloons shut; the
// pop-up shut, holding its title, text and buttons (OK and Cancel call their methods); the news
// line in its notification; the setting view holding the menu's captions, the sound toggles and the
// language picker (its panel shut until its button opens it); time travel's sheet shut, holding its
// texts; the menu's tab bar in the game UI; the dev labels in the dev UI.
using UnityEngine;

namespace Host
{
	static partial class MainView
	{
		static partial void Texts(GameObject root)
		{
			CommunicationControl talk = Scenes.Get<CommunicationControl>();
			Into(talk.ComPanel, talk.TalkerLeftImage, talk.TalkerRightImage, talk.TextShadow, talk.ChatText);
			talk.ComPanel.SetActive(false);
			talk.HeroTalkBalloon.gameObject.SetActive(false);
			talk.SlaveTalkBalloon.gameObject.SetActive(false);
			Buttons["CommunicationControl NextTalk"] = talk.ComPanel;

			PopUpControl pop = Scenes.Get<PopUpControl>();
			Into(pop.OKBtn.gameObject, pop.OKBtnLabel);
			Into(pop.CancelBtn.gameObject, pop.CancelBtnLabel);
			Into(pop.PopUpObject, pop.TitleLabel, pop.ContextLabel, pop.OKBtn, pop.CancelBtn);
			Into(pop.PopUpPanel, pop.PopUpObject.transform);
			pop.PopUpObject.transform.localScale = Vector3.zero;
			pop.PopUpPanel.SetActive(false);
			Buttons["PopUpControl OKBtnClicked"] = pop.OKBtn.gameObject;
			Buttons["PopUpControl CancelBtnClicked"] = pop.CancelBtn.gameObject;

			NewsControl news = Scenes.Get<NewsControl>();
			Into(news.Notification, news.Shadow, news.Dailynews);
			news.Notification.SetActive(false);

			GameObject view = Scenes.Get<SettingControl>().SettingView.gameObject;
			LocalizeTextControl captions = Scenes.Get<LocalizeTextControl>();
			Into(view, captions.BBSText, captions.FaceBook, captions.Twitter, captions.FaceBookGood, captions.GoReview, captions.LeaderBoard,
				captions.RestoreMenu, captions.CloudSave, captions.RestoreCloud, captions.CloudManage, captions.MusicOff, captions.EffectSoundOff,
				captions.RowBatterMode, captions.LanguageSelectText, Scenes.Get<SoundControl>().BgmOnBtn, Scenes.Get<SoundControl>().EffectOnBtn);
			LanguageSelect language = Scenes.Get<LanguageSelect>();
			Into(view, language);
			language.LanguageSelectPanel.SetActive(false);

			TimeTravel travel = Scenes.Get<TimeTravel>();
			Into(travel.TimeTravelUI, travel.TimetravelTitle, travel.TimeTravelExplain, travel.Bonus1, travel.Bonus2, travel.Bonus3, travel.Bonus4,
				travel.Bonus5, travel.Total, travel.TimeTravelGoBtn, travel.TimeTravelExplainGoBtnText, travel.TImeTravelExplainStopBtnText);
			travel.TimeTravelUI.transform.localScale = Vector3.zero;
			travel.TimeTravelUI.SetActive(false);
			Buttons["TimeTravel GoBtn"] = Buttons["TimeTravel CancelBtn"] = travel.TimeTravelUI;

			// The menu's tab bar (the panels on its tabs) and tab captions are the game UI that the accessory
			// view and a tournament hide; shown again, each panel writes its texts anew.
			Into(Scenes.Get<AccessoryManager>().GameUI, captions, Scenes.Get<SegmentControl>());

			DevLog dev = Scenes.Get<DevLog>();
			Into(Scenes.Get<GameControl>().devUI, dev.LogLabel, dev.LogLabel2);
		}
	}
}
