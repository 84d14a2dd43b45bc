/*
 * Editor helper. When nowSetting is ticked, it lays the child sprites out in a row. It stores the
 * row's total length in tileSize, which BackgroundScrollSetting uses to space whole floor groups.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class FloorSetting : MonoBehaviour {
	[HideInInspector]
	public int tileCount;
	[HideInInspector]
	public float tileSize;
	public bool nowSetting;
	// Use this for initialization
	void Start () {
	
	}
	
	void setting () {
		SpriteRenderer[] groundTiles = gameObject.GetComponentsInChildren<SpriteRenderer>();
		tileCount = groundTiles.Length;
		SpriteRenderer firstObj = groundTiles[0];
		float firstSpriteSize = firstObj.bounds.size.x;
		// Rounding to three decimals and subtracting 0.01 makes neighbouring tiles overlap
		// slightly: a width of 2.5604 becomes 2.56 and then 2.55.
		firstSpriteSize = (float)Math.Round(firstSpriteSize,3)-0.01f;
      	Debug.Log("sizeX : " + firstSpriteSize);
		// For example, 4 tiles with a step of 2.55 give a tileSize of 10.2.
		tileSize = tileCount * firstSpriteSize;
		Debug.Log("tileSize : " + tileSize);
		Vector3 localPosition = Vector3.zero;
		for(int i = 0 ; i < groundTiles.Length; i++)
		{
			SpriteRenderer objSetting = groundTiles[i];
			localPosition.x = firstSpriteSize * i;
			objSetting.transform.localPosition = localPosition;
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
