/*
 * Stores the policy and privacy toggle states in GameData and closes the policy panel as soon as
 * both are accepted, whichever is ticked second.
 */
using UnityEngine;
using UnityEngine.UI;

public class PolicyControl : MonoBehaviour {

	public Toggle PolicyOK;
	public Toggle PrivacyOK;
    public GameObject PolicyObject;

	public void closeBtn(){
		PolicyObject.SetActive (false);
	}

	public void ShowPolicy(){
		PolicyObject.SetActive (true);
	}

	public void policy(bool ok){
		
		GameData.policyok = ok;
		if(ok && GameData.privacyok){
			closeBtn();
		}
		
	}
	
	public void privacy(bool ok){
		
		GameData.privacyok = ok;
		if(ok && GameData.policyok){
			closeBtn();
		}
		
	}

}
