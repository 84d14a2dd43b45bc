/*
 * Shows one owned pet with its name, level and a summon button. The button state comes from the
 * equipped list: NowSummon if this pet is equipped, otherwise WaitSummon when every slot is full,
 * otherwise CanSummon. SetCell runs on enable and whenever PetControl refreshes. SummonBtn acts
 * only in the CanSummon state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class PetEquipCell : MonoBehaviour 
{

	public Image PetImage;
	public Image BtnImage;
	public Text PetName;
	public Text BtnText;

	public Color SummonBtnColor;
	public Color UnSummonBtnColor;
	public Color NowSummmonBtnColor;

	public PetData.PetSort petSort;

	public enum PetBtnStatus{NowSummon,WaitSummon,CanSummon}
	public PetBtnStatus btnStatus;


	void Start()
	{

	}
	void Update()
	{

	}

	void OnEnable()
	{
		SetCell();
	}

	public void SetCell()
	{
		// A cell holding Nopet is left as it was.
		if(petSort != PetData.PetSort.Nopet)
		{
			string petsortstr = PetText.GetPetName(petSort);
			int petLv = PetData.GetPetLvWithAccessory(petSort);
			StringBuilder sb = new StringBuilder();
			sb.Append(petsortstr).Append(" Lv.").Append(petLv);

			PetName.text = sb.ToString();

			Sprite petimg = PetControl.current.PetImages[(int)petSort-1];
			PetImage.sprite = petimg;


			PetData.PetSort[] equipedPet = PetData.EquipedPets;
			int maxSummonCount = PetData.MaxSummonCount;

			// Each branch sets a default for the full or free case, then changes it to NowSummon
			// if this pet is found among the equipped pets. For example, with 2 slots and 2 pets
			// equipped, an unequipped pet waits.
			if(equipedPet.Length >= maxSummonCount)
			{
				btnStatus = PetBtnStatus.WaitSummon;
				BtnImage.color = UnSummonBtnColor;

				for(int i = 0; i < equipedPet.Length; i++)
				{
					if(petSort == equipedPet[i])
					{
						btnStatus = PetBtnStatus.NowSummon;
						BtnImage.color = NowSummmonBtnColor;
						break;
					}
				}
				
			}
			else
			{
				btnStatus = PetBtnStatus.CanSummon;
				BtnImage.color = SummonBtnColor;

				for(int i = 0; i < equipedPet.Length; i++)
				{
					if(petSort == equipedPet[i])
					{
						btnStatus = PetBtnStatus.NowSummon;
						BtnImage.color = NowSummmonBtnColor;
						break;
					}
				}
			}


			switch(btnStatus)
			{
			case PetBtnStatus.CanSummon:
				BtnText.text = PetText.GetPetText(PetText.petTextSort.DoSummon);
				break;
			case PetBtnStatus.NowSummon:
				BtnText.text = PetText.GetPetText(PetText.petTextSort.NowSummon);;
				break;
			case PetBtnStatus.WaitSummon:
				BtnText.text = PetText.GetPetText(PetText.petTextSort.WaitSummon);;
				break;
			}
		}
	

	}


	public void SummonBtn()
	{
		
		if(btnStatus == PetBtnStatus.CanSummon)
		{
			PetControl.current.SummonPet(petSort);
			// Usage is recorded after SummonPet runs, whether or not equipping succeeded.
			PetData.SetPetUsage(petSort);
		}
	}
	public void InfoBtn()
	{
		PetControl.current.ShowExplainView(petSort);
	}
	
}
