using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it changes nothing.
/// </summary>
public class SortingChange : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
