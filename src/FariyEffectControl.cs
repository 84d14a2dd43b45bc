/*
 * Shows a fairy with a speech balloon through static calls that act on the instance stored in
 * current by Awake. FairyShow activates the image and balloon, starts a ping-pong bob towards the
 * height saved in Start, and shows one of six random talk lines. Catch replaces the text with one
 * of five random screams and hides the image and balloon one second later through Deactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class FariyEffectControl : MonoBehaviour {

	public GameObject FairyImage;
	public GameObject TalkBallon;
	public Text FairyTalkLabel;

	public static FariyEffectControl current;
	void Awake () {
		current = this;
	}

	float up;

	// Use this for initialization
	void Start () {
		// up is captured once here, 0.2 units above the starting height. It stays 0 until Start
		// has run.
		up = transform.position.y + 0.2f;
		FairyImage.SetActive (false);
		TalkBallon.SetActive (false);
	}


	public static void FairyShow () {
		current.FairyImage.SetActive (true);
		current.TalkBallon.SetActive (true);
		iTween.MoveTo (current.gameObject, iTween.Hash("y", current.up, "time", 2f, "easetype", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.pingPong));
		// The integer Random.Range excludes its upper bound, so talk is 0 to 5 and each value
		// matches exactly one branch.
		int talk = UnityEngine.Random.Range (0, 6);
		string txt = string.Empty;
		if (talk == 0){
			txt = FairyText.GetFairyText (FairyText.FairyTextSort.FairyTalk1);
		}
		if (talk == 1){
			txt = FairyText.GetFairyText (FairyText.FairyTextSort.FairyTalk2);
		}
		if (talk == 2){
			txt = FairyText.GetFairyText (FairyText.FairyTextSort.FairyTalk3);
		}
		if (talk == 3){
			txt = FairyText.GetFairyText (FairyText.FairyTextSort.FairyTalk4);
		}
		if (talk == 4){
			txt = FairyText.GetFairyText (FairyText.FairyTextSort.FairyTalk5);
		}
		if (talk == 5){
			txt = FairyText.GetFairyText (FairyText.FairyTextSort.FairyTalk6);
		}
		current.FairyTalkLabel.text = txt;
	}

	public static void Catch () {
		// scream is 0 to 4, covering the five scream texts.
		int scream = UnityEngine.Random.Range (0, 5);
		string scr = string.Empty;
		if (scream == 0){
			scr = FairyText.GetFairyText (FairyText.FairyTextSort.Scream);
		}
		if (scream == 1){
			scr = FairyText.GetFairyText (FairyText.FairyTextSort.Scream2);
		}
		if (scream == 2){
			scr = FairyText.GetFairyText (FairyText.FairyTextSort.Scream3);
		}
		if (scream == 3){
			scr = FairyText.GetFairyText (FairyText.FairyTextSort.Scream4);
		}
		if (scream == 4){
			scr = FairyText.GetFairyText (FairyText.FairyTextSort.Scream5);
		}
		current.FairyTalkLabel.text = scr;
		// Invoke calls Deactive by name on the stored instance after one second.
		current.Invoke ("Deactive", 1f);
	}

	public void Deactive () {
		FairyImage.SetActive (false);
		TalkBallon.SetActive (false);
	}

	void Update () {
	
	}
}
