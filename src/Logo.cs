/*
 * Splash scene. It targets 30 fps in battery-save mode and 60 otherwise, and starts the logo
 * animation three seconds after the slave animation. GoNextView loads MainView only once that
 * level has fully streamed.
 */
using UnityEngine;

public class Logo : MonoBehaviour
{
	public Animator SlaveAnim;
	public Animator LogoAnim;

	void Awake()
	{
		if(BatterMode)
		{
			Application.targetFrameRate = 30;
		}
		else
		{
			Application.targetFrameRate = 60;
		}
	}
	void Start () {
		SlaveAnim.SetFloat("Move",1.5f);
		
		Invoke("AnimStart",3);
	}
	
	void Login()
	{
		NativeControl.GameCenterLogin();
	}
	
	void AnimStart()
	{
		LogoAnim.enabled = true;
	}
	
	void GoNextView()
	{
		if(Application.GetStreamProgressForLevel("MainView")==1)
		{
			Application.LoadLevel("MainView");
		}
	}
	
	void Update ()
	{
	}
	
	//Battery Save Setting
	
	readonly string batteryMode_key = "BatterMode";

	public bool BatterMode
	{
		get
		{
			// Stored in PlayerPrefsX under a fixed key, so the setting persists between sessions.
			return PlayerPrefsX.GetBool(batteryMode_key);
		}
		set
		{
			PlayerPrefsX.SetBool(batteryMode_key, value);
		}
	}
}
