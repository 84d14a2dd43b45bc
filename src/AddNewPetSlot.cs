/*
 * Sells one more pet summon slot for fairy stones. SetBtn hides the button once the summon count
 * reaches the equip limit and prices the next slot. BuyBtn asks for confirmation. BuyNewSlot then
 * charges, raises the count and raises addNewSlotEvent so listeners can rebuild.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddNewPetSlot : MonoBehaviour 
{

	public Text CostText;
	private int max;
	private int cost = 100;

	public delegate void AddNewSlotEvent();
	public static event AddNewSlotEvent addNewSlotEvent;

	public void SetBtn()
	{
		max = PetData.MaxSummonCount;
		if(max >= PetData.MaxEquipedPet)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
			// A count of 1 prices the slot at 500 and a count of 2 at 1000; any other count keeps
			// the current cost, which is 100 on a fresh instance.
			if(max == 1)
			{
				cost = 500;
			}
			if(max == 2)
			{
				cost = 1000;
			}
			CostText.text = cost.ToString();
			
		}
	}
	public void BuyBtn()
	{
		if(max < PetData.MaxEquipedPet)
		{
			string contents = string.Format(PetText.GetPetText(PetText.petTextSort.BuyPetSlot),cost);
			PopUpControl.Show(string.Empty,contents, LocalizedString.val(LocalizedString.TextKey.No),LocalizedString.val(LocalizedString.TextKey.Yes),null ,BuyNewSlot);
		}
	}
	void BuyNewSlot()
	{
		int curFS = ItemData.CurrentFairyStone;
		if(curFS >= cost)
		{
			int cur = PetData.MaxSummonCount;
			cur++;
			PetData.MaxSummonCount = cur;
			ItemData.ReduceFairyStone(cost);
			SetBtn();

			if(addNewSlotEvent != null)
			{
				addNewSlotEvent();
			}
		}
		else
		{
			PopUpControl.NotEnoughFairyStone();
		}
	}


}
