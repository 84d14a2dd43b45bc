/*
 * Coordinates the pet screen. Owned pets fill the PetEquipCell rows, and equipped pets fill the
 * EquipedPetBtn slots and drive the matching PetMovement followers. SummonPet, UnSummonPet, a
 * bought slot and the explain view's Close all end in SetPetEquipCells, which refreshes the time
 * stone label and the cells, then calls SetEquipedPet, which raises petEquiped. A newly bought pet
 * goes through a timed reveal: an egg shakes for 5 s, the pet's image shows for 2 s, then the
 * cells refresh, buying is re-enabled and the explain view opens. The static current is set in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetControl : MonoBehaviour 
{
	public PetMovement[] Pets;

	public Transform[] PetPostion;
	public Sprite[] PetImages;
 
	public PetEquipCell[] Cells;
	public EquipedPetBtn[] Btns;
	public AddNewPetSlot addNewPetSlot;

	public static PetControl current;
	public delegate void PetEquipEvent();
	public static event PetEquipEvent petEquiped;

	public Image EggImage;
	public Image NewPetImage;
	public GameObject EffectParticle;
	public Text TimeStoneAmount;

	public PetExplainView petExplainView;

	public Transform PetStartPosition;
	public Transform PetEndPosition;

	public NewPetControl newPetBtn;

	PetData.PetSort NewPet;

	void Awake()
	{
		current = this;
	}

	void Start()
	{
		SetEquipedPet();
	}

	/// <summary>
	/// The sort argument is unused here; it is present so the method matches the ItemData.ItemAdded
	/// handler.
	/// </summary>
	void setTimeStone(string sort)
	{
		int count = ItemData.Instance.getOwnedItemCount(ItemData.ItemSort.TimeStone.ToString());
		TimeStoneAmount.text = count.ToString();
	}

	void OnEnable()
	{
		// Handlers are added here and removed in OnDisable, so a disabled screen receives no
		// events.
		NewPetControl.addNewPet += newPetEffect;
		ItemData.ItemAdded += setTimeStone;
		AddNewPetSlot.addNewSlotEvent += SetPetEquipCells;

	}

	void OnDisable()
	{
		NewPetControl.addNewPet -= newPetEffect;
		ItemData.ItemAdded -= setTimeStone;
		AddNewPetSlot.addNewSlotEvent -= SetPetEquipCells;
	}

	void newPetEffect(PetData.PetSort newpet)
	{
		NewPet = newpet;
		SoundControl.NewEquip();

		Debug.Log("newpet : "+newpet.ToString());
		NewPetImage.sprite = PetImages[(int)newpet -1];
		EggImage.gameObject.SetActive(true);
		iTween.Stop(EggImage.gameObject);
		iTween.ShakePosition(EggImage.gameObject,iTween.Hash("x",0.1f,"time",5f));
		EffectParticle.SetActive(true);
		Invoke("ShowNewPet",5f);
	}
	void ShowNewPet()
	{
		EggImage.gameObject.SetActive(false);
		NewPetImage.gameObject.SetActive(true);
		Invoke("NewPetShowEnd",2f);
	}
	void NewPetShowEnd()
	{
		NewPetImage.gameObject.SetActive(false);
		SetPetEquipCells();
		newPetBtn.CanBuyPet = true;
		ShowExplainView(NewPet);
	}




	public void SetPetEquipCells()
	{
		setTimeStone(string.Empty);
		PetData.PetSort[] ownedPets = PetData.OwnedPets;
		int count = ownedPets.Length;
		// Cells beyond the owned count are hidden. With no owned pets, no cell is touched. Cells
		// must hold at least as many entries as there are owned pets.
		if( count > 0 )
		{
			for(int i = 0; i < count; i++)
			{
				PetEquipCell obj = Cells[i];
				obj.petSort = ownedPets[i];
				obj.SetCell();
				obj.gameObject.SetActive(true);
			}
			if(Cells.Length > count)
			{
				for(int i = count; i < Cells.Length; i ++)
				{
					PetEquipCell obj = Cells[i];
					obj.gameObject.SetActive(false);
				}
			}
		}
		
		SetEquipedPet();
	}
    void SetEquipedPet()
    {
		addNewPetSlot.SetBtn();
		int equipCout = PetData.MaxSummonCount;
        // Every slot below MaxSummonCount is first reset to empty and the rest are hidden, so
        // slots that stay unequipped after the fill below show as empty.
        for (int i = 0; i < Btns.Length; i++)
        {
			EquipedPetBtn obj = Btns[i];
			if(i < equipCout)
			{
				obj.gameObject.SetActive(true);
				obj.SetBtn(PetData.PetSort.Nopet);
			}
			else
			{
				obj.gameObject.SetActive(false);
			}

        }
        PetData.PetSort[] equipedPet = PetData.EquipedPets;
		int followPet = 0;
        for (int i = 0; i < equipedPet.Length; i++)
        {
			PetData.PetSort sort = equipedPet[i];
			// Equipped pet i goes into slot i and drives Pets[sort - 1]. A pet that is inactive
			// appears at PetStartPosition.
			EquipedPetBtn  btn = Btns[i];
			btn.SetBtn(sort);
			int petnum = (int)sort -1;
			PetMovement pet = Pets[petnum];
			if(!pet.gameObject.activeInHierarchy)
			{
				pet.gameObject.SetActive(true);
				pet.transform.position = PetStartPosition.position;
			}
			// A pet summoned again while it is still leaving stops leaving.
			pet.CancelInvoke("Deactive");
			iTween.Stop(pet.gameObject);
			pet.FollowStart = true;
			// The dragon gets no follow point. The other pets take PetPostion entries in equip
			// order, so the first non-dragon pet follows PetPostion[0].
			if(sort != PetData.PetSort.Dragon)
			{
				pet.FollowTransform = PetPostion[followPet];
				followPet++;

			}
        }

        if (petEquiped != null)
            petEquiped();
    }

	public void ShowExplainView(PetData.PetSort sort)
	{
		petExplainView.ShowExplainView(true);
		petExplainView.SetExplain(sort);
		
	}


    public void SummonPet(PetData.PetSort sort)
    {
        if (sort != PetData.PetSort.Nopet)
        {
            if (PetData.EquipPet(sort))
            {
				SetPetEquipCells();
            }
            else
            {
				Debug.Log("SummonFail");
            }
        }
            
    }
    public void UnSummonPet(PetData.PetSort sort)
    {
        if (sort != PetData.PetSort.Nopet)
        {
			// MiniManager can be unsummoned only when BagOriginMaxCapacity exceeds
			// BagCurrentCapacity plus 10. For example, 50 and 39 pass, while 50 and 40 show the
			// warning.
			if(sort == PetData.PetSort.MiniManager)
			{
				int maxCap = ItemData.BagOriginMaxCapacity;
				int nowCap = ItemData.BagCurrentCapacity;
				if(maxCap > nowCap + 10)
				{
					if (PetData.UnEquipPet(sort))
					{
						int petnum = (int)sort -1;
						PetMovement pet = Pets[petnum];
						
						// Following stops, and the pet moves to PetEndPosition over 3 s before it
						// deactivates.
						pet.FollowStart = false;
						pet.UnSummonPet(PetEndPosition.position);
						SetPetEquipCells();
					}
					else
					{
						Debug.Log("UnSummonFail");
					}
				}
				else
				{
					PopUpControl.Show(string.Empty, PetText.GetPetText(PetText.petTextSort.MinimangerWarrning), LocalizedString.val(LocalizedString.TextKey.OK),null);
				}
			}
			else
			{
				if (PetData.UnEquipPet(sort))
				{
					int petnum = (int)sort -1;
					PetMovement pet = Pets[petnum];
					
					pet.FollowStart = false;
					pet.UnSummonPet(PetEndPosition.position);
					SetPetEquipCells();
				}
				else
				{
					Debug.Log("UnSummonFail");
				}
			}
			
        }

		
    }




}
