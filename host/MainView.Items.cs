// The item panels as MainView's scene file holds them: the tab bar's five tabs (Sell, Upgrade,
// Time Stone, Pet, Shop), each showing its panel (the sell list; the upgrade cells with the gear
// and deal cells; the time-stone cells with time travel; the pet cells, egg and slot; the
// fairy-stone shop), toggles of one group with the first on; the upgrade panel shows the gear
// cell or the craft cell, and the fairy attack cell once a fairy is caught; the segment's second
// cell makes deal levels (the first makes gear); the hero carries the new-gear show that saves a
// made tier; the gear gallery waits shut (open, each of its cells would play the show too).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	static partial class MainView
	{
		// The tab bar's toggles are one group: a toggle switched on switches the others off (the group
		// keeps one on), and each toggle that changes calls its item's ChangeStatus.
		class TabGroup : MonoBehaviour
		{
			void SetOn(bool on)
			{
				if (!on) return;
				foreach (SegmentItem item in transform.parent.GetComponentsInChildren<SegmentItem>())
					if (item.toggle.isOn != (item.gameObject == gameObject))
					{
						item.toggle.isOn = !item.toggle.isOn;
						item.ChangeStatus(item.toggle.isOn);
					}
			}
		}

		static partial void Items(GameObject root)
		{
			SegmentControl bar = Scenes.Get<SegmentControl>();
			bar.dealCell.upgradeType = EquipUpgradeCell.UpTypeWithItem.deal;

			UpgradeControl upgrade = Scenes.Get<UpgradeControl>();
			PowerUpgradeCell[] cells = root.GetComponentsInChildren<PowerUpgradeCell>(true);
			Object.Destroy(upgrade.EquipCell);
			Object.Destroy(upgrade.CraftCell);
			upgrade.EquipCell = bar.equipCell.gameObject;
			upgrade.CraftCell = cells.First(c => c.upgradeType == PowerUpgradeCell.UpgradeType.craft).gameObject;
			Object.Destroy(Scenes.Get<FariyRewardControl>().FairyAttackUpgradeCell);
			Scenes.Get<FariyRewardControl>().FairyAttackUpgradeCell = cells.First(c => c.upgradeType == PowerUpgradeCell.UpgradeType.fairyAttack).gameObject;
			PetControl pets = Scenes.Get<PetControl>();
			Component[][] panels = {
				new Component[] { Scenes.Get<SellItemControl>() },
				new Component[] { upgrade, bar.equipCell, bar.dealCell, Scenes.Get<BagUpgradeCell>(), Scenes.Get<BerserkUpgradeCell>(),
					Scenes.Get<DealUpgradeCell>() }.Concat(cells).ToArray(),
				new Component[] { Scenes.Get<TimeStoneControl>(), Scenes.Get<TimeTravel>() },
				new Component[] { pets.addNewPetSlot, pets.newPetBtn, pets.EggImage, pets.NewPetImage, pets.EffectParticle.transform,
					pets.TimeStoneAmount }.Concat(pets.Cells).Concat(pets.Btns).ToArray(),
				new Component[] { Scenes.Get<FairyPanelControl>() },
			};
			SegmentItem[] tabs = bar.GetComponentsInChildren<SegmentItem>(true);
			for (int i = 0; i < tabs.Length; i++)
			{
				Into(tabs[i].SelectedObject, panels[i]);
				tabs[i].gameObject.AddComponent<TabGroup>();
				tabs[i].GetComponent<Toggle>().isOn = i == 0;
			}

			GameObject show = new GameObject("HeroTypeSetting");
			show.transform.SetParent(Scenes.Get<HeroControl>().transform, false);
			Scenes.Fill(show.AddComponent<HeroTypeSetting>(), 1);

			Scenes.Get<EquipScrollView>().gameObject.SetActive(false);
		}
	}
}
