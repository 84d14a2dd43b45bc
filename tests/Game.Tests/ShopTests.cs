using System;
using System.Linq;
using Xunit;
using Sort = PetData.PetSort;

namespace Game.Tests
{
	// The shop, time-stone and pet panels, tapped through host/ on saves made by the game's data classes.
	public class ShopTests
	{
		// Plays a script from the main view's first frames (it shows 6 s into a run), then reopens the save.
		static string Play(Action setup, string script)
		{
			string save = HostTests.Save(setup);
			string output = HostTests.Play(save, "wait 6\n" + script + "quit\n");
			HostTests.Open(save);
			return output;
		}

		[Fact]
		public void TheGoldPackSpendsFairyStonesAndIsRefusedWithoutEnough()
		{
			string output = Play(() => ItemData.AddFairyStone(150), "tap SegmentItem4 SetOn true\n"
				+ "tap FairyCell1 UseBtnClicked\ntap PopUpControl OKBtnClicked\nwait 0.5\n"
				+ "tap FairyCell1 UseBtnClicked\nwait 0.5\n");
			Assert.Contains("text FairyCell1/ExplainLabel: 200,000 Gold", output);
			Assert.Contains("text PopUpObject/ContextLabel: Not enough fairy stones", output);
			Assert.Equal(50, ItemData.CurrentFairyStone);
			Assert.Equal(200000, ItemData.CurrentGold);
		}

		[Fact]
		public void AStonePackBoughtWithMoneyEndsCancelledAndGivesNoStones()
		{
			string output = Play(() => ItemData.AddFairyStone(7), "tap SegmentItem4 SetOn true\n"
				+ "tap FairyCell5 UseBtnClicked\nwait 0.5\ntap PopUpControl CancelBtnClicked\nwait 1\n");
			Assert.Contains("Store: purchase of fairystone_tier cancelled", output);
			// The purchase pauses the game behind a cover; the cancellation lets it play on.
			string after = output.Substring(output.IndexOf("text PopUpObject/ContextLabel: Purchase cancelled"));
			Assert.Contains("hero: Walk", after);
			Assert.Equal(7, ItemData.CurrentFairyStone);
		}

		[Fact]
		public void ATimeStoneUpgradeRaisesTheHerosHpAndIsRefusedWithoutEnoughStones()
		{
			string output = Play(() => ItemData.AddTimeStone(10), "tap SegmentItem2 SetOn true\n"
				+ "tap TimeStoneCell2 UpgradeBtnClicked\ntap TimeStoneCell2 UpgradeBtnClicked\n");
			Assert.Contains("text HpLabel/OriginText: 90 / 99", output);
			Assert.Contains("text TimeStoneCell2/Explin: HP up 10% → 20%", output);
			Assert.Equal(1, TimeStoneData.HpUpSkillPer_lv);
			Assert.Equal(5, ItemData.TimeStoneAmount);
		}

		[Fact]
		public void TimeTravelPastStage100GivesTimeStonesAndResetsStageAndGold()
		{
			string output = Play(() => { GameData.CurrentStage = 150; GameData.FairyCount = 1; ItemData.AddGold(5000); ItemData.AddTimeStone(3); ItemData.AddFairyStone(100); },
				"tap SegmentItem2 SetOn true\ntap TimeTravel BtnClicked\nwait 0.5\ntap TimeTravel GoBtn\nwait 2.5\ntap TimeTravel BtnClicked\n"
				+ "tap PopUpControl CancelBtnClicked\nwait 0.5\ntap SegmentItem4 SetOn true\ntap FairyCell4 UseBtnClicked\ntap PopUpControl OKBtnClicked\nwait 2.5\n");
			Assert.Contains("text TimeTravelUI/Total: Total: 82 time stones", output);
			Assert.Contains("text PopUpObject/ContextLabel: Time travel opens after stage 100", output);
			Assert.Equal(1, (int)GameData.CurrentStage);
			Assert.Equal(0, ItemData.CurrentGold);
			Assert.Equal(3 + 82, ItemData.TimeStoneAmount);
			// The travel takes the fairy away; 5 bought after it bring 10 gold a second, counted once.
			string bought = PlayTests.Step(output, "wait 2.5", 2);
			Assert.Contains("text FariyRewardControl/RewardGoldAmount: 20", bought);
			Assert.DoesNotContain("RewardGoldAmount: 30", bought);
		}

		// The egg hatches a second pet; the Knight's info opens its view to level it; a re-summon within
		// the 3 s of its leaving keeps it following. (The save has the old saves' pet compensation behind it.)
		[Fact]
		public void PetsHatchLevelUpAndAPetSummonedAgainWhileLeavingStays()
		{
			string output = Play(() => { PetData.AddPets(Sort.Knight); GameData.BugReward = true; ItemData.AddTimeStone(300); }, "tap SegmentItem3 SetOn true\n"
				+ "tap NewPetControl GetNewPetBtn\ntap PopUpControl OKBtnClicked\nwait 7.5\ntap PetExplainView Close\nwait 0.5\n"
				+ "tap PetEquipCell0 InfoBtn\ntap PetExplainView UpgradeBtn\ntap PopUpControl OKBtnClicked\nwait 0.5\n"
				+ "tap PetExplainView UpgradeBtn\nwait 0.5\ntap PopUpControl CancelBtnClicked\ntap PetExplainView Close\n"
				+ "tap PetEquipCell0 SummonBtn\nwait 1\ntap EquipedPetBtn0 BtnClicked\nwait 1\ntap PetEquipCell0 SummonBtn\nwait 3\n");
			Assert.Contains("text PopUpObject/ContextLabel: Not enough time stones", output);
			Assert.Equal(2, PetData.OwnedPets.Length);
			Assert.Equal(new[] { 2, 1 }, PetData.OwnedPets.Select(PetData.GetPetLv));
			Assert.Equal(300 - 200 - 50, ItemData.TimeStoneAmount);
			Assert.Equal(new[] { Sort.Knight }, PetData.EquipedPets);
			// Summoned again while it was leaving (at -2.5), it ends beside the hero (at 0.7), not away.
			Assert.StartsWith("pet Knight: at -0.", output.Split('\n').Last(l => l.StartsWith("pet Knight:")));
		}
	}
}
