/*
 * Shows the equipment cell while EquipData allows making equipment and the craft cell otherwise,
 * rechecking on enable and whenever the equipment or craft-skill event fires.
 */
using UnityEngine;

public class UpgradeControl : MonoBehaviour
{

	public GameObject EquipCell, CraftCell;

	public UpgradeControl(){
        
	}
    
	void Setting()
	{
		EquipCell.SetActive(EquipData.Instance.CanMakeEquip());
		CraftCell.SetActive(!EquipData.Instance.CanMakeEquip());
	}

	void OnEnable()
	{
		EquipData.EquipUpgradeEvent += Setting;
		GameData.CraftSkillUpgradeEvent += Setting;
		Setting();
	}

	void OnDisable()
	{
		EquipData.EquipUpgradeEvent -= Setting;

		GameData.CraftSkillUpgradeEvent -= Setting;
	}
	void Start()
	{
        
	}
    
	void Update()
	{
        
	}
    
}
