using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the four draw buttons: a low or high draw, paid in fairy or time stones. The label shows
/// the draw's grade and price for one.
/// </summary>
public class AccessoryGetBtn : MonoBehaviour {

	public enum BtnSort {
		LowFairyStone,
		LowTimeStone,
		HighFairyStone,
		HighTimeStone,
	}

	public BtnSort sort;
	public Text NameText;
	public Text AmountText;

	void Start(){
		SetText();
		LanguageSelect.languageChangeEvent += SetText;
	}

	void OnDestroy(){
		LanguageSelect.languageChangeEvent -= SetText;
	}

	void SetText(){
		bool isHigh = sort == BtnSort.HighFairyStone || sort == BtnSort.HighTimeStone;
		NameText.text = AccessoryText.GetText(isHigh ? AccessoryText.AccessoryTextEnum.highGrade : AccessoryText.AccessoryTextEnum.lowGrade);

		int[] amounts = { AccessoryControl.LowFairyAmount, AccessoryControl.LowTimeAmount, AccessoryControl.HighFairyAmount, AccessoryControl.HighTimeAmount };
		AmountText.text = amounts[(int)sort].ToString();
	}

	/// <summary>
	/// The draw pop-up starts at one draw (its last batch left the count at 0).
	/// </summary>
	public void BtnClicked(){
		AccessoryGetExplain.current.getCount = 1;
		AccessoryGetExplain.current.ShowAndSetExplainView(sort);
	}
}
