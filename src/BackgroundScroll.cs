/*
 * Drives one scrolling background layer. It finds and caches the SpriteRenderers under its object
 * on first use. It can recolour them, give each a random sprite from WallImages or clear them.
 * Each scroll step eases the layer further left with iTween.
 */
using UnityEngine;
using System.Collections;

public class BackgroundScroll : MonoBehaviour {
	private float distanceVal;
	public bool isWall;
	[HideInInspector]
	public Sprite[] WallImages;
	private SpriteRenderer[] Walls;
	// Use this for initialization
	void Start () {
	
	}
	void MakeWalls()
	{
		// The cache is filled only once, so renderers added as children after the first call are
		// never touched.
		if(Walls == null || Walls.Length == 0)
		{
			Walls = gameObject.GetComponentsInChildren<SpriteRenderer>();
		}
	}
	public void ChangeColor(Color l_color)
	{
		MakeWalls();
		for(int i = 0; i < Walls.Length; i++)
		{
			SpriteRenderer renderer = Walls[i];
			renderer.color = l_color;
		}
	}
	public void ChangeWall(Sprite[] imgs,Color l_color)
	{
		WallImages = imgs;
		MakeWalls();
		for(int i = 0; i < Walls.Length; i++)
		{
			SpriteRenderer renderer = Walls[i];
			// Random.Range with int bounds excludes the maximum, so the index always falls in 0 to
			// Length - 1, and each renderer picks its own sprite.
			int imgId = Random.Range(0, WallImages.Length);
			renderer.sprite = WallImages[imgId];
			renderer.color = l_color;
		}
	}
	public void SetEnable(bool enable)
	{
		MakeWalls();
		for(int i = 0; i < Walls.Length; i++)
		{
			SpriteRenderer renderer = Walls[i];
			if(enable)
			{
				// Enabling draws from WallImages, so ChangeWall or the inspector must have filled
				// it first.
				int imgId = Random.Range(0, WallImages.Length);
				renderer.sprite = WallImages[imgId];
			}else
			{
				renderer.sprite = null;
			}
		}
	}
	
	//move scroll background-->
	public void MoveNextScroll(float distance, float speed)
	{	
		Hashtable param = new Hashtable();
		// The offset adds up, so the tween target is an absolute local x: three calls with
		// distance 3 aim at -3, -6 and -9, even if an earlier tween has not finished.
		distanceVal -= distance;
		param.Add("x", distanceVal );
		param.Add("time", speed);
		param.Add("islocal",true);
		param.Add("easetype",iTween.EaseType.easeOutQuint);
		iTween.MoveTo(gameObject, param);
	}
	
	
	
	void Update () {
	
	}
}
