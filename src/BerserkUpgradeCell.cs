/*
 * On each enable, fills two labels: the cost from TimeStoneData.DragonPotionUpgradeCost, and
 * GameData.HeroAttackPoint followed by " + 10".
 */
using UnityEngine;
using UnityEngine.UI;

public class BerserkUpgradeCell : MonoBehaviour {

	public Text AmountLabel;
	public Text NextBerserkLabel;
	long UpgradeCost;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnEnable()
	{
		setting ();
	}
	void setting()
	{
		UpgradeCost = TimeStoneData.DragonPotionUpgradeCost;
		AmountLabel.text = UpgradeCost.ToString();
		
		long heroUpgradeValue = GameData.HeroAttackPoint;
		NextBerserkLabel.text = heroUpgradeValue.ToString() + " + 10";

		
	}
	public void UpgradeBtn()
	{
	}
}
