/*
 * Runs the merge panel as a three-state flow: no, then mergeStart while materials are picked, then
 * allMergeItemSelected once MergeItemCount accessories are marked merged. MergeCellSet reads the
 * marked accessories, shows MergeItemCount cells, fills them in order and sets the state and merge
 * button from the count. With all materials picked, the merge button deletes them and asks
 * AccessoryControl for one accessory a grade higher, capped at MaxGrade. It then resets to the
 * first step. A merge needs currentSelectedAccessoryLv above 0, and in this class that value is
 * only reset to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AccessoryMergeControl : MonoBehaviour {

	public Text MergeExplain;
	public AccessoryMergeCell[] cells;
	public GameObject cellsPanel;
	public Text MergeBtnText;
	public GameObject MergeBtn;

	public static AccessoryMergeControl current;
	
	[HideInInspector]
	public int currentSelectedAccessoryLv;

	public MergeProcess process;

	public enum MergeProcess{
		no,
		mergeStart,
		allMergeItemSelected,
	}

	void Awake(){
		current = this;
	}

	public void SetMergeFirstStep(){
		currentSelectedAccessoryLv = 0;

		AccessorySaveData.MergeCanceled();

		MergeBtn.SetActive(true);

		cellsPanel.SetActive(false);

		MergeExplain.gameObject.SetActive(true);
		MergeExplain.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.mergeExplain);
		MergeBtnText.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.mergeStart);

		process = MergeProcess.no;
	}

	public void MergeBtnClicked(){
		
		//머지 스타트 클릭 > 머지 셀들을 생성
		if(process == MergeProcess.no){
			process = MergeProcess.mergeStart;
			MergeBtn.SetActive(false);
			MergeCellSet();
		}
		// This is not an else. If the MergeCellSet call above sets allMergeItemSelected, the same
		// click goes on to the merge check.
		if(process == MergeProcess.allMergeItemSelected){
			//머지아이템에 갯수가 모두 셀렉되면
			//머지 버튼을 출력
			//모든셀 데이터 제거
			//머지진행
			if(currentSelectedAccessoryLv > 0){
				int mergedAccessoryLv = currentSelectedAccessoryLv + 1;
				
				if(mergedAccessoryLv > AccessoryData.MaxGrade){
					mergedAccessoryLv = AccessoryData.MaxGrade;
				}

				// Example: level 3 materials give level 4. At MaxGrade the result stays at
				// MaxGrade, so a pop-up asks first and merges only from its right-hand button.
				if(currentSelectedAccessoryLv < AccessoryData.MaxGrade){
					MergeActucalProcess(mergedAccessoryLv);
				}else{
					
					PopUpControl.Show(string.Empty, 
					                  AccessoryText.GetText(AccessoryText.AccessoryTextEnum.gradeWarning), 
					                  LocalizedString.val(LocalizedString.TextKey.No),
					                  LocalizedString.val(LocalizedString.TextKey.Yes), null, delegate {
						//팝업의 오른쪽 버튼
						MergeActucalProcess(mergedAccessoryLv);
					});
					
				}
			}
		}
	}

	void MergeActucalProcess(int mergedAccessoryLv){
		AccessorySaveData.DeleteMergedItem();
		
		AccessoryControl.current.GetMergedItem(mergedAccessoryLv);
			
		SetMergeFirstStep();
	}

	public void MergeCellSet(){

		List<ACData> currentMergedData = AccessorySaveData.GetMergedDatas();

		if(currentMergedData.Count > 0){
			cellsPanel.SetActive(true);
			
			int maxSize = AccessorySaveData.MergeItemCount;
			
			for(int i = 0; i < cells.Length; i++){
				AccessoryMergeCell cell = cells[i];

				if(i < maxSize){
					cell.gameObject.SetActive(true);
				}else{
					cell.gameObject.SetActive(false);
				}
			}

			MergeExplain.gameObject.SetActive(false);
		}else{

			cellsPanel.SetActive(false);

			MergeExplain.gameObject.SetActive(true);
			MergeExplain.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.mergeExplain2);
		}

		// Every cell is cleared first so cells beyond the current count show no image.
		for(int i = 0; i < cells.Length; i++){
			cells[i].SetData(null);
		}
		
		for(int i = 0; i < currentMergedData.Count; i++){
			cells[i].SetData(currentMergedData[i]);
		}
		
		if(currentMergedData.Count == AccessorySaveData.MergeItemCount){
			//머지 스타트 버튼 출력
			MergeBtn.SetActive(true);
			MergeBtnText.text = AccessoryText.GetText(AccessoryText.AccessoryTextEnum.mergeGo);
			process = MergeProcess.allMergeItemSelected;
		}else{
			process = MergeProcess.mergeStart;
			MergeBtn.SetActive(false);
		}
	}
}
