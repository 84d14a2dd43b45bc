/*
 * SetPowerSort shows the sprite indexed by the UpSort value, so sprites must follow the enum
 * order. It then hides the object after one second.
 */
using UnityEngine;

public class PowerUpControl : MonoBehaviour {

	public SpriteRenderer UpImage;
	
	public Sprite[] sprites;



	void Start () {
	
	}
	
	void Update () {
	
	}

	public void SetPowerSort(UpSort sort)
	{
		UpImage.sprite = sprites[(int)sort];
		Invoke("deactive", 1.0f);
	}

	void deactive()
	{
		gameObject.SetActive(false);
	}

	public enum UpSort
	{
		Power,
		Critical,
		Speed,
		Health,
	}
}
