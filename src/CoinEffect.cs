using UnityEngine;

public class CoinEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hides the coin after the given seconds; the method name string must match.
	/// </summary>
	public void deActive (float val) {
		Invoke ("deActiveThisGameobject", val);
	}

	void deActiveThisGameobject () {
		this.gameObject.SetActive (false);
	}
}
