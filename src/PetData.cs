using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Static store for pets under the "PetData" node of SaveData: owned and summoned pets (as
/// comma-separated names, in the order they came), bought summon slots, levels and usage.
/// Every setter writes through and saves at once.
/// </summary>
public class PetData : MonoBehaviour
{
	/// <summary>
	/// Nopet must stay 0: sprite and pet arrays are indexed by value - 1. Names are "Talk - pet" keys.
	/// </summary>
	public enum PetSort
	{
		Nopet = 0,
		Dragon,
		FairyQueen,
		FlyingDog,
		Ghost,
		Knight,
		Mecanic,
		MiniManager,
		Pig,
		MiniHero,
		Skiny,
	}

	static readonly string PetData_key = "PetData";
	static readonly string OwnedPets_key = "OwnedPets";
	static readonly string EquipedPets_key = "EquipedPets";
	static readonly string MaxSummonCount_key = "MaxSummonCount";
	static readonly string Lv_key = "Lv";
	static readonly string Usage_key = "Usage";

	public static readonly int MaxEquipedPet = 3;
	public static readonly int petMaxLv = 10;

	/// <summary>
	/// Effect gained per level, by PetSort: percents, except Knight (attack) and Skiny (HP),
	/// which are flat.
	/// </summary>
	static readonly int[] effectPerLv = { 0, 10, 10, 10, 3, 20, 20, 10, 10, 5, 50 };
	static readonly int upgradeAmountPerLv = 50;

	public static PetSort[] OwnedPets
	{
		get { return getPets(OwnedPets_key); }
	}

	public static PetSort[] EquipedPets
	{
		get { return getPets(EquipedPets_key); }
	}

	/// <summary>
	/// Summon slots: one at first, bought up to MaxEquipedPet.
	/// </summary>
	public static int MaxSummonCount
	{
		set
		{
			saveData(MaxSummonCount_key, Mathf.Clamp(value, 1, MaxEquipedPet).ToString());
		}
		get
		{
			int val = getData(MaxSummonCount_key);
			if (val < 1)
				val = 1;
			return val;
		}
	}

	/// <summary>
	/// A pet is owned once: Nopet and an owned pet are ignored. A new pet starts at level 1.
	/// </summary>
	public static void AddPets(PetSort sort)
	{
		List<PetSort> pets = new List<PetSort>(OwnedPets);
		if (sort == PetSort.Nopet || pets.Contains(sort))
			return;

		pets.Add(sort);
		SetPetLv(sort, 1);
		setPets(OwnedPets_key, pets);
	}

	/// <summary>
	/// Fails for a pet not owned, already summoned, or when every bought slot is taken.
	/// </summary>
	public static bool EquipPet(PetSort sort)
	{
		List<PetSort> pets = new List<PetSort>(EquipedPets);
		if (Array.IndexOf(OwnedPets, sort) < 0 || pets.Contains(sort) || pets.Count >= MaxSummonCount)
			return false;

		pets.Add(sort);
		setPets(EquipedPets_key, pets);
		return true;
	}

	public static bool UnEquipPet(PetSort sort)
	{
		List<PetSort> pets = new List<PetSort>(EquipedPets);
		if (!pets.Remove(sort))
			return false;

		setPets(EquipedPets_key, pets);
		return true;
	}

	public static bool CheckEquipedPet(PetSort sort)
	{
		return Array.IndexOf(EquipedPets, sort) >= 0;
	}

	/// <summary>
	/// Counts each summon press of a pet.
	/// </summary>
	public static void SetPetUsage(PetSort sort)
	{
		saveData(sort + Usage_key, (getData(sort + Usage_key) + 1).ToString());
	}

	public static int GetPetLv(PetSort sort)
	{
		int val = getData(sort + Lv_key);
		if (val < 1)
			val = 1;
		return val;
	}

	/// <summary>
	/// Levels are kept between 1 and petMaxLv.
	/// </summary>
	public static void SetPetLv(PetSort sort, int lv)
	{
		saveData(sort + Lv_key, Mathf.Clamp(lv, 1, petMaxLv).ToString());
	}

	/// <summary>
	/// The level the effects use: the bought level plus the equipped accessories' petSkill for this pet.
	/// </summary>
	public static int GetPetLvWithAccessory(PetSort sort)
	{
		int lv = GetPetLv(sort);
		if (AccessoryManager.current != null)
			lv += AccessoryManager.current.AccessoryPetEffect(sort);
		return lv;
	}

	/// <summary>
	/// Time stones for the next level: 50 per current level.
	/// </summary>
	public static int UpgradeAmount(PetSort sort)
	{
		return GetPetLv(sort) * upgradeAmountPerLv;
	}

	public static int GetPetEffect(PetSort sort)
	{
		return effectPerLv[(int)sort] * GetPetLvWithAccessory(sort);
	}

	public static int GetPetNextEffect(PetSort sort)
	{
		return effectPerLv[(int)sort] * (GetPetLvWithAccessory(sort) + 1);
	}

	/// <summary>
	/// The effect as a factor: 30 gives 1.3.
	/// </summary>
	public static float AcualPetEffectPercent(PetSort sort)
	{
		return 1 + GetPetEffect(sort) / 100f;
	}

	static PetSort[] getPets(string key)
	{
		List<PetSort> pets = new List<PetSort>();
		if (SaveData.data[PetData_key][key] != null)
		{
			foreach (string name in SaveData.data[PetData_key][key].Value.Split(','))
			{
				if (name != string.Empty)
					pets.Add((PetSort)Enum.Parse(typeof(PetSort), name));
			}
		}
		return pets.ToArray();
	}

	static void setPets(string key, List<PetSort> pets)
	{
		saveData(key, string.Join(",", pets));
	}

	static void saveData(string key, string value)
	{
		SaveData.data[PetData_key][key] = value;
		SaveData.save();
	}

	/// <summary>
	/// Returns 0 for a missing key.
	/// </summary>
	static int getData(string key)
	{
		int val = 0;

		if (SaveData.data[PetData_key][key] != null)
		{
			val = SaveData.data[PetData_key][key].AsInt;
		}

		return val;
	}
}
