using UnityEngine;

public class ReloadMainView : MonoBehaviour {

	public Animator SlaveAnim; 
	// Use this for initialization
	void Start () {

		SlaveAnim.SetFloat("Move",1.5f);
		// Loads MainView as soon as this scene starts.
		Application.LoadLevel("MainView");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
