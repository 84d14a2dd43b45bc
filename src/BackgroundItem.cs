/*
 * Loops a strip of background tiles by moving it right once its x falls to resetValue. Start
 * computes that value, overriding any value set in the editor.
 */
using UnityEngine;
using System;

public class BackgroundItem : MonoBehaviour {
	
	[HideInInspector]
	float tileSize;

	public float resetValue;
	
	void Start(){
		SpriteRenderer[] spriter = this.transform.GetComponentsInChildren<SpriteRenderer>();
		
		int count = spriter.Length;
		
		SpriteRenderer sr = spriter[0];
		float width =  sr.bounds.size.x;
		// Example: a tile width of 2.5004 rounds to 2.5 and becomes 2.49. Four tiles then give a
		// strip of 9.96 and a resetValue of -12.96.
		width = (float)Math.Round(width, 3) - 0.01f;
		tileSize = count * width;
		resetValue = -(tileSize + 3f);
		
		//정 사이즈는 세자리까지 있고.
		//플로트 값이 문제가 있다. 그래서 0.01?
		//0.01을 벌려주기로 결정.
	}
	void Update () {
		if(this.transform.position.x <= resetValue){
			this.transform.localPosition += Vector3.right * tileSize * 3f;
		}
	}
}
