/*
 * Tracks a hit-point pool and shows it on an X-scaled bar, a slider, an optional radial image and
 * a text label. Callers lower currentHp themselves and then call reduceGage. reduceGage clamps the
 * value at zero, raises DieEvent for enemy gauges or HeroDown for hero gauges, then redraws and
 * shakes the displays.
 */
using UnityEngine;

public class GageControl : MonoBehaviour {
	[HideInInspector]
	public long HP;
	public Transform HpGage;
	[HideInInspector]
	public long currentHp;
	public delegate void gageEvent();
	public static event gageEvent DieEvent;
	public static event gageEvent HeroDown;

	public UnityEngine.UI.Slider GageSlider;
	[HideInInspector]
	private float fullHp = 7.0f;
	public ShadowText HpLabel;
	public UnityEngine.UI.Image GageCircle;
	
	
	public enum GageType
	{
		Hero, Enemy
	}
	public GageType type;
	
	// Use this for initialization
	public virtual void Awake () {
	}
	
	public void SetHpGage()
	{
		Vector3 original = new Vector3(fullHp,1f,1f);
		
		HpGage.localScale = original;
		GageSlider.value = 1f;
		if(GageCircle!=null)
		{
			GageCircle.fillAmount = 1;
		}
		SetText();
	}
	void SetText()
	{
		HpLabel.text = currentHp.ToString() + " / " + HP.ToString();
	}
	public void HealGage()
	{
		gageSetting();
	}
	public void reduceGage()
	{
		// Each call made at or below zero raises the event again.
		if(currentHp <= 0)
		{
			currentHp = 0;

			if(type == GageType.Enemy && DieEvent!=null)
			{
				DieEvent.Invoke();
			}
			if(type == GageType.Hero && HeroDown!=null)
			{
				HeroDown.Invoke();
			}
		}
		gageSetting();
		shakeGage();
	}
	void gageSetting () {
		
		// With HP 200 and currentHp 50, the bar's x scale becomes 7 × 0.25 = 1.75, and the slider
		// and radial fill become 0.25.
		float newGage = fullHp * ((float)currentHp / (float)HP);
		Vector3 original = HpGage.localScale;
		original.x = newGage;
		HpGage.localScale = original;
		float newGageFill = (float)currentHp/(float)HP;
		GageSlider.value = newGageFill;
		if(GageCircle!=null)
		{
			GageCircle.fillAmount = newGageFill;
		}
		SetText();
    }
	public void shakeGage()
	{
		iTween.ShakePosition(GageSlider.gameObject,iTween.Hash("x", 0.03f,"y", 0.03f,"time",0.3f));
		if(GageCircle!=null)
		{
			iTween.ShakePosition(GageCircle.gameObject,iTween.Hash("x", 0.03f,"y", 0.03f,"time",0.3f));
		}
	}
}
