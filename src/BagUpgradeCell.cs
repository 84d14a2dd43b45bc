/*
 * Shows the gold cost of the next bag upgrade and the current capacity, redrawn on Start and on
 * each enable. UpgradeBtn returns early when gold is below the cached cost; otherwise it deducts
 * gold, raises the bag level by one and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

public class BagUpgradeCell : MonoBehaviour {

	public Text AmountLabel;
	public Text NextCapacity;
	long UpgradeCost;
	void Start () {
		setting();
	}
	
	void Update () {
	
	}
	
	void OnEnable()
	{
		setting();
	}
	
	void setting()
	{
		UpgradeCost = ItemData.Instance.bagUpgradeCost();
		AmountLabel.text = UpgradeCost.ToString();
		int capacity = ItemData.BagMaxCapacity;
		NextCapacity.text =  capacity.ToString() + " + 10";
	}
	
	public void UpgradeBtn()
	{
		long currentGold = ItemData.CurrentGold;
		if(currentGold < UpgradeCost)
		{
			return;
		}
		
		ItemData.ReduceGold(UpgradeCost);		
		
		int currentBagLv = ItemData.Instance.currentBagLv();
		ItemData.Instance.SetBagLv(currentBagLv + 1);

		// Redraws so UpgradeCost is read again for the new level before the next click compares
		// against it.
		setting();
	}
}
