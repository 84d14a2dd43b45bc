/*
 * Drives one tab toggle of the accessory screen. Its label comes from AccessoryText by sort and is
 * reloaded on each language change. SetOn swaps the button sprite and text color. Turning the
 * merge tab on starts the merge flow at its first step. Turning any other tab on resets the merge
 * level and state, cancels saved merge marks and redraws the accessory list. Start applies the
 * current isOn of the Toggle on the same GameObject once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ac_ToggleItem : MonoBehaviour {
	
	public Image BtnImage;
	public Sprite SelectedSprite;
	public Sprite UnSelectedSprite;
	
	public Color SelectedColor;
	public Color UnSelectedColor;
	
	public Text BtnText;
	
	public GameObject ToggledItem;

	public ShadowText Toggle1;

	public ToggleSort sort;

	public enum ToggleSort{
		showHero,
		getAccessory,
		mergeAccessory,
	}
	
	void Start(){
		// Start needs a Toggle component on this GameObject. Without one, toggle is null and
		// reading isOn throws.
		Toggle toggle = this.gameObject.GetComponent<Toggle>();
		SetOn(toggle.isOn);

		switch(sort){
		case ToggleSort.getAccessory:
			Toggle1.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.getAccessory);
			break;
		case ToggleSort.mergeAccessory:
			Toggle1.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.mergeAccessory);
			break;
		case ToggleSort.showHero:
			Toggle1.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.showHero);
			break;
		}

		LanguageSelect.languageChangeEvent += LanguageChange;
	}

	void OnDestroy(){
		// Removing the handler here keeps the static event from calling a destroyed item.
		LanguageSelect.languageChangeEvent -= LanguageChange;
	}

	void LanguageChange(){
		switch(sort){
		case ToggleSort.getAccessory:
			Toggle1.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.getAccessory);
			break;
		case ToggleSort.mergeAccessory:
			Toggle1.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.mergeAccessory);
			break;
		case ToggleSort.showHero:
			Toggle1.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.showHero);
			break;
		}
	}
	
	public void SetOn(bool On){
		// ToggledItem is optional. When it is set, it is active only while this toggle is on.
		if(ToggledItem != null){
			ToggledItem.SetActive(On);
		}
		
		if(On){
			BtnImage.sprite = SelectedSprite;
			BtnText.color = SelectedColor;

			if(sort == ToggleSort.mergeAccessory){
				AccessoryMergeControl.current.SetMergeFirstStep();
			}else{

				//mergecontrol 현재 머지 미터리얼 값을 0으로
				AccessoryMergeControl.current.currentSelectedAccessoryLv = 0;
				AccessoryMergeControl.current.process = AccessoryMergeControl.MergeProcess.no;

				AccessorySaveData.MergeCanceled();
				AccessoryListViewControl.current.SetCell();
			}
		}else{
			BtnImage.sprite = UnSelectedSprite;
			BtnText.color = UnSelectedColor;
		}
	}
}
