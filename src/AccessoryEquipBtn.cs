/*
 * Shows one equip slot. SetData with an accessory shows its sprite by acType and tints the
 * background by grade. Null empties the slot and shows the empty text. UnEquip opens the explain
 * panel only when the slot holds an accessory.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccessoryEquipBtn : MonoBehaviour {

	public Image AccessoryImg;
	public Image BackImg;
	public Color EquipedColor;
	public Color UnEquipedColor;

	public GameObject EmptyText;

	ACData accessoryData;

	bool Equiped = false;

	public void SetData(ACData data){
		if(data == null){
			AccessoryImg.gameObject.SetActive(false);
			accessoryData = null;
			AccessoryImg.sprite = null;
			BackImg.color = UnEquipedColor;
			Equiped = false;
			EmptyText.SetActive(true);
		}else{
			AccessoryImg.gameObject.SetActive(true);
			accessoryData = data;
		
			//저장된 타입으로 sprite설정
			AccessoryImg.sprite = AccessoryControl.current.AcSprites[data.acType];
			// lv is 1-based, so a level 1 accessory uses GradeTextColor[0].
			BackImg.color = AccessoryExplain.current.GradeTextColor[data.lv-1];
			Equiped = true;
			EmptyText.SetActive(false);
		}
	}

	public void UnEquip(){
		if(Equiped){
			AccessoryExplain.current.ShowExplainPanel(accessoryData, false);
		}
	}
}
