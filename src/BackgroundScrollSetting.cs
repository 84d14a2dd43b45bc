/*
 * Editor helper. Ticking nowSetting makes Update, which also runs in edit mode, place the
 * FloorSetting children end to end, each spaced by the first child's tileSize, and then clears the
 * flag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BackgroundScrollSetting : MonoBehaviour {
	public bool nowSetting;
	// Use this for initialization
	void Start () {
	
	}
	
	void setting () {
		FloorSetting[] parts = gameObject.GetComponentsInChildren<FloorSetting>();
		
		FloorSetting afterObject = parts[0];
		float pivotSize = afterObject.tileSize;
		Vector3 pivotVector = Vector3.zero;
		for(int i = 0 ; i < parts.Length; i++)
		{
			FloorSetting objSetting = parts[i];
			pivotVector.x = pivotSize * i;
			objSetting.gameObject.transform.localPosition = pivotVector;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(nowSetting){
			setting();
			nowSetting = false;
		}
	}
}
