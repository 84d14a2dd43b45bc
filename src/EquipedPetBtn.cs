/*
 * Draws one equipped-pet slot, either empty or showing the pet's sprite, and unsummons that pet
 * when it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipedPetBtn : MonoBehaviour {

	public Image BtnBack;
	public Image PetImage;
	public Text Empty;
	public Color EquipedColor;
	public Color EmptyColor;
	PetData.PetSort petSort;

	public void SetBtn(PetData.PetSort sort)
	{
		petSort = sort;
		if(sort == PetData.PetSort.Nopet)
		{
			Empty.gameObject.SetActive(true);
			PetImage.gameObject.SetActive(false);
			BtnBack.color = EmptyColor;
		}
		else
		{
			Empty.gameObject.SetActive(false);
			PetImage.gameObject.SetActive(true);
			BtnBack.color = EquipedColor;
			// Sprites are indexed by enum value minus one, so PetImages must be ordered the same
			// way as PetSort.
			PetImage.sprite = PetControl.current.PetImages[(int)sort - 1];
		}
	}

	public void BtnClicked()
	{
		if(petSort != PetData.PetSort.Nopet)
		{
			PetControl.current.UnSummonPet(petSort);
		}
	}
}
