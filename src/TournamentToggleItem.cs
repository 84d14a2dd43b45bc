/*
 * One tab toggle in the tournament panel. On enable, it sets the localized tab label, applies the
 * current state of the Toggle on the same object, and listens for language changes until disabled.
 * SetOn shows or hides the linked content and swaps sprite and text colour. Selecting the costume
 * tab also rebuilds the ManagerCostumeScrollView cells.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentToggleItem : MonoBehaviour {

	public enum TmSort {
		ranking, costume
	}

	public Image BtnImage;
	public Sprite SelectedSprite;
	public Sprite UnSelectedSprite;
	public Color SelectedColor;
	public Color UnSelectedColor;
	public Text BtnText;

	public GameObject ToggledItem;

	public ShadowText Toggle1;
	public TmSort sort;

	void OnEnable () {
		LanguageChange ();
		SetOn (gameObject.GetComponent<Toggle> ().isOn);
		LanguageSelect.languageChangeEvent += LanguageChange;
	}

	void OnDisable (){
		LanguageSelect.languageChangeEvent -= LanguageChange;
	}

	void LanguageChange () {
		switch (sort){
		case TmSort.ranking:
			Toggle1.text = LocalizedString.val (LocalizedString.TextKey.RankTab);
			break;
		case TmSort.costume:
			Toggle1.text = LocalizedString.val (LocalizedString.TextKey.ManagerCostume);
			break;
		}
	}

	public void SetOn (bool On){
		if (ToggledItem != null){
			ToggledItem.SetActive (On);
		}

		if (On){
			BtnImage.sprite = SelectedSprite;
			BtnText.color = SelectedColor;
			if (sort == TmSort.costume){
				ManagerCostumeScrollView.current.SetCells ();
			}
		}else {
			BtnImage.sprite = UnSelectedSprite;
			BtnText.color = UnSelectedColor;
		}
	}
}
