/*
 * Spins this object about z while enabled, 3600 degrees every 9 seconds in a linear loop, and
 * stops it on disable.
 */
using UnityEngine;



public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		iTween.RotateTo(gameObject, iTween.Hash("z",3600f, "time", 9.0f,"easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}

	void OnDisable(){
		iTween.Stop(gameObject);
	}
}
