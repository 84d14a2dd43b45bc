using UnityEngine;

public class LayerControl : MonoBehaviour {
	SpriteRenderer[] spriteParts;
	// Use this for initialization
	void Start () {
		spriteParts = gameObject.transform.GetComponentsInChildren<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 position = gameObject.transform.position;
		// Height is turned into a sorting value, e.g. y 0.9 gives 3; the fraction is cut off.
		float yPostition = position.y *10 / 3;
		
		
		changeSpriteLayer(yPostition);
	}
	
	void changeSpriteLayer(float layer)
	{
		Debug.Log(layer);
		foreach(SpriteRenderer sprite in spriteParts)
		{
			// The computed number is the order within the sprite's sorting layer, not a sorting
			// layer ID.
			sprite.sortingOrder = (int)layer;
		}
	}
}
