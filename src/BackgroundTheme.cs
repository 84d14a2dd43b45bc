using UnityEngine;

public class BackgroundTheme : MonoBehaviour {
	/// <summary>
	/// Order matters: value minus one is the index into BackgroundScrollControl.Effects.
	/// </summary>
	public enum EffectType
	{
		none,
		Rain,
		Snow,
		Thunder,
		Shine,
		Fire
	}
	public Sprite[] Walls;
	public Sprite[] Fences;
	public Sprite[] LandScape;
	public Sprite[] Sky;
	public EffectType effectType;
	public bool noSky;
	public bool noWall;
	public bool noFence;
	public Color LightColor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
