using UnityEngine;

/// <summary>
/// Static store for the helper's (manager's) costumes under the "ManagerCostumeData" node of
/// SaveData: the costume worn and the ones bought. Every setter writes through and saves at once.
/// </summary>
public class ManagerCostumeData : MonoBehaviour
{
	/// <summary>
	/// Names are keys of "Talk - managerCostume". nomal is the free costume worn from the start.
	/// </summary>
	public enum ManagerCostume
	{
		nomal,
		butler,
		santa,
	}

	static readonly string ManagerCostumeData_key = "ManagerCostumeData";
	static readonly string currentCostume_key = "currentCostume";
	static readonly string purchased_key = "purchased";

	/// <summary>
	/// Fairy stones, by ManagerCostume.
	/// </summary>
	static readonly int[] costumePrices = { 0, 300, 500 };

	/// <summary>
	/// Wearing a costume also marks it bought.
	/// </summary>
	public static ManagerCostume currentCostume
	{
		set
		{
			SaveData.data[ManagerCostumeData_key][currentCostume_key] = value.ToString();
			SaveData.data[ManagerCostumeData_key][purchased_key + value] = "1";
			SaveData.save();
		}
		get
		{
			ManagerCostume val = ManagerCostume.nomal;
			if (SaveData.data[ManagerCostumeData_key][currentCostume_key] != null)
			{
				val = (ManagerCostume)System.Enum.Parse(typeof(ManagerCostume), SaveData.data[ManagerCostumeData_key][currentCostume_key].Value);
			}
			return val;
		}
	}

	public static bool CheckPurchasedCostume(ManagerCostume costume)
	{
		return costume == ManagerCostume.nomal || SaveData.data[ManagerCostumeData_key][purchased_key + costume] != null;
	}

	public static int GetCostumePrice(ManagerCostume costume)
	{
		return costumePrices[(int)costume];
	}
}
