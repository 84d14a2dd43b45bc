/*
 * Subtracts the damage from currentHp and redraws the gauge through reduceGage. It then shows
 * HitEffect, plays the hero-hit sound, shakes the hero, and hides the effect after one second.
 */
using UnityEngine;

public class HeroHitControl : MoveControl {
	[HideInInspector]
	public bool Die = false;
	public GameObject HitEffect;
	// Use this for initialization
	protected override void Start () {
		base.Start();
	}
	public void SetHeroHpMax()
	{
		currentHp = HP;
		SetHpGage();
	}
	
	public void Hit (long damage) {
		DevLog.Log = "Hit : "+ damage;
	    currentHp -= damage;
		
		reduceGage();
		
		HitEffect.SetActive(true);
		
		SoundControl.HeroHit();
		iTween.ShakePosition(gameObject,iTween.Hash("x", 0.1f,"time",0.5f));
		Invoke("deactiveHitEffect",1.0f);
	}
	void deactiveHitEffect()
	{
		HitEffect.SetActive(false);
	}
}
