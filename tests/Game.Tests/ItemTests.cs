/*
 * Exercises the item, gold and stone store, the bag and deal upgrade cells, enemy drop tiers and
 * the CSV upgrade tables inside the test process, with no host run. Every test starts from the
 * state the constructor resets. Handlers a test adds to ItemData's static events are removed
 * before its asserts, so a failure cannot leave one behind for later tests. Cells are built
 * through Shut, which fills their public object and component fields while they are inactive, and
 * the test activates them afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using Sort = ItemData.ItemSort;

namespace Game.Tests
{
	public class ItemTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets a reset engine, its own
		/// temporary data folder, a Random seeded with 1 so drops repeat, and an empty JSON save.
		/// </summary>
		public ItemTests()
		{
			Engine.Reset();
			Engine.DataPath = Directory.CreateTempSubdirectory("items").FullName;
			UnityEngine.Random.InitState(1);
			SaveData.data = new JSONClass();
		}

		[Fact]
		public void GoldAndStonesFloorAtZero()
		{
			int reduced = 0;
			ItemData.ItemDataEvent count = () => reduced++;
			ItemData.reduceStoneEvent += count;
			ItemData.AddGold(100);
			ItemData.ReduceGold(250);
			ItemData.AddFairyStone(30);
			ItemData.ReduceFairyStone(50);
			ItemData.AddTimeStone(5);
			ItemData.ReduceTimeStone(9);
			ItemData.reduceStoneEvent -= count;
			// Each reduction asks for more than is held (250 of 100 gold, 50 of 30 fairy stones, 9
			// of 5 time stones), and each balance ends at 0, not below it.
			Assert.Equal(0, ItemData.CurrentGold);
			Assert.Equal(0, ItemData.CurrentFairyStone);
			Assert.Equal(0, ItemData.TimeStoneAmount);
			Assert.Equal(2, reduced);
		}

		[Fact]
		public void AddItemKeepsTheBagCountAndRaisesItemAdded()
		{
			var added = new List<string>();
			ItemData.ItemNameEvent onAdded = added.Add;
			ItemData.ItemAdded += onAdded;
			ItemData items = ItemData.Instance;
			items.addItem(10, "Bone");
			items.addItem(4, "Leather");
			// Taking 15 Bone when only 10 are held leaves 0, and the bag count of 4 is the Leather
			// alone, so PotionLv2 adds nothing to it. Every call, including the negative one,
			// raises ItemAdded.
			items.addItem(-15, "Bone");
			items.addItem(3, "PotionLv2");
			ItemData.ItemAdded -= onAdded;
			Assert.Equal(0, items.getOwnedItemCount("Bone"));
			Assert.Equal(4, items.getOwnedItemCount("Leather"));
			Assert.Equal(4, ItemData.BagCurrentCapacity);
			Assert.Equal(new[] { "Bone", "Leather", "Bone", "PotionLv2" }, added);
		}

		[Fact]
		public void ABagLevelBoughtWithGoldRaisesTheCapacity()
		{
			var go = new GameObject("bag");
			go.SetActive(false);
			var cell = go.AddComponent<BagUpgradeCell>();
			cell.AmountLabel = new GameObject("a").AddComponent<Text>();
			cell.NextCapacity = new GameObject("n").AddComponent<Text>();
			go.SetActive(true);
			// The cost is read before any gold is added: the first tap, made with no gold, leaves
			// the capacity at its base.
			long cost = ItemData.Instance.bagUpgradeCost();
			cell.UpgradeBtn();
			Assert.Equal(UpgradeData.BagBaseCapacity, ItemData.BagMaxCapacity);

			int raised = 0;
			ItemData.ItemDataEvent onUpgrade = () => raised++;
			ItemData.bagUpgrade += onUpgrade;
			// Giving cost + 7 gold pays for exactly one level and leaves 7.
			ItemData.AddGold(cost + 7);
			cell.UpgradeBtn();
			ItemData.bagUpgrade -= onUpgrade;
			Assert.Equal(2, ItemData.Instance.currentBagLv());
			Assert.Equal(UpgradeData.BagBaseCapacity + UpgradeData.BagUpgradeAmount, ItemData.BagMaxCapacity);
			Assert.Equal(7, ItemData.CurrentGold);
			Assert.Equal(1, raised);
			Assert.True(ItemData.Instance.bagUpgradeCost() > cost);

			PetData.AddPets(PetData.PetSort.MiniManager);
			PetData.EquipPet(PetData.PetSort.MiniManager);
			// The Mini Manager adds its percent (10 at level 1) to the bag's own 200 kg.
			Assert.Equal(220, ItemData.BagMaxCapacity);
		}

		[Fact]
		public void DropsFollowTheTierAndPricesRiseWithIt()
		{
			// At stage 101, the chances for sorts 0 to 3 read 0, 100, 100 and 7.
			GameData.CurrentStage = 101;
			Assert.Equal(new[] { 0, 100, 100, 7 }, Enumerable.Range(0, 4).Select(ItemData.Instance.getItemChance));

			var sprites = new GameObject("s").AddComponent<EnemySprites>();
			sprites.nomalSprites = new Sprite[10];
			sprites.hitSprites = new Sprite[10];
			var enemyData = new GameObject("e").AddComponent<EnemyData>();
			enemyData.EnemySpriteContainer = new[] { sprites };
			GameData.TimeStoneShow = 999;
			GameData.CurrentStage = 121;
			// At stage 121 the pack is tier 4, and its drops are only Bone, Leather and Fang.
			EnemyPack pack = enemyData.getCurrentEnemyPack(121);
			Assert.Equal(4, ItemData.ItemTier);
			Assert.Equal(new[] { Sort.Bone, Sort.Leather, Sort.Fang }, pack.items.Distinct().OrderBy(s => s));
			// Two kinds of equal weight both drop, however small the weights.
			var even = new Hashtable { { "0", 1 }, { "1", 1 } };
			Assert.Equal(2, Enumerable.Range(0, 20).Select(_ => ChanceCalculate.Chance(even)).Distinct().Count());

			// The time stone sells for nothing. Bone, Leather and Fang sell for 5, 20 and 45 gold.
			Assert.Equal(new long[] { 0, 5, 20, 45 }, new[] { Sort.TimeStone, Sort.Bone, Sort.Leather, Sort.Fang }.Select(s => ItemData.Instance.getItemPrice(s.ToString())));
		}

		/// <summary>
		/// Creates T on an inactive object. Every public GameObject field gets a new object, and
		/// every Component field gets a component of its own type on a new inactive object, so
		/// nothing is left null when the test activates the cell.
		/// </summary>
		static T Shut<T>() where T : MonoBehaviour
		{
			var go = new GameObject(typeof(T).Name);
			go.SetActive(false);
			T c = go.AddComponent<T>();
			foreach (var f in typeof(T).GetFields())
				if (f.FieldType == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
				else if (typeof(Component).IsAssignableFrom(f.FieldType))
				{
					var part = new GameObject(f.Name);
					part.SetActive(false);
					f.SetValue(c, part.AddComponent(f.FieldType));
				}
			return c;
		}

		[Fact]
		public void ADealLevelSpendsItsRowAndTheHintChecksTheRowTheGearCellCharges()
		{
			ItemData items = ItemData.Instance;
			items.ItemImages = new Sprite[18];
			items.addItem(30, "Bone");
			DealUpgradeCell deal = Shut<DealUpgradeCell>();
			deal.gameObject.SetActive(true);
			// Two taps end at deal level 2, having spent 18 of the 30 Bone.
			deal.UpgradeBtnClicked();
			deal.UpgradeBtnClicked();
			Assert.Equal(2, GameData.currentDealLv);
			Assert.Equal(12, items.getOwnedItemCount("Bone"));
			// The cell's cap is level 30: a tap there takes nothing more.
			GameData.currentDealLv = 29;
			// settingCell rereads the level that was set directly. The 500 Horn and 500 Feather
			// make sure the items are not what stops the taps at the cap.
			deal.settingCell();
			items.addItem(500, "Horn");
			items.addItem(500, "Feather");
			deal.UpgradeBtnClicked();
			deal.UpgradeBtnClicked();
			Assert.Equal(30, GameData.currentDealLv);

			// With the gear cell shut (its tab off) the hint reads tier 0's cost itself: 20 Bone.
			GameData.currentDealLv = UpgradeData.MaxDealLv;
			// Adding 8 Bone to the 12 left gives exactly the 20 that tier 0 costs.
			items.addItem(8, "Bone");
			SegmentControl segment = Shut<SegmentControl>();
			segment.gameObject.SetActive(true);
			Assert.True(segment.newDealEnable.activeSelf);
		}

		[Fact]
		public void TablesHaveARowForEveryStepRead()
		{
			JSONNode equip = CSVParser.EquipUpgradeData, deal = CSVParser.DealUpgradeData;
			// Both tables hold one row fewer than their number of levels: one row for each step
			// from a level to the next.
			Assert.Equal(Enum.GetNames(typeof(EquipData.EquipType)).Length - 1, equip.Count);
			Assert.Equal(UpgradeData.MaxDealLv - 1, deal.Count);
			foreach (JSONNode row in equip.Childs.Concat(deal.Childs))
			{
				Assert.True(row.Count > 0);
				foreach (JSONNode item in row.Childs)
				{
					// Every key has to parse as an item kind, and every amount has to be positive.
					ItemData.ParseEnum<Sort>(item["key"].Value);
					Assert.True(item["value"].AsInt > 0);
				}
			}
			// Each ability has to start a line after the first, followed by a comma, so a mention
			// in the header row does not count.
			string overlap = CSVParser.getCSVData("Accessory - allowOverlap");
			foreach (string ability in Enum.GetNames(typeof(AccessoryData.Ability)))
				Assert.Contains("\n" + ability + ",", overlap);
		}
	}
}
