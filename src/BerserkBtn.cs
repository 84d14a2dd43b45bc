/*
 * Drives one potion button with a cooldown. A click is accepted only when no cooldown runs and the
 * hero is alive; it applies berserk or a heal, stores the cooldown length in restSec, records
 * startTime and calls findCoolTime. findCoolTime then uses SetBtn to tween BackImage's fill from
 * the elapsed fraction up to 1 over the remaining seconds. Meanwhile Update redraws the mm:ss
 * label from startTime. Both the tween reaching 1 and the label reaching zero clear nowCooltime.
 * The time-travel event stops the tween and forces the fill back to full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class BerserkBtn : MonoBehaviour {
	public enum PotionType {
		Berserk, HpPotion1, HpPotion2
	}

	public Image BackImage;

    public HeroControl heroCon;
	private bool nowCooltime = false;

	[HideInInspector]
	int cooltimeSec {
		get {
			int coolSec = 0;

			if (potionType == PotionType.Berserk) {
				coolSec = UpgradeData.DragonPotionCoolTime - TimeStoneData.DragonPotionReduceCoolTime - AccessoryManager.current.AccessoryEffect (AccessoryData.Ability.dpCoolReduce);
			}

			if (potionType == PotionType.HpPotion1) {
				coolSec = UpgradeData.PotionBasicCoolTime - TimeStoneData.PotionReduceCoolTime;
			}

			if (potionType == PotionType.HpPotion2) {
				coolSec = UpgradeData.PotionBasicCoolTime - TimeStoneData.PotionReduceCoolTime;
			}
			return coolSec;
		}
	}

	private int restSec;
	private int displayRestSec;

	public Text TimerLabel;

	public PotionType potionType;

	// Use this for initialization
	void Start () {
		StageControl.timeTravel += SetDefalut;
		SetRestSec (0);
		findCoolTime ();
	}

	void OnDestroy () {
		StageControl.timeTravel -= SetDefalut;
	}

	void SetDefalut () {
		iTween.Stop (this.gameObject);
		UpdateImageFill (1);
	}

	void findCoolTime () {
		int val = cooltimeSec - restSec;
		// This condition holds only when restSec is 0 or less, so no remaining time means the
		// button is ready and the fill is full.
		if (val >= cooltimeSec) {
			nowCooltime = false;
			TimerLabel.gameObject.SetActive (false);
			BackImage.fillAmount = 1;
		} else {
			nowCooltime = true;
			TimerLabel.gameObject.SetActive (true);
			SetBtn ();
		}
	}

	private float startTime;
	private int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	IEnumerator CountDown () {
		while (restSec > 0) {
			
			roundedRestSeconds = Mathf.CeilToInt(restSec);
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = roundedRestSeconds / 60;
			TimerLabel.text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
			restSec--;
			SetRestSec (restSec);
			yield return new WaitForSeconds (1.0f);
		}

		if (restSec <= 0){
			if (restSec < 0){
				restSec = 0;
			}
			nowCooltime = false;
			SetRestSec (restSec);
		}
	}

	void SetRestSec (int sec){
		restSec = sec;
	}

	void SetBtn () {
		// This is the fraction of the cooldown already elapsed. Right after a click restSec equals
		// cooltimeSec, so the tween runs from 0 to 1 over the full cooldown, for example 60
		// seconds.
		float val = (float)(cooltimeSec - restSec) / cooltimeSec;
		iTween.Stop (this.gameObject);
		iTween.ValueTo (gameObject, iTween.Hash("from", val, "to", 1, "time", restSec, "onUpdate", "UpdateImageFill"));
	}

	private void UpdateImageFill (float val) {
		BackImage.fillAmount = val;

		// The tween's last update passes exactly 1, and SetDefalut also passes 1; either one ends
		// the cooldown and hides the timer label.
		if (val == 1) {
			nowCooltime = false;
			TimerLabel.gameObject.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
		if (nowCooltime) {
			// Remaining time is restSec minus the seconds since the click, rounded up. With
			// restSec 30 and 12.4 s elapsed, this gives 18, shown as "00:18".
			displayRestSec = Mathf.CeilToInt(restSec - (Time.time - startTime));
			roundedRestSeconds = Mathf.CeilToInt(displayRestSec);
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = roundedRestSeconds / 60;
			TimerLabel.text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);

			if (displayRestSec <= 0){
				nowCooltime = false;
			}
		}
	}

	public void BtnClicked () {
		if (!nowCooltime && !heroCon.Die) {
			if (potionType == PotionType.Berserk) {
				SoundControl.Berserk ();
				heroCon.SetBerserker ();
			}

			if (potionType == PotionType.HpPotion1) {
				float hpRate = UpgradeData.PotionHealRate;
				// The accessory value is added as percentage points. A base rate of 0.3 plus an
				// accessory value of 10 heals 40% of heroCon.HP.
				hpRate += AccessoryManager.current.AccessoryEffect (AccessoryData.Ability.hpPotionPer) * 0.01f;
				long healAmount = (long)(heroCon.HP * hpRate);
				Debug.Log ("HealAmount : " + healAmount);
				heroCon.HealHero (healAmount);
			}

			if (potionType == PotionType.HpPotion2) {
				long healAmount = (long)(heroCon.HP * UpgradeData.PotionHealRate);
				heroCon.HealHero (healAmount);
			}
			// restSec and startTime must be set before findCoolTime, because SetBtn and Update
			// both read them.
			SetRestSec (cooltimeSec);
			startTime = Time.time;
			findCoolTime ();
		}
	}
}
