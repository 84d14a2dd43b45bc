using UnityEngine;

/// <summary>
/// Component with empty Unity Start and Update callbacks; it holds no state.
/// </summary>
public class HeroData : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
