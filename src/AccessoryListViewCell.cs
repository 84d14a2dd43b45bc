/*
 * Displays one accessory row. Stars show its level, the sprite and tint follow its type and color,
 * and the name is colored by grade. A new marker and a background color show merged, equipped or
 * plain state. Tapping clears the new flag, saves it and opens the explain panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccessoryListViewCell : MonoBehaviour {
	
	public Image AccessoryImg;
	public Image[] StarGrades;

	public ACData currentData;
	public Image Background;
	public Text AcName;
	public GameObject NewIndicator;

	public Color UnEquipedColor;
	public Color EquipedColor;
	public Color MergedColor;

	public void SetAccessoryData(ACData data){
		currentData = data;
		int lv = currentData.lv;

		Color Gradecolor = AccessoryExplain.current.GradeTextColor[lv - 1];

		// Example: lv 3 with five star images shows the first three and hides two. lv must be at
		// least 1 for the grade color lookup above.
		for(int i = 0; i < lv; i++){
			StarGrades[i].gameObject.SetActive(true);
		}

		for(int i = lv; i < StarGrades.Length; i++){
			StarGrades[i].gameObject.SetActive(false);
		}

		AccessoryImg.sprite = AccessoryControl.current.AcSprites[data.acType];
		AccessoryImg.color = AccessoryControl.current.AcColorType[data.colorType];

		AcName.text = currentData.name;
		AcName.color = Gradecolor;

		NewIndicator.SetActive(data.isNew);

		SetChangeColor();
	}

	public void SetChangeColor(){
		// Merged takes priority over equipped when both flags are set.
		if(currentData.merged){
			Background.color = MergedColor;
		}else{
			if(currentData.equiped){
				Background.color = EquipedColor;
			}else{
				Background.color = UnEquipedColor;
			}
		}
	}

	public void ShowExplainView(){
		currentData.isNew = false;
		AccessorySaveData.ChangeAccessoryData(currentData);
		AccessoryExplain.current.ShowExplainPanel(currentData, false);
	}
}
