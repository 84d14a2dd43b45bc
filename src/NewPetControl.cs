/*
 * Sells, for time stones, a random pet the player does not own yet. SetCost prices the next pet by
 * the owned count and hides the button once every pet is owned. GetNewPetBtn confirms through a
 * popup. SummontNewPet then adds the pet, raises addNewPet for PetControl's reveal, charges, and
 * schedules a backup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NewPetControl : MonoBehaviour {

	public Text Name;
	public Text Cost;
	int cost;

	public delegate void NewPetEvent(PetData.PetSort newPet);
	public static event NewPetEvent addNewPet;

	public bool CanBuyPet = true;

	PetData.PetSort[] ownedPet{
		get{return PetData.OwnedPets;}
	}

	int currentStone{
		get{return ItemData.Instance.getOwnedItemCount(ItemData.ItemSort.TimeStone.ToString());}
	}

	int totalPet
	{
		get{return Enum.GetNames(typeof(PetData.PetSort)).Length - 1;}
	}


	void OnEnable()
	{
		SetCost();
	}
	void SetCost()
	{
		Name.text = PetText.GetPetText(PetText.petTextSort.NewPet);
		int count = ownedPet.Length;
		if(count < totalPet)
		{
			// The price grows with the owned count: 0 owned costs 100, and 2 owned costs 300.
			cost = 100 * ( count + 1);
			Cost.text = cost.ToString();
		}
		else
		{
			gameObject.SetActive(false);
		}

	}
	public void GetNewPetBtn()
	{
		if(CanBuyPet)
		{
			if(cost <= currentStone)
			{
				// This blocks repeat taps while the popup is open. Choosing No clears it here, and
				// PetControl.NewPetShowEnd clears it after a confirmed summon.
				CanBuyPet = false;
				string contents = string.Format(PetText.GetPetText(PetText.petTextSort.SummonNewPet),cost);
				PopUpControl.Show(string.Empty,contents, LocalizedString.val(LocalizedString.TextKey.No), LocalizedString.val(LocalizedString.TextKey.Yes),()=>
				{
					CanBuyPet = true;
				}
				, SummontNewPet);
				
			}
			else
			{
				PopUpControl.NotEnoughTimeStone();
			}
		}
		

	}
	public void SummontNewPet()
	{
		// Draws from 1 to totalPet inclusive and rerolls until CheckPet finds a pet that is not
		// owned.
		int random =UnityEngine.Random.Range(1,totalPet + 1);
		while(!CheckPet((PetData.PetSort)random))
		{
			random = UnityEngine.Random.Range(1,totalPet + 1);
		}

		PetData.PetSort newPet = (PetData.PetSort)random;
		PetData.AddPets(newPet);

		if(addNewPet != null)
		{
			addNewPet(newPet);
		}
		ItemData.ReduceTimeStone(cost);
		SetCost();
		Invoke("backupData",3f);
	}

	void backupData()
	{
		BackupData.SavedataToBSServer();
		GameCenterControl.PurchaseSave();
	}


	bool CheckPet(PetData.PetSort sort)
	{

		for(int i = 0; i < ownedPet.Length; i++)
		{
			if(ownedPet[i] == sort)
			{
				return false;
			}
		}
		return true;
	}



}
