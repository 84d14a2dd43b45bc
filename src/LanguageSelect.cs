/*
 * Lets the player pick English, Japanese or Korean. Each button sets
 * LocalizedString.selectedLanguage, raises languageChangeEvent so subscribers can refresh their
 * text, then hides the selection panel.
 */
using UnityEngine;

public class LanguageSelect : MonoBehaviour {

	public GameObject LanguageSelectPanel;
	
	public delegate void LanguageChangeDelegate();
	public static event LanguageChangeDelegate languageChangeEvent;

	public static LanguageSelect current;
		
	void Awake(){
		current = this;
        }
	
	public void LanquageSelectBtnClicked(){
		LanguageSelectPanel.SetActive(true);
	}
	
	public void EnglishBtnClicked(){
		LocalizedString.selectedLanguage = LocalizedString.SelectedLanguage.English;
		LanguageChanged();
	}
	
	public void JapaneseBtnClicked(){
		LocalizedString.selectedLanguage = LocalizedString.SelectedLanguage.Japaness;
		LanguageChanged();
	}
	
	public void KoreanBtnClicked(){
		LocalizedString.selectedLanguage = LocalizedString.SelectedLanguage.Korean;
		LanguageChanged();
	}
	
	void LanguageChanged(){
        // The event is null when nothing has subscribed, so it is only raised if there are
        // listeners.
        if (languageChangeEvent != null)
        {
            languageChangeEvent();
		}
		LanguageSelectPanel.SetActive(false);
		}
	
}
