/*
 * setImage fills one explanation cell with an icon and text. For a locked entry, it adds a white
 * localized unlock line plus "Lv." and the level, and tints the icon with RockedColor. Otherwise
 * it clears the level text and restores a white icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipExplainCell : MonoBehaviour {

	public Image iconImage;
	public Text ExplainText;
	public Text LvText;
	public Color RockedColor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setImage (Sprite image, string Text, int lv, bool rocked){
		iconImage.sprite = image;
		ExplainText.text = Text;

		if (rocked){
			LvText.text = "<color=#ffffff>" + LocalizedString.val (LocalizedString.TextKey.UnRock) + "</color>\n"
				+ "Lv." + lv;
			iconImage.color = RockedColor;
		} else {
			LvText.text = string.Empty;
			iconImage.color = Color.white;
		}
	}
}
