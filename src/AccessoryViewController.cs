/*
 * Keeps the accessory view's title and its fairy stone and time stone balances up to date. While
 * enabled, it listens for stone reductions and language changes and refreshes those texts. The
 * back button hands control to AccessoryManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AccessoryViewController : MonoBehaviour {

	public Text TitleText;

	public GameObject AccessoryView;

	public Text FairyStoneAmount;
	public Text TimeStoneAmount;

	public static AccessoryViewController current;

	void Awake(){
		current = this;
	}

	void Start(){
		// OnEnable runs before Start, so on first enable these texts are already set once.
		TitleText.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.accessory);
		SetTimeStone();
		SetFairyStone();
	}

	void OnEnable(){
		SetAmountText();
		// Subscribed here and removed in OnDisable, so a hidden view gets no updates. The
		// SetAmountText call above covers any changes missed while hidden.
		ItemData.reduceStoneEvent += SetAmountText;
		LanguageSelect.languageChangeEvent += LanguageChange;
		TitleText.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.accessory);
	}

	void OnDisable(){
		ItemData.reduceStoneEvent -= SetAmountText;
		LanguageSelect.languageChangeEvent -= LanguageChange;
	}

	void LanguageChange(){
		TitleText.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.accessory);
	}

	public void SetAmountText(){
		SetTimeStone();
		SetFairyStone();
	}

	void SetTimeStone(){
		TimeStoneAmount.text = ItemData.TimeStoneAmount.ToString();
	}

	void SetFairyStone(){
		FairyStoneAmount.text = ItemData.CurrentFairyStone.ToString();
	}

	/// <summary>
	/// Leaves through BackToGameView, which saves, restores the time scale that GoAccessoryView set
	/// to 0, and shows the game UI that it hid again, refreshed.
	/// </summary>
	public void BackBtn(){
		AccessoryManager.current.BackToGameView();
	}

	IEnumerator LoadMainView(){
		AsyncOperation mainScene = Application.LoadLevelAsync("MainView");
		
		yield return mainScene;
	}

}
