/*
 * Shows one chosen merge material. Tapping it clears that accessory's merged flag and saves it.
 * Once the save callback runs, the merge cells and the accessory list are redrawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccessoryMergeCell : MonoBehaviour {

	public Image AccessoryImg;

	ACData accessoryData;
	
	public void SetData(ACData data){
		if(data == null){
			AccessoryImg.gameObject.SetActive(false);
		}else{
			AccessoryImg.gameObject.SetActive(true);
			accessoryData = data;
			//저장된 타입으로 sprite설정
			AccessoryImg.sprite = AccessoryControl.current.AcSprites[accessoryData.acType];
		}
	}

	public void UnMergeClicked(){
		
		accessoryData.merged = false;
		AccessorySaveData.ChangeAccessoryData(accessoryData, delegate {
			AccessoryMergeControl.current.MergeCellSet();
			AccessoryListViewControl.current.SetCell();
		});
	}
}
