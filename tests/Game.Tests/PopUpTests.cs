using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class PopUpTests
	{
		static T Part<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

		// A second pop-up waits while one shows; a button runs its handler and, once the shrink
		// tween ends on unscaled time (the game pauses while dialogs show), the next one appears.
		[Fact]
		public void PopUpsQueueAndEachButtonRunsItsOwnHandler()
		{
			Engine.Reset();
			PopUpControl pop = Part<PopUpControl>("PopUpControl");
			pop.PopUpPanel = new GameObject("panel");
			pop.PopUpObject = new GameObject("object");
			pop.TitleLabel = Part<Text>("t"); pop.ContextLabel = Part<Text>("c");
			pop.CancelBtnLabel = Part<Text>("cb"); pop.OKBtnLabel = Part<Text>("ok");
			pop.OKBtn = new GameObject("okBtn").GetComponent<RectTransform>();
			pop.CancelBtn = new GameObject("cancelBtn").GetComponent<RectTransform>();
			Time.timeScale = 0f;
			string ran = "";
			PopUpControl.Show("", "first", "No", "Yes", () => ran += "no1", () => ran += "yes1");
			PopUpControl.Show("", "second", "Close", () => ran += "close2");
			Assert.Equal("first", pop.ContextLabel.text);
			Assert.True(pop.OKBtn.gameObject.activeSelf);

			pop.OKBtnClicked();
			Assert.Equal("yes1", ran);
			Engine.Frame();
			Assert.Equal("first", pop.ContextLabel.text);
			for (int i = 0; i < 10; i++) Engine.Frame();
			Assert.Equal("second", pop.ContextLabel.text);
			Assert.False(pop.OKBtn.gameObject.activeSelf);

			pop.CancelBtnClicked();
			for (int i = 0; i < 10; i++) Engine.Frame();
			Assert.Equal("yes1close2", ran);
			Assert.False(pop.PopUpPanel.activeSelf);
			Time.timeScale = 1f;
		}
	}
}
