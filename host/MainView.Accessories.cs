// The accessory view as MainView's scene file holds it: its parts under AccessoryView (shut until
// opened), each panel's texts and buttons under the panel they show on, the three tabs with their
// contents (the hero tab on), the counts the code indexes (four looks by acType, five effect lines,
// grade colours by lv-1), and the list's pooled cells named AccessoryListViewCell<index> in list order.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	static partial class MainView
	{
		// Names the pooled list cells by their place, so a tap can pick the one a player sees there.
		class CellNames : MonoBehaviour
		{
			void LateUpdate()
			{
				for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).name = "AccessoryListViewCell" + i;
			}
		}

		static GameObject Panel(string name, Transform parent, bool on, params Component[] parts)
		{
			GameObject panel = new GameObject(name);
			panel.transform.SetParent(parent, false);
			Into(panel, parts);
			panel.SetActive(on);
			return panel;
		}

		static void Into(GameObject panel, params Component[] parts)
		{
			foreach (Component p in parts) p.transform.SetParent(panel.transform, false);
		}

		static partial void Accessories(GameObject root)
		{
			Transform view = Scenes.Get<AccessoryManager>().AccessoryView.transform;

			AccessoryControl control = Scenes.Get<AccessoryControl>();
			control.AcColorType = new[] { Color.white, Color.red, Color.green, Color.blue, Color.yellow };

			// The accessory's panel: shut, holding its image, texts and buttons.
			AccessoryExplain explain = Scenes.Get<AccessoryExplain>();
			explain.GradeTextColor = new[] { Color.white, Color.green, Color.blue, Color.yellow, Color.red };
			Into(explain.EquipBtn, explain.EquipBtnText);
			Into(explain.MergeBtn, explain.MergeBtnText);
			Into(explain.ExplainPanel, new Component[] { explain.AccessoryImg, explain.NameText, explain.GradeText, explain.CloseBtnText,
				explain.EquipBtn.transform, explain.MergeBtn.transform }.Concat(explain.EffectTexts).ToArray());
			explain.ExplainPanel.SetActive(false);
			Buttons["AccessoryExplain CloseBtn"] = explain.ExplainPanel;
			Buttons["AccessoryExplain EquipBtnClicked"] = explain.EquipBtn;
			Buttons["AccessoryExplain MergeBtnClicked"] = explain.MergeBtn;

			// The draw pop-up: shut, holding its text and buttons.
			AccessoryGetExplain get = Scenes.Get<AccessoryGetExplain>();
			Into(get.ExplainView, get.ExplainText, get.CancelBtnText, get.OKBtnText);
			get.ExplainView.SetActive(false);
			foreach (string button in new[] { "OKBtnClicked", "CancelBtn", "PlusBtn", "MinusBtn" }) Buttons["AccessoryGetExplain " + button] = get.ExplainView;

			// The merge tab: its explanation, the picked cells and the merge button.
			AccessoryMergeControl merge = Scenes.Get<AccessoryMergeControl>();
			Into(merge.cellsPanel, merge.cells);
			Into(merge.MergeBtn, merge.MergeBtnText);
			merge.cellsPanel.SetActive(false);
			GameObject mergePanel = Panel("MergePanel", merge.transform, false, merge.MergeExplain, merge.cellsPanel.transform, merge.MergeBtn.transform);

			// The tabs: the hero's status, the four draw buttons, the merge; the hero tab is on.
			Ac_ToggleItem[] tabs = root.GetComponentsInChildren<Ac_ToggleItem>(true);
			GameObject getPanel = Panel("GetPanel", view, false, root.GetComponentsInChildren<AccessoryGetBtn>(true));
			HeroShowControl hero = Scenes.Get<HeroShowControl>();
			foreach (Ac_ToggleItem tab in tabs)
			{
				tab.ToggledItem = tab.sort == Ac_ToggleItem.ToggleSort.showHero ? hero.gameObject
					: tab.sort == Ac_ToggleItem.ToggleSort.getAccessory ? getPanel : mergePanel;
				tab.GetComponent<Toggle>().isOn = tab.sort == Ac_ToggleItem.ToggleSort.showHero;
			}

			AccessoryListViewControl list = Scenes.Get<AccessoryListViewControl>();
			list.ScrollViewPanel.gameObject.AddComponent<CellNames>();

			foreach (Component part in new Component[] { Scenes.Get<AccessoryViewController>(), control, explain, get, merge, hero, list,
				Scenes.Get<AccessoryEquipControl>(), Scenes.Get<Ac_ToggleControl>() }.Concat(tabs))
				part.transform.SetParent(view, false);
		}
	}
}
