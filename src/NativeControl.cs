using UnityEngine;


//외부에서 네이티브 팝업을 호출하는 스크립트

public class NativeControl : MonoBehaviour {
    public static NativeControl current;


    // Use this for initialization
    private void Awake()
    {
        current = this;
    }
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void IOSTwitterPost() {
    }

    /// <summary>
    /// Static so callers need no instance. Sign-in is handed to GameCenterControl.
    /// </summary>
    public static void GameCenterLogin() {
        GameCenterControl.SignIn();
    }
}
