// The item panels as MainView's scene file holds them: the segment's second cell makes deal
// levels (the first makes gear); the hero carries the new-gear show that saves a made tier; the
// gear gallery waits shut (open, each of its cells would play the show too).
using UnityEngine;

namespace Host
{
	static partial class MainView
	{
		static partial void Items(GameObject root)
		{
			Scenes.Get<SegmentControl>().dealCell.upgradeType = EquipUpgradeCell.UpTypeWithItem.deal;

			GameObject show = new GameObject("HeroTypeSetting");
			show.transform.SetParent(Scenes.Get<HeroControl>().transform, false);
			Scenes.Fill(show.AddComponent<HeroTypeSetting>(), 1);

			Scenes.Get<EquipScrollView>().gameObject.SetActive(false);
		}
	}
}
