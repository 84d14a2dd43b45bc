/*
 * Checks the localized text tables in every language. For each enum key, every text accessor must
 * return a non-empty string that takes exactly the arguments the game passes to string.Format.
 * Each talk key used by the tutorial, story, equipment and common talk files must give at least
 * one line, and every line must have text. A second test reads one Japanese tutorial line to check
 * its talker and the comma mark. The constructor resets the engine, gives each test a temporary
 * data folder and fixes the random seed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using UnityEngine;
using L = LocalizedString.SelectedLanguage;

namespace Game.Tests
{
	public class TextTests
	{
		public TextTests()
		{
			Engine.Reset();
			Engine.DataPath = Directory.CreateTempSubdirectory("texts").FullName;
			UnityEngine.Random.InitState(1);
		}

		// How many arguments the code's string.Format passes to each looked-up text (the fewest where calls differ).
		static readonly Dictionary<string, int> Args = ("1:FairyAddedExplain BonusTimeStone BonusFairyStone UseFairyStone ManagerSpeed FariyUpgradeEffect "
			+ "FariyUpgradeEffectMax MyRank BuyPetSlot SummonNewPet HeroEquip DealSkill DealEffect HeroAttack DragonPotion BagLv HeroHp "
			+ "TimeTravelStage TimeTravelEquip TimeTravelHeroLV TimeTravelFairy TimeTravelBag TimeTravelTotal TimetravelReward "
			+ "FairyAttackMaxExplain AutoItemGet currentStage currentRank DragonEffect FairyQueenEffect FlyingDogEffect GhostEffect "
			+ "KnightEffect MecanicEffect MiniManagerEffect PigEffect MiniHeroEffect SkinyEffect|2:NextEffect NextEffectInt UpgradePet "
			+ "HeroEquipEffect HeroStatus PercentIncrease IntIncrease HPPotionEffect AttackIncrease DragonPotionEffect FairyAttackExplain "
			+ "getFairyExplain getTimeExplain nextMission|6:heroSetting")
			.Split('|').SelectMany(g => g.Substring(2).Split(' ').Select(k => new KeyValuePair<string, int>(k, g[0] - '0')))
			.ToDictionary(p => p.Key, p => p.Value);

		// AccessoryExplain formats each ability with its value ({0}), petSkill also with the pet's name; fairygold is a switch.
		static TextTests()
		{
			// Accessory abilities are added after the table, and the indexer overwrites, so an
			// ability whose name is already in the table takes the ability's count.
			foreach (string a in Enum.GetNames<AccessoryData.Ability>())
				Args[a] = a == "petSkill" ? 2 : a == "fairygold" ? 0 : 1;
		}

		/// <summary>
		/// For each enum value the text must exist. Keys missing from Args get n = 0, since
		/// TryGetValue yields the default. Formatting with n numbers throws a FormatException if
		/// the text names an index of n or more, so extra placeholders fail. When n &gt; 0 the text
		/// must also change, so a text with no placeholder fails. For n = 2 the arguments are 7 and
		/// 8, and "{0} to {1}" becomes "7 to 8".
		/// </summary>
		static void Texts<T>(Func<T, string> get) where T : struct, Enum
		{
			foreach (T key in Enum.GetValues<T>())
			{
				string s = get(key);
				Assert.False(string.IsNullOrEmpty(s), typeof(T).Name + "." + key);
				int n;
				Args.TryGetValue(key.ToString(), out n);
				// Numbers starting at 7 always print something, so a used placeholder always
				// changes the text.
				string formatted = string.Format(s, Enumerable.Range(7, n).Cast<object>().ToArray());
				if (n > 0) Assert.NotEqual(s, formatted);
			}
		}

		static void Talks(string file, IEnumerable<string> keys)
		{
			foreach (string key in keys)
			{
				var talk = TextParser.GetTalkItem(file, key);
				// An empty list fails, and so does any line with empty text.
				Assert.True(talk.Count > 0 && talk.All(t => t.talk.Length > 0), file + ": " + key);
			}
		}

		[Fact]
		public void EveryKeyTheCodeNamesHasARowInEveryLanguage()
		{
			// Every language is checked with the same keys, so a row missing in any one of them
			// fails.
			foreach (L lang in new[] { L.Korean, L.English, L.Japaness, L.Chiness })
			{
				LocalizedString.selectedLanguage = lang;
				Texts<LocalizedString.TextKey>(LocalizedString.val);
				Texts<EquipData.EquipType>(EquipText.EquipName);
				Texts<PetData.PetSort>(PetText.GetPetName);
				Texts<PetText.petTextSort>(PetText.GetPetText);
				// Item names are looked up by the enum member's name as a string.
				Texts<ItemData.ItemSort>(k => TextParser.GetItemName(k.ToString()));
				Texts<UpgradeText.UpgradeTextSort>(UpgradeText.GetUpgradeText);
				Texts<FairyText.FairyTextSort>(FairyText.GetFairyText);
				Texts<TimestoneText.TimestoneTextSort>(TimestoneText.GetTimestoneText);
				Texts<AccessoryText.AccessoryTextEnum>(AccessoryText.GetText);
				Texts<TournamentTextControl.TournamentTextSort>(TournamentTextControl.GetTournamentText);
				Texts<ManagerCostumeText.MCText>(ManagerCostumeText.getStr);
				Texts<ManagerCostumeData.ManagerCostume>(ManagerCostumeText.CostumeName);
				Texts<NewsControl.NewsText>(NewsControl.val);
				// AutoSaveBS is a member that no code plays.
				Talks(TextParser.tutorialTalkFile, Enum.GetNames<TutorialChat.TutorialSort>().Where(k => k != "AutoSaveBS"));
				Talks(TextParser.StoryFile, Enum.GetNames<StoryChat.StorySort>());
				Talks(TextParser.EquipTalkFile, Enum.GetNames<EquipData.EquipType>());
				Talks(TextParser.NomalTalkFile, new[] { "theBagIsFull", "theBagIsFull1", "heroDie", "heroDie1" });
			}
		}

		[Fact]
		public void ATalkCellNamesItsTalkerAndWritesACommaAsItsMark()
		{
			LocalizedString.selectedLanguage = L.Japaness;
			// Index 1 picks the second line of the first-load tutorial talk.
			var line = TextParser.GetTalkItem(TextParser.tutorialTalkFile, TutorialChat.FirstTimeLoad_key).ToArray()[1];
			Assert.Equal(Conversation.Talker.Hero, line.talker);
			// <.> in a cell is a comma.
			Assert.Equal("よし,戦おう!", line.talk);
		}
	}
}
