/*
 * Runs the confirm dialog for drawing accessories from a low or high box, paid with fairy stones
 * or time stones. ShowAndSetExplainView records the chosen button, sets the unit price and
 * currency, and scales the view open. The plus and minus buttons, which also repeat while held,
 * move the count between 1 and maxVal while the balance covers it. OK closes the view and checks
 * the balance. If it is enough, it charges the total, refreshes the shown balances and marks older
 * accessories as not new, then draws one accessory per count and saves. If it is short, a pop-up
 * appears instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class AccessoryGetExplain : MonoBehaviour {
	
	public static AccessoryGetExplain current;
	public GameObject ExplainView;
	public Text ExplainText;
	public Text CancelBtnText;
	public Text OKBtnText;

	[HideInInspector]
	public int getCount = 1;

	int plusHold;

	/// <summary>
	/// Upper bound for getCount, checked only by PlusBtn.
	/// </summary>
	int maxVal = 10;

	[HideInInspector]
	public int BasicAmount;

	/// <summary>
	/// Total price, BasicAmount times getCount. OKBtnClicked compares against this value and
	/// charges it, so it has to be recomputed whenever either factor changes, which SetExplainText
	/// does.
	/// </summary>
	int actucalCost;

	public AccessoryGetBtn.BtnSort btnSort;

	bool FairyStoneUse;

	bool isHighBox;

	void Awake(){
		current = this;
	}

	void Start(){
		OKBtnText.text = LocalizedString.val(LocalizedString.TextKey.OK);
		CancelBtnText.text = LocalizedString.val(LocalizedString.TextKey.Close);
		DOTween.Init();
		LanguageSelect.languageChangeEvent += LanguageChange;
	}

	void OnDestroy(){
		LanguageSelect.languageChangeEvent -= LanguageChange;
	}

	void LanguageChange(){
		OKBtnText.text = LocalizedString.val(LocalizedString.TextKey.OK);
		CancelBtnText.text = LocalizedString.val(LocalizedString.TextKey.Close);
	}

	public void ShowAndSetExplainView(AccessoryGetBtn.BtnSort sort){
		btnSort = sort;
		SetExplainText();
		ShowExplainView();
	}

	void ShowExplainView(){
		ExplainView.SetActive(true);
		// Scales from its current size to 1 over 0.3 seconds. CloseExplainView shrinks it to 0 and
		// deactivates it only once that tween completes.
		ExplainView.transform.DOScale(1, 0.3f).SetEase(Ease.OutQuint);
	}

	public void CloseExplainView(){
		ExplainView.transform.DOScale(0, 0.2f).SetEase(Ease.OutQuint).OnComplete(DeactiveExplainView);
	}

	void DeactiveExplainView(){
		ExplainView.SetActive(false);
	}

	public void CancelBtn(){
		CloseExplainView();
	}

	void SetExplainText(){
		string str = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.getFairyExplain);
		string strTime = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.getTimeExplain);
		string basics = string.Empty;
		switch(btnSort){
		case AccessoryGetBtn.BtnSort.LowFairyStone:
			BasicAmount = AccessoryControl.LowFairyAmount;
			FairyStoneUse = true;
			isHighBox = false;
			basics = str;
			break;
		case AccessoryGetBtn.BtnSort.LowTimeStone:
			BasicAmount = AccessoryControl.LowTimeAmount;
			basics = strTime;
			FairyStoneUse = false;
			isHighBox = false;
			break;
		case AccessoryGetBtn.BtnSort.HighFairyStone:
			BasicAmount = AccessoryControl.HighFairyAmount;
			basics = str;
			FairyStoneUse = true;
			isHighBox = true;
			break;
		case AccessoryGetBtn.BtnSort.HighTimeStone:
			BasicAmount = AccessoryControl.HighTimeAmount;
			basics = strTime;
			FairyStoneUse = false;
			isHighBox = true;
			break;
		}

		// Example: with a HighTimeAmount of 50 and a count of 3 the cost is 150. The format string
		// receives the cost as {0} and the count as {1}.
		actucalCost = BasicAmount * getCount;

		ExplainText.text = string.Format(basics, actucalCost, getCount);
	}

	public void PlusBtn(){
		int value = 0;
		if(FairyStoneUse){
			value = ItemData.CurrentFairyStone;
		}else{
			value = ItemData.TimeStoneAmount;
		}
		// The next count is allowed when the balance covers its cost, as OKBtnClicked checks. For
		// example, BasicAmount 30, balance 90 and getCount 2 give 90 >= 90, so the count goes to
		// 3.
		int compareVal = BasicAmount * (getCount + 1);

		if(value >= compareVal && getCount < maxVal){
			getCount++;
			SetExplainText();
		}
	}

	public void MinusBtn(){
		if(getCount > 1){
			getCount--;
			actucalCost = BasicAmount * getCount;
			SetExplainText();
		}
	}

	public void PlusBtnHold(){
		// Calls PlusBtn every 0.1 seconds after a 0.2 second delay until PlusBtnUp cancels it.
		// Each repeat still checks the balance and maxVal.
		InvokeRepeating("PlusBtn", 0.2f, 0.1f);
		plusHold++;
	}

	public void MinusBtnHold(){
		InvokeRepeating("MinusBtn", 0.2f, 0.1f);
	}

	public void PlusBtnUp(){
		CancelInvoke("PlusBtn");
	}

	public void MinusBtnUp(){
		CancelInvoke("MinusBtn");
	}

	public void OKBtnClicked(){
		int value = 0;
		if(FairyStoneUse){
			value = ItemData.CurrentFairyStone;
		}else{
			value = ItemData.TimeStoneAmount;
		}
		// The view closes before the balance check, so it closes on success and on failure alike.
		CloseExplainView();

		if(value >= actucalCost){
			//ok. 디비 정리하고 가챠실행
			if(FairyStoneUse){
				ItemData.ReduceFairyStone(actucalCost);
			}else{
				ItemData.ReduceTimeStone(actucalCost);
			}

			AccessoryViewController.current.SetAmountText();

			//isnew 값 모두 바꾸기
			AccessorySaveData.ChangeAllIsNewData();
			
			AccessoryControl.current.tempACData = null;
			StartCoroutine(MakeAccessoryAction());
		}else{
			string str = string.Empty;
			if(FairyStoneUse){
				str = LocalizedString.val(LocalizedString.TextKey.NotEnoughFairyStone);
			}else{
				str = LocalizedString.val(LocalizedString.TextKey.NotEnoughTimeStone);
			}
			PopUpControl.Show(string.Empty, str, LocalizedString.val(LocalizedString.TextKey.OK), null);
		}

	}

	IEnumerator MakeAccessoryAction(){

		// All draws run in the first step of the coroutine, before its only yield, and they leave
		// getCount at 0.
		while(getCount > 0){
			
			if(isHighBox){
				AccessoryControl.current.GetHighAccessory();
			}else{
				AccessoryControl.current.GetLowAccessory();
			}
			getCount--;

		}

		if(getCount == 0)
		{
			Debug.Log("all accessory get");
			// The save runs once after the whole batch, not after each draw.
			GameCenterControl.PurchaseSave();
            BackupData.SavedataToBSServer();
		}
		yield return new WaitForSeconds(0.05f);

	}
}
