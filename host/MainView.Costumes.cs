// The helper's costumes as MainView's scene file holds them: the helper's body is six sprite
// renderers in the order a costume dresses them (head, body, right arm, left arm, two legs); each
// costume's art is named by costume and part; the costume tab opens the costume list (shut until
// then); a cell's price sits on its price tag.
using UnityEngine;

namespace Host
{
	static partial class MainView
	{
		static partial void Costumes(GameObject root)
		{
			Transform slave = Scenes.Get<SlaveControl>().transform;
			foreach (string part in new[] { "Head", "Body", "RightArm", "LeftArm", "Leg1", "Leg2" })
				Point(part, slave, 0f, 0f).gameObject.AddComponent<SpriteRenderer>();

			ManagerCostumeControl look = Scenes.Get<ManagerCostumeControl>();
			string[] parts = { "head", "body", "rightArm", "leftArm", "leg" };
			foreach (ManagerCostumeData.ManagerCostume c in System.Enum.GetValues(typeof(ManagerCostumeData.ManagerCostume)))
				for (int i = 0; i < parts.Length; i++) look.GetHeadAndBodySprites(c)[i].name = c + "." + parts[i];

			ManagerCostumeScrollView list = Scenes.Get<ManagerCostumeScrollView>();
			Into(list.Cell.CostObject, list.Cell.CostText);
			foreach (TournamentToggleItem tab in root.GetComponentsInChildren<TournamentToggleItem>(true))
				if (tab.sort == TournamentToggleItem.TmSort.costume)
				{
					Object.Destroy(tab.ToggledItem);
					tab.ToggledItem = list.gameObject;
				}
			list.gameObject.SetActive(false);
		}
	}
}
