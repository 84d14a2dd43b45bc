using UnityEngine;

public class AddedFairyEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hides the effect after the given seconds; Invoke finds deactive by name.
	/// </summary>
	public void Deactive (float time) {
		Invoke ("deactive", time);
	}

	void deactive () {
		this.gameObject.SetActive (false);
	}
}
