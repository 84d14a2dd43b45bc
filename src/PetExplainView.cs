/*
 * A popup describing one pet: its name with level, a description, the current and next effect, and
 * a time stone upgrade. Text keys are built from the enum name plus "EX" or "Effect".
 * ShowExplainView scales the popup in or out. SetExplain fills it and switches to a max-level
 * layout when needed. UpgradeBtn confirms through a popup, and Upgrade then raises the level,
 * charges and refreshes. Close also has PetControl refresh the cells so the new level shows there.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetExplainView : MonoBehaviour 
{
	public Image PetImage;
	public Text PetNameText;
	public Text PetExplainText;
	public Text PetEffectText;


	public Text AmountText;
	public Text LvUpText;
	public Text CloseText;


	public GameObject ExplainObject;

	int UpgradeCost;
	PetData.PetSort petSort;
	public Animator UpgradeAnim;

	/// <summary>
	/// Set by SetExplain; UpgradeBtn does nothing while it is true.
	/// </summary>
	bool isMaxLv = false;
	public Text MaxLvText;
	public GameObject BtnContext;

	void Start()
	{
		LvUpText.text = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.LvUp);
		CloseText.text = LocalizedString.val(LocalizedString.TextKey.Close);
	}

	public void ShowExplainView(bool show)
	{
		Vector3 targetScale = Vector3.zero;
		if(show == true)
		{
			CancelInvoke("Deactive");
			ExplainObject.SetActive(true);
			targetScale = Vector3.one;
		}
		iTween.Stop(ExplainObject);
		// The popup scales to zero before the 0.3 s deactivate, which runs just after the 0.2 s
		// tween; a show before then drops that deactivate.
		iTween.ScaleTo(ExplainObject,iTween.Hash("scale",targetScale,"time",0.2f,"easetype",iTween.EaseType.easeOutExpo));
		if(show == false)
			Invoke("Deactive",0.3f);
	}
	void Deactive()
	{
		ExplainObject.SetActive(false);
	}

	public void Close()
	{
		ShowExplainView(false);
		PetControl.current.SetPetEquipCells();

	}

	public void SetExplain(PetData.PetSort sort)
	{
		petSort = sort;
		PetImage.sprite = PetControl.current.PetImages[(int)sort - 1];
		// The displayed level includes accessories, while Upgrade raises the base level read from
		// GetPetLv.
		int lv = PetData.GetPetLvWithAccessory(sort);


		string[] petname = new string[]{PetText.GetPetName(sort)," Lv.",lv.ToString()};
		
		PetNameText.text = TextParser.AppendString(petname);

		string[] petsortstr = new string[]{sort.ToString(),"EX"};
		string petExdesc = TextParser.AppendString(petsortstr);
		PetExplainText.text = PetText.GetPetText(petExdesc);

		float effectValue = PetData.GetPetEffect(sort);
		float effectNextValue = PetData.GetPetNextEffect(sort);

		string[] strvalues = new string[]{sort.ToString(),"Effect"};
		string effDesc = TextParser.AppendString(strvalues);

		int maxLv = PetData.petMaxLv;
		// Below petMaxLv, the effect text is followed by a next-effect line. Both values are cast
		// to int, which truncates: 12.7 shows as 12.
		if(lv < maxLv)
		{


			isMaxLv = false;
			
			string text = PetText.GetPetText(effDesc);
			string nextEff = LocalizedString.val(LocalizedString.TextKey.NextEffect);

			// Knight and Skiny use the integer wording for the next effect.
			if(sort == PetData.PetSort.Knight || sort == PetData.PetSort.Skiny)
			{
				nextEff = LocalizedString.val(LocalizedString.TextKey.NextEffectInt);
			}

			string[] texts = new string[]{text,"\n",nextEff};
			string format = TextParser.AppendString(texts);
			string result = string.Format(format,(int)effectValue,(int)effectNextValue);
			PetEffectText.text = result;
			
			UpgradeCost = PetData.UpgradeAmount(sort);
			AmountText.text = UpgradeCost.ToString();

			MaxLvText.gameObject.SetActive(false);
			BtnContext.SetActive(true);

		}
		else
		{

			isMaxLv = true;
			MaxLvText.gameObject.SetActive(true);
			BtnContext.SetActive(false);
			string text = PetText.GetPetText(effDesc);
			// At max level only the current value is formatted, and MaxLvText replaces the upgrade
			// controls.
			string result = string.Format(text,(int)effectValue);

			
			PetEffectText.text = result;
			
			MaxLvText.text = LocalizedString.val(LocalizedString.TextKey.MaxLv);
		}
	}
	public void UpgradeBtn()
	{
		if(!isMaxLv)
		{
			// The balance is checked here before confirming and again in Upgrade, because it can
			// change while the popup is open.
			int curamount = ItemData.TimeStoneAmount;
			if(UpgradeCost <= curamount)
			{
				string contents = string.Format(PetText.GetPetText(PetText.petTextSort.UpgradePet),PetText.GetPetName(petSort),UpgradeCost);
				PopUpControl.Show(string.Empty,contents, LocalizedString.val(LocalizedString.TextKey.No),LocalizedString.val(LocalizedString.TextKey.Yes),null ,Upgrade);
			}
			else
			{
				PopUpControl.NotEnoughTimeStone();
			}
		}

	}
	void Upgrade()
	{
		int curamount = ItemData.TimeStoneAmount;
		if(UpgradeCost <= curamount)
		{
			SoundControl.PowerUp();
			UpgradeAnim.SetTrigger("upgrade");
			Invoke("animEnd",0.25f);
			int curLv = PetData.GetPetLv(petSort);
			PetData.SetPetLv(petSort,curLv + 1);
			ItemData.ReduceTimeStone(UpgradeCost);
			// Redrawing reads the new level and cost, so the next upgrade shows its own price.
			SetExplain(petSort);
		}
		else
		{
			PopUpControl.NotEnoughTimeStone();

		}


	}


}
