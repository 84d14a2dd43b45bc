using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The accessory's panel: name, grade, effects, and its buttons. Equip shows while the accessory
/// is not picked for a merge; Merge shows while the merge tab picks and the accessory is neither
/// equipped nor picked. A just-made accessory (isGet) shows with the close button only.
/// </summary>
public class AccessoryExplain : MonoBehaviour {

	public static AccessoryExplain current;

	public delegate void AccessoryExplainEvent();
	public static event AccessoryExplainEvent accessoryEquipChangeEvent;

	public GameObject ExplainPanel;
	public Image AccessoryImg;
	public Text NameText;
	public Text GradeText;
	public Text[] EffectTexts;
	public GameObject EquipBtn;
	public Text EquipBtnText;
	public GameObject MergeBtn;
	public Text MergeBtnText;
	public Text CloseBtnText;

	// Grade colors by lv-1.
	public Color[] GradeTextColor;

	ACData currentData;

	void Awake(){
		current = this;
	}

	public void ShowExplainPanel(ACData data, bool isGet){
		currentData = data;
		ExplainPanel.SetActive(true);

		AccessoryImg.sprite = AccessoryControl.current.AcSprites[data.acType];
		AccessoryImg.color = AccessoryControl.current.AcColorType[data.colorType];

		NameText.text = data.name;
		NameText.color = GradeTextColor[data.lv - 1];
		GradeText.text = new string('★', data.lv);
		GradeText.color = GradeTextColor[data.lv - 1];

		for(int i = 0; i < EffectTexts.Length; i++){
			string effect = AccessoryData.EffectName(data, i + 1);
			EffectTexts[i].gameObject.SetActive(effect != string.Empty);

			// {0} is the value; petSkill's text also has {1}, the pet's name.
			if(effect == AccessoryData.Ability.petSkill.ToString()){
				EffectTexts[i].text = string.Format(AccessoryText.GetText(effect), AccessoryData.EffectValue(data, i + 1), PetText.GetPetName(data.petSort));
			}else if(effect != string.Empty){
				EffectTexts[i].text = string.Format(AccessoryText.GetText(effect), AccessoryData.EffectValue(data, i + 1));
			}
		}

		bool merging = AccessoryMergeControl.current.process != AccessoryMergeControl.MergeProcess.no;
		EquipBtn.SetActive(!isGet && !data.merged);
		MergeBtn.SetActive(!isGet && merging && !data.merged && !data.equiped);

		EquipBtnText.text = AccessoryText.GetText(data.equiped ? AccessoryText.AccessoryTextEnum.unEquipExplain : AccessoryText.AccessoryTextEnum.equip);
		MergeBtnText.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.mergeAccessory);
		CloseBtnText.text = LocalizedString.val(LocalizedString.TextKey.Close);
	}

	public void CloseBtn(){
		ExplainPanel.SetActive(false);
	}

	/// <summary>
	/// Equips or unequips; equipping past MaxEquipCount is refused with a pop-up.
	/// </summary>
	public void EquipBtnClicked(){
		if(!currentData.equiped && AccessorySaveData.EquipedAccessories().Count >= AccessorySaveData.MaxEquipCount){
			PopUpControl.Show(string.Empty, AccessoryText.GetText(AccessoryText.AccessoryTextEnum.maxCapacity), LocalizedString.val(LocalizedString.TextKey.OK), null);
			return;
		}

		currentData.equiped = !currentData.equiped;
		AccessorySaveData.ChangeAccessoryData(currentData, EquipChanged);
		CloseBtn();
	}

	void EquipChanged(){
		AccessoryManager.current.SetEquipedAccessoryEffect();

		if(accessoryEquipChangeEvent != null){
			accessoryEquipChangeEvent();
		}

		AccessoryEquipControl.current.SetEquipBtns();
		AccessoryListViewControl.current.SetCell();
	}

	/// <summary>
	/// Picks the accessory for the merge. All picks share one grade and at most MergeItemCount are
	/// picked; another grade is refused with a pop-up.
	/// </summary>
	public void MergeBtnClicked(){
		List<ACData> mergedDatas = AccessorySaveData.GetMergedDatas();

		if(mergedDatas.Count >= AccessorySaveData.MergeItemCount){
			return;
		}

		if(mergedDatas.Count > 0 && mergedDatas[0].lv != currentData.lv){
			PopUpControl.Show(string.Empty, AccessoryText.GetText(AccessoryText.AccessoryTextEnum.confrimLv), LocalizedString.val(LocalizedString.TextKey.OK), null);
			return;
		}

		currentData.merged = true;
		AccessoryMergeControl.current.currentSelectedAccessoryLv = currentData.lv;
		AccessorySaveData.ChangeAccessoryData(currentData, delegate {
			AccessoryMergeControl.current.MergeCellSet();
			AccessoryListViewControl.current.SetCell();
		});
		CloseBtn();
	}
}
