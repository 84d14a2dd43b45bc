using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The player's jobs played through host/ on a prepared save, read from the host's output and the save.
	public class PlayTests
	{
		// Plays the commands once the main view shows (8 s after the start), then quits.
		internal static string Run(string save, params string[] commands)
		{
			return HostTests.Play(save, "wait 8\n" + string.Join("\n", commands) + "\nquit\n");
		}

		// What the host printed for one command: from its echo to the next command's.
		internal static string Step(string output, string command, int nth = 1)
		{
			int at = -1;
			for (int i = 0; i < nth; i++) at = output.IndexOf("> " + command + "\n", at + 1);
			Assert.True(at >= 0, command + " not played");
			int end = output.IndexOf("\n> ", at + 1);
			return output.Substring(at, (end < 0 ? output.Length : end) - at);
		}

		[Fact]
		public void AHeroKilledOnABossStageRestartsAtTheFirstStageOfItsBlock()
		{
			string save = HostTests.Save(() => GameData.CurrentStage = 110);
			string output = Run(save, "wait 14");
			string died = output.Substring(output.IndexOf("hero: Die"));
			Assert.Contains("back : 101", died);
			Assert.Contains("text StageControl/StageText3: Stage 101", died);
			HostTests.Open(save);
			Assert.Equal(101, (int)GameData.CurrentStage);
		}

		[Fact]
		public void TheHelperCatchesTheBossFairyWhoseGoldIsCollected()
		{
			string save = HostTests.Save(() => { GameData.CurrentStage = 10; GameData.HeroAttackLV = 200; GameData.SlaveSpeedLv = 10; });
			// The boss falls, the helper brings its drops in, then the talk shows the fairy: past it the helper runs to her.
			string output = Run(save, "wait 24", "tap CommunicationControl NextTalk", "wait 8", "tap FariyRewardControl GetRewardAmount", "wait 3");
			string caught = Step(output, "wait 8", 2);
			Assert.Contains("GetFairyEnd", caught);
			Assert.Contains("text FariyRewardControl/FairyCountText1: 1 x", caught);
			Assert.Contains("text StageControl/StageText3: Stage 11", caught);
			// One fairy brings 2 gold a second; the 12 shown are collected into gold.
			Assert.Contains("text FariyRewardControl/RewardGoldAmount: 12", caught);
			Assert.Contains("text FariyRewardControl/RewardGoldAmount: 0", Step(output, "tap FariyRewardControl GetRewardAmount"));
			HostTests.Open(save);
			Assert.Equal(1, (int)GameData.FairyCount);
			Assert.Equal(12, ItemData.CurrentGold);
		}

		[Fact]
		public void TheFairyShotHitsWithTheAttackBoughtForIt()
		{
			string save = HostTests.Save(() => { GameData.FairyCount = 1; ItemData.AddGold(200); GameData.FairyRewardAmount = 1000000000000; });
			string output = Run(save, "tap SegmentItem1 SetOn true", "tap PowerUpgradeCell.fairyAttack UpgradeBtn", "tap PowerUpgradeCell.fairyAttack UpgradeBtn", "tap FairyAttackControl FairyAttack",
				"tap FariyRewardControl GetRewardAmount", "wait 3");
			Assert.Contains("text PowerUpgradeCell.fairyAttack/EffectLabel: Attack / 21", Step(output, "tap PowerUpgradeCell.fairyAttack UpgradeBtn", 2));
			// The enemy of stage 1 (1001 HP) loses the shot's 21, before the hero reaches it.
			Assert.Contains("text HpLabel/OriginText: 980 / 1001", Step(output, "tap FairyAttackControl FairyAttack"));
			// The two levels took the 200 gold; the fairy's trillion (and its 2 a second) is paid within the coins' 3 s.
			HostTests.Open(save);
			Assert.InRange(ItemData.CurrentGold, 1000000000000, 1000000000100);
		}

		[Fact]
		public void AttackHpAndCraftLevelsAreBoughtWithGoldAndRefusedWithoutIt()
		{
			// Basic clothes up to the rabbit are all that craft level 1 makes: the Upgrade tab shows the craft cell.
			string save = HostTests.Save(() => { EquipData.Instance.SetCurrentEquip(EquipData.EquipType.rabbit); ItemData.AddGold(99); });
			string output = Run(save, "tap SegmentItem1 SetOn true", "tap PowerUpgradeCell.power UpgradeBtn", "tap PowerUpgradeCell.craft UpgradeBtn");
			Assert.Contains("text PowerUpgradeCell.craft/AmountLabel: 1,000", output);
			HostTests.Open(save);
			Assert.Equal(99, ItemData.CurrentGold);
			Assert.Equal(1, GameData.HeroAttackLV);
			Assert.Equal(1, GameData.currentCraftLv);

			ItemData.AddGold(1101);
			Engine.Quit();
			output = Run(save, "tap SegmentItem1 SetOn true", "tap PowerUpgradeCell.power UpgradeBtn", "tap PowerUpgradeCell.hp UpgradeBtn", "tap PowerUpgradeCell.craft UpgradeBtn");
			// Attack 15 at level 2, times 13.8 in the rabbit gear.
			Assert.Contains("text HeroControl/HeroDamageLabel: ATK 207 ", Step(output, "tap PowerUpgradeCell.power UpgradeBtn"));
			Assert.Contains("text HpLabel/OriginText: 90 / 101", Step(output, "tap PowerUpgradeCell.hp UpgradeBtn"));
			// Craft level 2 makes gear again: the gear cell shows in the craft cell's place.
			Assert.Contains("text equipCell/UpgradeBtnLabel: Make gear", Step(output, "tap PowerUpgradeCell.craft UpgradeBtn"));
			HostTests.Open(save);
			Assert.Equal(0, ItemData.CurrentGold);
			Assert.Equal(2, GameData.HeroAttackLV);
			Assert.Equal(2, GameData.HeroHpLv);
			Assert.Equal(2, GameData.currentCraftLv);
		}

		[Fact]
		public void PotionsHealAndDoubleTheAttackOnceACooldown()
		{
			string save = HostTests.Save(() => GameData.CurrentStage = 15);
			string output = Run(save, "tap BerserkBtn.Berserk BtnClicked", "wait 29", "tap BerserkBtn.HpPotion1 BtnClicked", "tap BerserkBtn.Berserk BtnClicked", "wait 6", "tap BerserkBtn.HpPotion1 BtnClicked");
			// The dragon potion doubles the attack for 20 s; the enemy of stage 15 hits for 43 of 90 HP; a potion heals 70%.
			Assert.Contains("text HeroControl/HeroDamageLabel: ATK 84 ", Step(output, "tap BerserkBtn.Berserk BtnClicked"));
			Assert.Contains("text HeroControl/HeroDamageLabel: ATK 42 ", Step(output, "wait 29"));
			Assert.Contains("text HpLabel/OriginText: 47 / 90", Step(output, "wait 29"));
			Assert.Contains("text HpLabel/OriginText: 90 / 90", Step(output, "tap BerserkBtn.HpPotion1 BtnClicked"));
			// Both wait out their cooldowns (5 min and 30 s): a second tap does nothing.
			Assert.DoesNotContain("ATK", Step(output, "tap BerserkBtn.Berserk BtnClicked", 2));
			Assert.Contains("text HpLabel/OriginText: 47 / 90", Step(output, "wait 6"));
			Assert.DoesNotContain("text HpLabel", Step(output, "tap BerserkBtn.HpPotion1 BtnClicked", 2));
		}

		[Fact]
		public void TheNextGearIsMadeWithItemsAndRefusedWithoutAllOfThem()
		{
			string save = HostTests.Save(() =>
			{
				GameData.currentCraftLv = 2;
				EquipData.Instance.SetCurrentEquip(EquipData.EquipType.rabbit);
				ItemData.Instance.addItem(65, "Leather");
				ItemData.Instance.addItem(100, "Bone");
			});
			string output = Run(save, "tap SegmentItem1 SetOn true", "tap equipCell UpgradeBtnClicked", "wait 9", "tap equipCell UpgradeBtnClicked");
			// Rabbit to Robin Hood takes 65 Leather and 40 Bone out of the 165 in the bag; the forge ends 8 s later.
			Assert.Contains("text BagControl/BagCapacityLabel2: 60/100", Step(output, "tap equipCell UpgradeBtnClicked"));
			Assert.Contains("text equipCell/CurrentEquipLabel: Gear: Robin Hood", Step(output, "wait 9"));
			Assert.Contains("text HeroControl/HeroDamageLabel: ATK 170 ", Step(output, "wait 9"));
			// The next needs 80 Leather and 50 Bone: with no Leather left, not even the Bone is taken.
			Assert.DoesNotContain("BagCapacityLabel2", Step(output, "tap equipCell UpgradeBtnClicked", 2));
			HostTests.Open(save);
			Assert.Equal(EquipData.EquipType.robinHood, EquipData.Instance.getCurrentEquip());
			Assert.Equal(0, ItemData.Instance.getOwnedItemCount("Leather"));
		}

		[Fact]
		public void ItemsSellForGoldButALockedKindIsKept()
		{
			// From stage 51 Leather drops too: the Sell tab lists Bone and Leather.
			string save = HostTests.Save(() => { GameData.CurrentStage = 51; ItemData.Instance.addItem(10, "Bone"); ItemData.Instance.addItem(5, "Leather"); });
			string output = Run(save, "tap SellItemCell1 RockBtnClicked", "tap SellItemCell1 SellBtnClicked", "tap SellItemCell0 SellBtnClicked");
			Assert.DoesNotContain("text", Step(output, "tap SellItemCell1 SellBtnClicked"));
			Assert.Contains("text BagControl/BagCapacityLabel2: 5/100", Step(output, "tap SellItemCell0 SellBtnClicked"));
			HostTests.Open(save);
			// 10 Bone at 5 gold each; the 5 Leather stay locked.
			Assert.Equal(50, ItemData.CurrentGold);
			Assert.Equal(0, ItemData.Instance.getOwnedItemCount("Bone"));
			Assert.Equal(5, ItemData.Instance.getOwnedItemCount("Leather"));
			Assert.True(ItemData.Rocked("Leather"));
		}

		[Fact]
		public void SettingsKeepSoundOffLowBatteryModeAndTheChosenLanguage()
		{
			string save = HostTests.Save(() => GameData.CurrentStage = 110);
			// Music and sound off, Japanese chosen; the hero dies on the boss stage; low battery mode asks, and Yes quits.
			string output = Run(save, "tap SettingControl SettingBtn", "wait 1", "tap SoundControl BGM_on true", "tap SoundControl EFFECT_on true",
				"tap LanguageSelect LanquageSelectBtnClicked", "tap LanguageSelect JapaneseBtnClicked", "tap SettingControl CloseBtn", "wait 14",
				"tap SettingControl SettingBtn", "wait 1", "tap SettingControl RowBatteryMode true", "tap PopUpControl OKBtnClicked");
			Assert.Contains("text SettingView/MusicOff: 音楽オフ", Step(output, "tap LanguageSelect JapaneseBtnClicked"));
			Assert.Contains("text SlaveTalkBalloon/Talk: ご主人様! 大丈夫?", Step(output, "wait 14"));
			Assert.EndsWith("> tap PopUpControl OKBtnClicked\nhost: quit\n", output);
			// The next start shows the three settings on and runs at 30 frames a second. Closed at once, or by its own
			// button once time has paused, the view leaves the game running; opened again at once, it stays open. English is chosen back.
			output = Run(save, "tap SettingControl SettingBtn", "tap SettingControl CloseBtn", "wait 3", "tap SettingControl SettingBtn", "tap SettingControl CloseBtn",
				"tap SettingControl SettingBtn", "wait 1", "show SettingControl", "tap LanguageSelect LanquageSelectBtnClicked", "tap LanguageSelect EnglishBtnClicked",
				"tap SettingControl SettingBtn", "wait 2");
			Assert.Contains("hero: Attack", Step(output, "wait 3"));
			Assert.Contains("  BatteryModeToggle: on\n  BgmOnBtn: on\n  EffectOnBtn: on\n", output);
			Assert.Contains("text SettingView/MusicOff: Music off", Step(output, "tap LanguageSelect EnglishBtnClicked"));
			Assert.Contains("hero: ", Step(output, "wait 2"));
			HostTests.Open(save);
			new GameObject("Logo").AddComponent<Logo>();
			Assert.Equal(30, Application.targetFrameRate);
		}
	}
}
