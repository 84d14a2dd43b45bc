using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SimpleJSON;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class AccessoryTests
	{
		/// <summary>
		/// Game types whose public fields New fills like engine parts. They are filled recursively,
		/// so none may hold a field of its own type.
		/// </summary>
		static readonly Type[] filledGameTypes = { typeof(ShadowText), typeof(AccessoryEquipBtn), typeof(AccessoryMergeCell), typeof(AccessoryListViewCell) };

		// The accessory view's classes on blank objects, their engine fields filled with blank parts.
		static void Scene()
		{
			Engine.Reset();
			// A fresh data folder per scene keeps one test's saves out of another.
			Engine.DataPath = Path.Combine(Path.GetTempPath(), "acc-" + Guid.NewGuid());
			// A fixed seed makes draws and rolls repeat from run to run.
			UnityEngine.Random.InitState(1);
			SaveData.data = new JSONClass();
			Make<HeroControl>(); Make<AccessoryManager>(); Make<AccessoryEquipControl>(); Make<AccessoryMergeControl>(); Make<PopUpControl>();
			// Sprite and Color are not components, so New leaves these arrays null and they are
			// sized here.
			Make<AccessoryControl>().AcSprites = new Sprite[4];
			AccessoryControl.current.AcColorType = new Color[3];
			Make<AccessoryExplain>().GradeTextColor = new Color[AccessoryData.MaxGrade];
			AccessoryListViewControl list = Make<AccessoryListViewControl>();
			// New fills no List fields, so the pool is seeded with the one cell New made.
			list.PooledItems = new List<AccessoryListViewCell> { list.Cell };
		}

		static T Make<T>() where T : Component { return (T)New(typeof(T)); }

		static object New(Type t)
		{
			GameObject go = new GameObject(t.Name);
			if (t == typeof(GameObject)) return go;
			Component c = go.AddComponent(t);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				// A field is filled only when its type or element type is GameObject, a
				// UnityEngine component, or listed in filledGameTypes.
				if (e != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(e) && (e.Namespace ?? "").StartsWith("UnityEngine") || filledGameTypes.Contains(e))) continue;
				if (!f.FieldType.IsArray) { f.SetValue(c, New(e)); continue; }
				// Every filled array gets MaxGrade entries, each a new object.
				Array a = Array.CreateInstance(e, AccessoryData.MaxGrade);
				for (int i = 0; i < a.Length; i++) a.SetValue(New(e), i);
				f.SetValue(c, a);
			}
			return c;
		}

		/// <summary>
		/// Effects go to slots 1, 2, … in the order given. Every accessory belongs to the Dragon,
		/// so petSkill counts toward AccessoryPetEffect(Dragon).
		/// </summary>
		static ACData Add(int lv, bool equiped, params (string name, int value)[] effects)
		{
			ACData data = new ACData { lv = lv, equiped = equiped, petSort = PetData.PetSort.Dragon };
			for (int i = 0; i < effects.Length; i++) AccessoryData.SetEffect(data, i + 1, effects[i].name, effects[i].value);
			AccessorySaveData.AddAccessory(data);
			return data;
		}

		static int[] Grades() { return AccessorySaveData.currentAccessories.Select(d => d.lv).ToArray(); }

		static void Tap(ACData data, Action<AccessoryExplain> button)
		{
			// Opens the panel on the saved entry with the same key.
			AccessoryExplain.current.ShowExplainPanel(AccessorySaveData.currentAccessories.Find(d => d.key == data.key), false);
			button(AccessoryExplain.current);
		}

		[Fact]
		public void AFairyStoneDrawIsRefusedOnceTheStonesRunShortAndAnEquipRaisesTheHerosAttack()
		{
			// 40 fairy stones and an accessory of attack +10 from earlier play.
			string save = HostTests.Save(() => { ItemData.AddFairyStone(40); Add(1, false, ("attackPnt", 10)); });
			// One draw taps the low fairy-stone button, confirms, then waits a second.
			string draw = "tap AccessoryGetBtn.LowFairyStone BtnClicked\ntap AccessoryGetExplain OKBtnClicked\nwait 1";
			string output = PlayTests.Run(save, "tap AccessoryManager GoAccessoryView", "tap Ac_ToggleItem.showHero SetOn false", "tap Ac_ToggleItem.getAccessory SetOn true",
				draw, draw, "tap PopUpControl CancelBtnClicked", "tap Ac_ToggleItem.getAccessory SetOn false", "tap Ac_ToggleItem.showHero SetOn true",
				"tap AccessoryListViewCell0 ShowExplainView", "tap AccessoryExplain EquipBtnClicked", "tap AccessoryViewController BackBtn", "tap SegmentItem1 SetOn true");
			// 40 stones leave 10 after one draw, so a draw costs 30 and the second is refused.
			string first = PlayTests.Step(output, "tap AccessoryGetExplain OKBtnClicked");
			Assert.Contains("text AccessoryViewController/FairyStoneAmount: 10", first);
			Assert.Contains("text AccessoryListViewCell1/AcName: ", first);
			Assert.Contains("text PopUpObject/ContextLabel: Not enough fairy stones", PlayTests.Step(output, "tap AccessoryGetExplain OKBtnClicked", 2));
			Assert.Contains("text HeroShowControl/HeroExplain: Attack 42 ", output);
			Assert.Contains("text HeroShowControl/HeroExplain: Attack 84 ", PlayTests.Step(output, "tap AccessoryExplain EquipBtnClicked"));
			// The view's back button brings the game UI back: its tabs answer.
			Assert.Contains("text PowerUpgradeCell.power/CurrentLabel: Attack Lv.1", PlayTests.Step(output, "tap SegmentItem1 SetOn true"));
			HostTests.Open(save);
			ACData drawn = AccessorySaveData.currentAccessories[1];
			// A drawn accessory has as many effects as its grade, counted over slots 1 to 5.
			Assert.Equal(drawn.lv, Enumerable.Range(1, 5).Count(n => AccessoryData.EffectName(drawn, n) != ""));
			// Index 0 is the accessory saved beforehand, the one under cell 0 that was equipped.
			Assert.True(AccessorySaveData.currentAccessories[0].equiped);
			Assert.Equal(10, ItemData.CurrentFairyStone);
		}

		[Fact]
		public void EquippedEffectsAddUpOrKeepTheLargestByAllowOverlap()
		{
			Scene();
			// attackPnt adds up; dpCoolReduce ("0" in "Accessory - allowOverlap") keeps the largest, as
			// does a pet's petSkill; only the first MaxEquipCount equipped accessories count.
			Add(1, true, ("attackPnt", 10), ("dpCoolReduce", 3));
			Add(1, true, ("attackPnt", 15), ("dpCoolReduce", 2), ("petSkill", 2));
			Add(1, true, ("petSkill", 4));
			Add(1, true, ("attackPnt", 100));

			AccessoryManager manager = AccessoryManager.current;
			manager.SetEquipedAccessoryEffect();
			// 25 = 10 + 15. The fourth accessory's 100 falls beyond MaxEquipCount.
			Assert.Equal(25, manager.AccessoryEffect(AccessoryData.Ability.attackPnt));
			Assert.Equal(3, manager.AccessoryEffect(AccessoryData.Ability.dpCoolReduce));
			// 4 is the larger of the second's 2 and the third's 4.
			Assert.Equal(4, manager.AccessoryPetEffect(PetData.PetSort.Dragon));
		}

		[Fact]
		public void EquipStopsAtMaxEquipCount()
		{
			Scene();
			ACData[] items = Enumerable.Range(0, AccessorySaveData.MaxEquipCount + 1).Select(i => Add(1, false, ("attackPnt", 10))).ToArray();

			foreach (ACData item in items) Tap(item, e => e.EquipBtnClicked());
			Assert.Equal(AccessorySaveData.MaxEquipCount, AccessorySaveData.EquipedAccessories().Count);
			// The last of MaxEquipCount + 1 taps is refused.
			Assert.False(AccessorySaveData.currentAccessories.Last().equiped);
			Assert.Equal(10 * AccessorySaveData.MaxEquipCount, AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.attackPnt));

			// Unequipping the first frees the slot the last one then takes.
			Tap(items[0], e => e.EquipBtnClicked());
			Tap(items.Last(), e => e.EquipBtnClicked());
			Assert.False(AccessorySaveData.currentAccessories[0].equiped);
			Assert.True(AccessorySaveData.currentAccessories.Last().equiped);
		}

		[Fact]
		public void MergeGivesOneOfTheNextGradeCappedAtMaxGrade()
		{
			Scene();
			int max = AccessoryData.MaxGrade;
			ACData[] twos = { Add(2, false), Add(2, false), Add(2, false) };
			ACData one = Add(1, false);
			ACData[] tops = { Add(max, false), Add(max, false), Add(max, false) };
			AccessoryMergeControl merge = AccessoryMergeControl.current;

			// The first click starts picking and the second merges the picks.
			merge.MergeBtnClicked();
			foreach (ACData item in twos) Tap(item, e => e.MergeBtnClicked());
			merge.MergeBtnClicked();
			// The three grade-2 picks are gone and their grade-3 result is appended last.
			Assert.Equal(new[] { 1, max, max, max, 3 }, Grades());
			Assert.Equal("", AccessoryData.EffectName(AccessorySaveData.currentAccessories.Last(), 4));

			// At MaxGrade the merge asks first and gives MaxGrade again.
			merge.MergeBtnClicked();
			foreach (ACData item in tops) Tap(item, e => e.MergeBtnClicked());
			merge.MergeBtnClicked();
			// At MaxGrade nothing changes until the popup is confirmed.
			Assert.Equal(new[] { 1, max, max, max, 3 }, Grades());
			PopUpControl.Instance.OKBtnClicked();
			Assert.Equal(new[] { 1, 3, max }, Grades());

			// Picks share one grade.
			merge.MergeBtnClicked();
			Tap(AccessorySaveData.currentAccessories[1], e => e.MergeBtnClicked());
			Tap(one, e => e.MergeBtnClicked());
			// After a grade-3 pick, a grade-1 tap is not marked.
			Assert.Equal(new[] { false, true, false }, AccessorySaveData.currentAccessories.Select(d => d.merged));
		}
	}
}
