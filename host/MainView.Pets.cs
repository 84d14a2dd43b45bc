// The pet panel and the pets as MainView's scene file holds them: the follow points ride on the
// hero's PetPostions (flipped against the hero, so +x stays behind him; the dragon's above him);
// pets come in and leave off screen to the left; the dragon's shots aim at the enemy; the egg, the
// hatched pet, the explain popup and the list's cells wait shut until the code shows them.
using UnityEngine;

namespace Host
{
	static partial class MainView
	{
		static partial void Pets(GameObject root)
		{
			PetControl pets = Scenes.Get<PetControl>();
			Transform petPositions = Scenes.Get<HeroControl>().PetPostions;
			for (int i = 0; i < pets.PetPostion.Length; i++)
			{
				pets.PetPostion[i].SetParent(petPositions, false);
				pets.PetPostion[i].localPosition = new Vector3(0.8f + 0.6f * i, i % 2 == 0 ? 0.6f : 0f, 0f);
			}
			pets.Pets[0].FollowTransform = Point("DragonPosition", petPositions, 0.5f, 2f);
			Place(pets.PetStartPosition, -7f, -1f);
			Place(pets.PetEndPosition, -7f, -1f);
			foreach (PetEquipCell cell in pets.Cells) cell.gameObject.SetActive(false);
			pets.EggImage.gameObject.SetActive(false);
			pets.NewPetImage.gameObject.SetActive(false);
			pets.EffectParticle.SetActive(false);

			// The dragon's shots start at its mouth and land on the enemy (once MainView gives it its part).
			PetDragonControl dragon = pets.Pets[0].GetComponent<PetDragonControl>();
			if (dragon != null)
			{
				Transform enemy = Scenes.Get<EnemyControl>().transform;
				for (int i = 0; i < dragon.tagets.Length; i++) dragon.tagets[i] = Point("DragonTarget" + i, enemy, 0f, 0.5f * (i - 1));
				dragon.FireStartPosition.localPosition = new Vector3(0.5f, 0f, 0f);
			}

			PetExplainView explain = Scenes.Get<PetExplainView>();
			Into(explain.BtnContext, explain.AmountText, explain.LvUpText);
			Into(explain.ExplainObject, explain.PetImage, explain.PetNameText, explain.PetExplainText, explain.PetEffectText,
				explain.CloseText, explain.MaxLvText, explain.BtnContext.transform);
			explain.ExplainObject.SetActive(false);
			Buttons["PetExplainView UpgradeBtn"] = Buttons["PetExplainView Close"] = explain.ExplainObject;
		}
	}
}
