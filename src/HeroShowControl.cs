/*
 * Shows the hero preview in the accessory view: sprites for the current equipment, the equipment
 * name, and a stat summary read from HeroControl. It refreshes on enable, and while enabled also
 * on each accessory equip change event.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroShowControl : MonoBehaviour {
	
	public SpriteRenderer[] HeroOriginSprites;
	public Text HeroEquipText;
	public Text HeroExplain;
	
	EquipData.EquipType equipType;
	
	void OnEnable(){
		SetHeroOrigin();

		SetHeroText();

		AccessoryExplain.accessoryEquipChangeEvent += SetHeroText;
	}
	
	void OnDisable(){
		AccessoryExplain.accessoryEquipChangeEvent -= SetHeroText;
	}

	public void SetHeroOrigin(){
		equipType = EquipData.Instance.getCurrentEquip();
		
		Sprite[] sprites = EquipData.Instance.getHeroSprites(equipType);
		
		for(int i = 0; i < HeroOriginSprites.Length; i++){
			SpriteRenderer sr = HeroOriginSprites[i];
			
			Sprite origins = null;
			// Renderers 6 and 7 take sprites 5 and 6, so sprite 5 appears on renderers 5 and 6.
			// Eight renderers therefore need at least seven sprites.
			if(i == 6){
				origins = sprites[5];
			}else if(i == 7){
				origins = sprites[6];
			}else{
				origins = sprites[i];
			}
			
			sr.sprite = origins;
		}
		
		string equipName = EquipText.EquipName(equipType);
		string equipText = string.Format(UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.HeroEquip), equipName);
		
		HeroEquipText.text = equipText;

		SetHeroText();
	}

	void SetHeroText(){
		long AttackPoint = HeroControl.current.AttackPoint;
		long HP = HeroControl.current.HP;
		float AttackSpeed = HeroControl.current.AttackSpeed;
		// Shown as percent above base. Attack speed 1.25 becomes 25, and critical damage 1.5
		// becomes 50 + 150 = 200.
		int centerAS = (int)((AttackSpeed - 1f) * 100);
		float CriticalRate = HeroControl.current.CriticalRate;
		float CriticalDmg = HeroControl.current.criticalDmg;
		int centerCD = (int)((CriticalDmg - 1f) * 100) + 150;
		int Recover = HeroControl.current.RecoverPerSecAmount;

		string setting = string.Format(AccessoryText.GetText(AccessoryText.AccessoryTextEnum.heroSetting), AttackPoint, HP, centerAS, CriticalRate, centerCD, Recover);
		HeroExplain.text = setting;
	}
}
