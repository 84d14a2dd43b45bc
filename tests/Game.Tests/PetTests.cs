/*
 * Checks pet ownership, summon slots, pet levels and the egg cell inside the test process. It also
 * plays two saves through the host: one shows a top-level Ghost's effect on enemy HP, the other
 * checks the costume tab. Each test starts with a reset engine, a temporary data folder, Random
 * seeded with 1 and the save data cleared. Host saves are made with HostTests.Save, which runs the
 * given setup through the game's own data classes before quitting.
 */
using System;
using System.IO;
using Xunit;
using UnityEngine;
using Sort = PetData.PetSort;

namespace Game.Tests
{
	public class PetTests
	{
		public PetTests()
		{
			Engine.Reset();
			Engine.DataPath = Directory.CreateTempSubdirectory("pets").FullName;
			UnityEngine.Random.InitState(1);
			SaveData.data = null;
		}

		[Fact]
		public void EggAddsOnlyUnownedPetsAndNoPetTwice()
		{
			// Every sort except Nopet and Pig is added. Adding Knight a second time and adding
			// Nopet both leave the count at 9.
			foreach (Sort s in Enum.GetValues(typeof(Sort)))
				if (s != Sort.Nopet && s != Sort.Pig) PetData.AddPets(s);
			PetData.AddPets(Sort.Knight);
			PetData.AddPets(Sort.Nopet);
			Assert.Equal(9, PetData.OwnedPets.Length);

			// With Pig the only unowned pet, the egg must summon it as the tenth, charge 1000 of
			// the 5000 stones and hide its own object.
			ItemData.AddTimeStone(5000);
			var go = new GameObject("egg");
			go.SetActive(false);
			var egg = go.AddComponent<NewPetControl>();
			egg.Name = new GameObject("n").AddComponent<UnityEngine.UI.Text>();
			egg.Cost = new GameObject("c").AddComponent<UnityEngine.UI.Text>();
			go.SetActive(true);
			egg.SummontNewPet();
			Assert.Equal(Sort.Pig, PetData.OwnedPets[9]);
			Assert.Equal(5000 - 1000, ItemData.TimeStoneAmount);
			Assert.False(go.activeInHierarchy);
		}

		[Fact]
		public void SummonsAreLimitedToBoughtSlots()
		{
			PetData.AddPets(Sort.Knight);
			PetData.AddPets(Sort.Skiny);
			// Dragon is not owned. Knight is already summoned the second time. Skiny finds no free
			// slot.
			Assert.False(PetData.EquipPet(Sort.Dragon));
			Assert.True(PetData.EquipPet(Sort.Knight));
			Assert.False(PetData.EquipPet(Sort.Knight));
			Assert.False(PetData.EquipPet(Sort.Skiny));

			// Nine slots match MaxEquipedPet, so Skiny now fits.
			PetData.MaxSummonCount = 9;
			Assert.Equal(PetData.MaxEquipedPet, PetData.MaxSummonCount);
			Assert.True(PetData.EquipPet(Sort.Skiny));
			Assert.True(PetData.UnEquipPet(Sort.Knight));
			Assert.False(PetData.UnEquipPet(Sort.Knight));
			// Clearing SaveData.data before reading shows the equipped list still holds Skiny
			// alone.
			SaveData.data = null;
			Assert.Equal(new[] { Sort.Skiny }, PetData.EquipedPets);
		}

		[Fact]
		public void LevelsAreCappedAndCostMoreEachLevel()
		{
			PetData.AddPets(Sort.Ghost);
			Assert.Equal(1, PetData.GetPetLv(Sort.Ghost));
			int cost = PetData.UpgradeAmount(Sort.Ghost);
			PetData.SetPetLv(Sort.Ghost, 2);
			Assert.True(PetData.UpgradeAmount(Sort.Ghost) > cost);

			// A level past petMaxLv is stored as petMaxLv.
			PetData.SetPetLv(Sort.Ghost, PetData.petMaxLv + 5);
			Assert.Equal(PetData.petMaxLv, PetData.GetPetLv(Sort.Ghost));
		}

		[Fact]
		public void ASummonedGhostAtTheTopLevelCutsTheEnemysHp()
		{
			// A summoned Ghost at the top level cuts the enemy's HP by its 30%: stage 1's 1001 becomes 700.
			string save = HostTests.Save(() => { PetData.AddPets(Sort.Ghost); PetData.SetPetLv(Sort.Ghost, PetData.petMaxLv); PetData.EquipPet(Sort.Ghost); });
			// Seven seconds of play are enough for the stage 1 enemy's HP label to show.
			Assert.Contains("text HpLabel/OriginText: 700 / 700", HostTests.Play(save, "wait 7\nquit\n"));
		}

		[Fact]
		public void TheCostumeTabShowsEachCostumeWornBoughtOrPricedAndTheSavedOneDressesTheHelper()
		{
			// Santa is stored as the worn costume before play. The costume tab is opened, and the
			// scroll view is then printed.
			string save = HostTests.Save(() => ManagerCostumeData.currentCostume = ManagerCostumeData.ManagerCostume.santa);
			string output = PlayTests.Run(save, "tap TournamentToggleItem.costume SetOn true", "show ManagerCostumeScrollView");
			Assert.Contains("helper wears: santa.head santa.body santa.rightArm santa.leftArm santa.leg santa.leg", output);
			Assert.Contains("  CostumeName: Basic\n  BtnText: Wear\n  CostumeName: Butler\n  CostText: 300\n  CostumeName: Santa\n  BtnText: Wearing\n", output);
		}
	}
}
