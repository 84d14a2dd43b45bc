/*
 * Runs cheat and root checks when the scene starts and saves their results in ObscuredPrefs, where
 * static accessors read them. A detection persists the cheating flag, shows a localized popup, and
 * raises cheatingDetactionEvent once the player confirms.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Detectors;


public class SecureControl : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the most recent instance; nothing here clears it.
	/// </summary>
	public static SecureControl current;

	static readonly string rootingKey = "isRooting";

	bool cheatedDetacted = false;

    public delegate void CheatingDetactDelegate();
	public static event CheatingDetactDelegate cheatingDetactionEvent;

	
	public static bool isRooting{
		get{return ObscuredPrefs.GetBool(rootingKey);}
		}
	
	// Unity Functions
	void Awake() {
		current = this;
	}
	
	void Start () {
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
		// Both the obscured-value detector and prefs tampering report through the same handler,
		// but only outside the macOS editor.
		ObscuredCheatingDetector.StartDetection(ChectingDetaction);
		ObscuredPrefs.onAlterationDetected = ChectingDetaction;
		}


		AndroidJavaClass nativeClass = new AndroidJavaClass("com.telvino.norvera.CheckRooting");
		
		bool result = nativeClass.CallStatic<bool>("checkRooting");
		nativeClass.Dispose();
		
		DevLog.Log2 = result.ToString();
		
		// Saved in prefs rather than a field so the static isRooting can read it without an
		// instance.
		ObscuredPrefs.SetBool(rootingKey, result);
	}







	public void ChectingDetaction() {
		cheatedDetacted = true;
		// The flag is persisted, so isCheating and FireCheatingWarn still report it on later runs.
		ObscuredPrefs.SetBool (cheatKey, cheatedDetacted);
		
		PopUpControl.Show (string.Empty, LocalizedString.val (LocalizedString.TextKey.CheatingDetacted), 
		                   LocalizedString.val (LocalizedString.TextKey.OK),
		                   () => {
			// Subscribers hear of the detection only after the player presses OK.
			if (cheatingDetactionEvent != null) {
				cheatingDetactionEvent.Invoke();
			}
			
		});
	}
	
	const string cheatKey = "cheating";
	public static bool isCheating() {
		
		return ObscuredPrefs.GetBool (cheatKey);
	}
	
	
	
	void Update () {
		
	}

	public static void FireCheatingWarn() {
				if (isCheating ()) {
								PopUpControl.Show (string.Empty, LocalizedString.val (LocalizedString.TextKey.CheatingDetacted), 
		                   LocalizedString.val (LocalizedString.TextKey.OK),
												null);
						}
		}



}
