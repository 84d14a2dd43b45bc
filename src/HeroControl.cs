/*
 * Runs the hero's combat loop. The hero walks toward an object tagged "Target", and once its x
 * reaches that object's x it attacks on a repeating timer, rolling damage and critical hits
 * against the cached EnemyControl. SetHeroStatus rebuilds attack, attack speed, critical rate, max
 * HP and regeneration from game data, pets, accessories, equipment and the berserk and fairy-bless
 * buffs. Most upgrade, buff and pet events just call SetHeroStatus again. Movement, HP and death
 * state are shared with the HeroHitControl base, and each event subscribed in OnEnable is removed
 * in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

public class HeroControl : HeroHitControl
{
	//애님 컨트롤러
	Animator anim;
	/// <summary>
	/// Raised with the current flag whenever NowAttack is written, and also whenever it is read.
	/// </summary>
	public delegate void AttackEvent(bool nowAttack);
	public static event AttackEvent nowAttackEvent;
	
	//각부위별 스프라이트 가져오기
	public SpriteRenderer[] HeroSprites;
	[HideInInspector]
	public bool BattleStart = false;
	EnemyControl Enemy;

	EquipData.EquipType heroType;
	public GameObject BerserkEffect;
	public GameObject HealEffect;
	[HideInInspector]
	public int RecoverPerSecAmount = 0;
	[HideInInspector]
	public int heroLv = 0;
	/// <summary>
	/// Seconds between attacks. It is both the delay before the next StopAndAttackCharcter and the
	/// value passed to Enemy.Hit, and the AttackSpeed setter recomputes it.
	/// </summary>
	float animOriginalSpeed = 0.767f;
	
	private long _AttackPoint;
	public Text HeroDamageLabel;
	/// <summary>
	/// Writing the attack also redraws the status label with the number grouped in thousands and
	/// the current critical rate, so 1234567 shows as 1,234,567.
	/// </summary>
	public long AttackPoint
	{
		get
		{
			return _AttackPoint;
		}
		set
		{
			_AttackPoint = value;
			
			if (HeroDamageLabel != null)
			{
				string statusStr = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.HeroStatus);
				HeroDamageLabel.text = string.Format(statusStr,string.Format("{0:#,##0}", _AttackPoint),CriticalRate.ToString() );
			}
		}
	}
	
	//기본 공격 속도
	private float _AttackSpeed;
	public float AttackSpeed
	{
		get { return _AttackSpeed; }
		set
		{
			_AttackSpeed = value;
			// The attack interval shrinks as speed grows. AttackSpeed 2 gives 0.767 / 2 = 0.3835
			// seconds between swings.
			animOriginalSpeed = 0.767f / _AttackSpeed;
		}
	}

	//기본 크리티컬 확률
	private float _CriticalRate;
	[HideInInspector]public float criticalDmg = 1;
	public float CriticalRate
	{
		get { return _CriticalRate; }
		set
		{
			// Every write is rounded to one decimal, so the later additions in SetHeroStatus are
			// rounded as well. For example, 12.34 is stored as 12.3.
			_CriticalRate = (float) Math.Round(value,1);

			if (HeroDamageLabel != null)
			{
				string statusStr = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.HeroStatus);
				
				HeroDamageLabel.text = string.Format(statusStr,string.Format("{0:#,##0}", _AttackPoint),_CriticalRate.ToString());
			}
			
		}
	}


	public GameObject DarkWarriorEffect;


	public override void Awake ()
	{
		base.Awake ();
		anim = gameObject.GetComponent<Animator>();
		// Static access point for other scripts; it holds whichever hero ran Awake last.
		current = this;
	}

	public static HeroControl current;
	private AnimatorStateInfo animState;

	private bool _NowAttack = false;
	public BoxCollider2D swordCollder;
	public GameObject PowerUpEffect;
	public Transform DamagePosition;
	public GameObject PowerUpEffectBack;

	[HideInInspector]
	public bool NowAttack
	{
		get
		{
			if (nowAttackEvent != null)
				nowAttackEvent(_NowAttack);
			return _NowAttack;
		}
		set
		{
			_NowAttack = value;
			if (nowAttackEvent != null)
				nowAttackEvent(_NowAttack);
		}
	}
	string lastAnimName;
	float Temp_Critical;
	float Temp_Speed;
	EquipData.EquipType currentEquip;
	public StageControl stageControl;
	Vector3 heroBasePos;
	public GameObject FairyEffect;
	public FairyControl fairyControl;
	public GameObject EquipEffect;
	/// <summary>
	/// The starting position is kept for StopHero and Reposition. Regeneration ticks once a second,
	/// starting three seconds after Start.
	/// </summary>
	protected override void Start ()
	{
		base.Start();

		ThisTransform = transform;
		heroBasePos = ThisTransform.position;
		swordCollder.enabled = false;

		setHeroType();

		SetHeroHpMax();
		InvokeRepeating("RecoverHpPerSec",3,1);
	}

	/// <summary>
	/// Tag lookups run only while the cached references are null. The enemy's drop chance is
	/// recalculated on every call.
	/// </summary>
	void FindEnemy()
	{
		if(Enemy ==null)
		{
			GameObject EnemyObject = GameObject.FindGameObjectWithTag("Enemy");
			Enemy = EnemyObject.GetComponent<EnemyControl>();
		}
		if(targetObject == null)
		{
			targetObject = GameObject.FindGameObjectWithTag("Target").transform;
		}
		if(Enemy != null)
		{
			Enemy.calculateDropChance();
		}

	}

	/// <summary>
	/// Clearing BattleStart lets Update check for arrival again and start a new attack loop.
	/// </summary>
	public void FindNewEnemyAndAttack()
	{
		FindEnemy();
		MoveToTarget();
		BattleStart = false;
	}
	bool nowBerserk = false;
	public GameObject AwakenEffect;
	public GameObject MecaEffect;
	public GameObject blueKnightEffect;
	protected override void Update ()
	{
		base .Update();
		if (!BattleStart && targetObject != null)
		{
			// Both x values are scaled to hundredths and truncated, and the hero counts as arrived
			// 0.1 units early. With the hero at 4.905 and the target at 5.0, 500 >= 500, so
			// attacking starts.
			if ((int) ((ThisTransform.position.x +0.1f) * 100) >= (int) (targetObject.position.x * 100))
			{ 
				BattleStart = true;
				StopAndAttackCharcter();
			}
		}
	}
	
	public void MoveToTarget()
	{
		swordCollder.enabled = false;
		moveCharacter = true;
		ActHero("Walk");
		//анмация계산 걸어가는 애니메이션
	}

	/// <summary>
	/// Performs one attack, then schedules itself again after animOriginalSpeed while the enemy is
	/// alive. A dead hero ends the loop at the first check. While the bag is full outside a
	/// tournament, the hero idles but the loop keeps running.
	/// </summary>
	public void StopAndAttackCharcter()
	{
		if(!Die)
		{
			NowAttack  = true;
			// && binds tighter than ||, so this reads as (collider off and bag not full) or in a
			// tournament.
			if (!swordCollder.enabled && !BagControl.BagIsFull ||TournamentData.NowTournament)
				Invoke("swordEnable",0.2f);


			// Values below 1 mean stats were never computed, so they are built here before use.
			if(AttackPoint <1 || AttackSpeed <1)
				SetHeroStatus();



			moveCharacter = false;
			
			if(!BagControl.BagIsFull || TournamentData.NowTournament)
			{
				swordCollder.enabled = true;
				anim.speed = AttackSpeed;
				AttactAction();
				bool isCritical = false;
				
				long damagePoint = AttackPoint;

				// Once 1.2 times the attack (about 1,790,000,000 and up) passes the int range, the
				// damage is scaled down by 10^7 before rolling, because Random.Range takes int and
				// the raw value would overflow it. Example:
				// 5,000,000,000 becomes 500, rolls in [400, 600), then is multiplied back, so
				// damage moves in steps of 10,000,000.
				if(AttackPoint * 1.2 > int.MaxValue)
				{
					var multiply = 0.0000001f;
					var tempNum = (int) (damagePoint*multiply);
					var randomNum = Random.Range( (int)(tempNum *0.8f),(int)(tempNum *1.2f));
					damagePoint = randomNum * 10000000L;
				}
				else
				{
					// Random.Range with ints excludes its maximum, so an attack of 1000 rolls 800
					// to 1199.
					damagePoint = Random.Range((int) (AttackPoint * 0.8f), (int) (AttackPoint * 1.2f));
				}


				// A critical hit replaces the roll with the base attack times a float in [1.5, 3]
				// scaled by criticalDmg. With attack 1000 and criticalDmg 1.2, damage lands
				// between 1800 and 3600.
				if (ChanceCalculate.Chance(CriticalRate ))
				{
					var multiply = Random.Range(1.5f * criticalDmg,3f * criticalDmg);
					damagePoint = (long) (AttackPoint * multiply) ;

					isCritical = true;
				}
				
				Enemy.Hit(damagePoint,animOriginalSpeed);
				
				DamageTextPool.current.ShowDamageText(damagePoint, isCritical , NowBless,DamagePosition);
			}

			else
			{
				anim.speed = 1;
				ActHero("Idle");
				swordCollder.enabled = false;
			}
			// Runs in both branches, so the timer continues even while the hero idles on a full
			// bag.
			if(!Enemy.nowDie)
			{
				Invoke("StopAndAttackCharcter",animOriginalSpeed);
			}
			else
			{
				NowAttack  = false;
				anim.speed = 1;
			}
		}
	}

	private void swordEnable()
	{
		swordCollder.enabled = true;
	}

	void AttactAction()
	{
		// Int range 0 to 2, so each of the three attack triggers is equally likely.
		int attackRNum = Random.Range(0, 3);
		string curAnimName = string.Empty;
		
		if(attackRNum ==1)
			curAnimName = "Attack1";
		else if(attackRNum==0)
			curAnimName = "Attack2";
		else if(attackRNum==2)
			curAnimName = "Attack3";
		
		if(!Enemy.nowDie)
			ActHero(curAnimName);
		// animName = Attack1, Attack2, attack3
		//анмация계산 공격 애니메이션
	}
	
	/// <summary>
	/// The previous trigger is reset first, so an unconsumed trigger cannot fire a stale transition
	/// after the new one.
	/// </summary>
	public void ActHero(string animName)
	{

		if(!string.IsNullOrEmpty(lastAnimName))
		{
			anim.ResetTrigger(lastAnimName);
		}
		anim.SetTrigger(animName);
		lastAnimName = animName;
	}
	
	public GameObject JellySword;
	public GameObject JellyEffect;
	public SpriteRenderer SwordSprite;
	/// <summary>
	/// Applies the equipped costume's look and effects, then rebuilds stats. Balance mode forces
	/// move speed to 15.
	/// </summary>
	void setHeroType()
	{
		speed = TimeStoneData.AddedSpeed;


		if(GameControl.balanceMode)
		{
			Debug.LogWarning("BalaceTest");
			speed = 15;
		}
		currentEquip = EquipData.Instance.getCurrentEquip();

		Sprite[] heroSprites = EquipData.Instance.getHeroSprites(currentEquip);
		
		for (int i = 0; i < HeroSprites.Length; i++)
		{
			SpriteRenderer target = HeroSprites[i];
			Sprite targetSprite = null;
			
			// Renderers 5 and 6 both take sprite 5, and renderer 7 takes sprite 6. Eight renderers
			// therefore need at least seven sprites.
			if(i == 6)
				targetSprite = heroSprites[5];
			
			else if(i == 7)
				targetSprite = heroSprites[6];
			
			else
				targetSprite  = heroSprites[i];
			
			target.sprite = targetSprite; 
		}
		//각육칸으로 나눠진 스프라이트를 넣는것
		
		if(currentEquip ==  EquipData.EquipType.awakening)
		{
			// Each equipment-specific effect is shown only when its equipment type is current and
			// hidden otherwise.
			AwakenEffect.SetActive(true);
		}
		else
		{
			AwakenEffect.SetActive(false);	
		}

		if(currentEquip ==  EquipData.EquipType.darkWarrior)
		{
			DarkWarriorEffect.SetActive(true);
		}
		else
		{
			DarkWarriorEffect.SetActive(false);	
		}
		
		if(currentEquip ==  EquipData.EquipType.mecaHero)
		{
			MecaEffect.SetActive(true);
		}
		else
		{
			MecaEffect.SetActive(false);	
		}

		if(currentEquip ==  EquipData.EquipType.blueKnight)
		{
			blueKnightEffect.SetActive(true);
		}
		else
		{
			blueKnightEffect.SetActive(false);	
		}

		if(currentEquip ==  EquipData.EquipType.superJelly)
		{
			JellySword.SetActive(true);
			JellyEffect.SetActive(true);
			SwordSprite.enabled = false;
		}
		else
		{
			JellySword.SetActive(false);
			JellyEffect.SetActive(false);
			SwordSprite.enabled = true;
		}
		
		SetHeroStatus();
	}
	
	/// <summary>
	/// Order matters. Attack is built as (base + Knight pet + flat accessory) × (1 + equip rate) ×
	/// MiniHero × (1 + accessory percent / 100), then berserk and bless. With base 1000, Knight
	/// 100, accessory 50, equip rate 0.5 and 20 percent, that gives 1150 × 1.5 = 1725, then 2070.
	/// HP and regeneration follow the same flat-then-percent pattern.
	/// </summary>
	public void SetHeroStatus()
	{
		float speedPnt = GameData.HeroAttackSpeed;
		AttackSpeed = speedPnt * TimeStoneData.AddedSpeed;
		speed = GameControl.balanceMode ? 15 : TimeStoneData.AddedSpeed;

		if(GameControl.balanceMode)
			AttackSpeed *= 3f;

		CriticalRate = GameData.HeroCriticalRate;
		
		long curAttackPoint = GameData.HeroAttackPoint ;
		if (PetData.CheckEquipedPet(PetData.PetSort.Knight))
		{
			curAttackPoint += PetData.GetPetEffect(PetData.PetSort.Knight);
		}
		
		int eqTempAttackPoint = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.attackPnt);
		curAttackPoint += eqTempAttackPoint;

		// Reset on every call so the pet and accessory multipliers never compound across
		// recomputations.
		criticalDmg = 1;


		if (PetData.CheckEquipedPet(PetData.PetSort.Mecanic))
		{
			criticalDmg = PetData.AcualPetEffectPercent(PetData.PetSort.Mecanic);
		}
		int attackCriticalDmg = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.criticalDmg);
		criticalDmg *= 1 + attackCriticalDmg * 0.01f ;
		
		AttackPoint = (long) (curAttackPoint * (1 + EquipData.EquipPowerUpRate(currentEquip)));
		CriticalRate = CriticalRate + EquipData.EquipCriticalUpRate(currentEquip);
		
		
		int attackCriticalPer = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.criticalPer);
		
		
		CriticalRate = CriticalRate + attackCriticalPer;
		
		
		RecoverPerSecAmount = TimeStoneData.RecoverHpPerSec;
		
		
		
		long curHP = GameData.HeroMaxHP;

		if (PetData.CheckEquipedPet(PetData.PetSort.Skiny))
			curHP += PetData.GetPetEffect(PetData.PetSort.Skiny);



		if(PetData.CheckEquipedPet(PetData.PetSort.MiniHero))
		{
			float hpPercent = PetData.AcualPetEffectPercent(PetData.PetSort.MiniHero);
			curHP =(long) (curHP * hpPercent);
			AttackPoint = (long) (AttackPoint * hpPercent);
		}
		
		
		int hpPlus =  AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.hpPnt);
		curHP +=  hpPlus;
		
		
		int hpPer =  AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.hpPer);
		
		// Accessory HP percent is in whole percent, so 25 multiplies by 1.25 before the time-stone
		// skill factor.
		curHP = (long ) (curHP * (1 +  hpPer * 0.01f)); 
		
		
		
		HP = (long) (curHP  * TimeStoneData.HpUpSkillPer);
		
		
		if (PetData.CheckEquipedPet(PetData.PetSort.FlyingDog))
		{
			float recoverPetEffert = 1 + (PetData.GetPetEffect(PetData.PetSort.FlyingDog)) * 0.01f;
			
			RecoverPerSecAmount = (int) (RecoverPerSecAmount * recoverPetEffert);
		}
		
		int regenPlus = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.regenPnt);
		
		
		RecoverPerSecAmount = RecoverPerSecAmount + regenPlus;
		
		int regenPer = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.regenPer);
		
		RecoverPerSecAmount = (int) (RecoverPerSecAmount * (1 + regenPer *0.01f)); 

		var attackPer = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.attackPer);
		var attackPerf = 1 + attackPer * 0.01f;
		AttackPoint = (long) (AttackPoint * attackPerf );
		
		
		if(nowBerserk)
		{
			var berserkUp  = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.dpEffectIncrease);
			
			var berserkBuff = TimeStoneData.DragonPotionPowerUpEffect + berserkUp* 0.01f;
			AttackPoint = (long) (AttackPoint * berserkBuff );
		}
		
		// Bless scales attack, max HP, speed and critical rate together. Otherwise HealHero(0)
		// only clamps current HP to a possibly lower max and refreshes the gauge, with no heal
		// effect.
		if(NowBless)
		{
			AttackPoint = (long) (AttackPoint*UpgradeData.FairyBlessEffect);
			HP = (long) (HP*UpgradeData.FairyBlessEffect);
			AttackSpeed = (AttackSpeed*UpgradeData.FairyBlessEffect);
			CriticalRate = (CriticalRate*UpgradeData.FairyBlessEffect);
		}
		else
		{
			HealHero(0);
		}

		// FairyBless sets NowBless before calling back into SetHeroStatus. The nested call applies
		// the bless, and its own FairyBless call does nothing.
		FairyBless();
		
		
		if(Enemy != null)
		{
			Enemy.calculateDropChance();
		}
	}
	
	public void SetBerserker()
	{
		// The flag is set before recomputing so the berserk multiplier is included.
		// DeactiveBerserk clears it after DragonPotionEffectTime seconds.
		nowBerserk = true;

		SetHeroStatus();
		
		BerserkEffect.SetActive(true);
		
		Invoke("DeactiveBerserk", UpgradeData.DragonPotionEffectTime);
	}
	
	
	
	void DeactiveBerserk()
	{
		nowBerserk = false;
		SetHeroStatus();

		BerserkEffect.SetActive(false);
	}
	
	
	/*
	 * 
	 * HEALING
	 * 
	 */
	
	public void HealHero(long healAmount)
	{
		currentHp += healAmount;
		if(currentHp > HP)
			currentHp = HP;
		
		
		HealGage();

		if (healAmount > 0)
		{
			HealEffect.SetActive(true);
			
			SoundControl.Heal();
			
			Invoke("DeactiveHealEffect", 1f);
		}

	}

	void DeactiveHealEffect()
	{
		HealEffect.SetActive(false);
	}

	void RecoverHpPerSec()
	{
		// Skips while dead, without regeneration, or at full HP. At 95 of 100 with 10 regen, HP
		// becomes 100.
		if (!Die && RecoverPerSecAmount >0 &&currentHp < HP)
		{
			currentHp += RecoverPerSecAmount;
			if(currentHp > HP)
				currentHp = HP;
			
			
			HealGage();
		}
	}

	void FairyBlessStart()
	{
		FairyBless();
	}
	void FairyBless()
	{
		// Requires stats to be computed already (AttackPoint > 0) and a bless not already running.
		if(GameData.NowBlessTime && !NowBless && AttackPoint>0)
		{
			fairyControl.MoveToHero();
			NowBless = true;
			
			SetHeroStatus();
			// After bless raises max HP, the hero is refilled to the new maximum.
			currentHp = HP;
			
			SetHpGage();
			
			FairyEffect.SetActive(true);
		}
	}
	
	private bool NowBless;
	/// <summary>
	/// Recomputes stats without the bless multipliers. The fairy effect is hidden 1.5 seconds later
	/// while the fairy moves out.
	/// </summary>
	void DeactiveBless()
	{
		NowBless = false;
		fairyControl.MoveToOut();
		SetHeroStatus();
		
		Invoke("FairyFlyAway",1.5f);
	}

	void FairyFlyAway()
	{
		FairyEffect.SetActive(false);
	}
	
	/// <summary>
	/// Several stat events route straight to SetHeroStatus, and every subscription here is undone
	/// in OnDisable.
	/// </summary>
	void OnEnable()
	{
		EquipData.EquipUpgradeEvent+= EquipUpgrade;

		TimeStoneData.heroSpeedUpEvent += setSpeed;
		GameData.heroAttackUpEvent += SetAttackPoint;
		GameData.heroCriticalRateEvent += SetCriticalRate;
		
		GameData.heroHpUpEvent += SetHPoint;
		TimeStoneData.hpUpEvent += SetHPoint;
		
		GageControl.HeroDown +=HeroDie;
		GageControl.DieEvent +=EnemyDown;
		
		FairyBlessControl.FairyBlessStart += FairyBlessStart;
		FairyBlessControl.FairyBlessEnd += DeactiveBless;

		TimeStoneData.heroRecoverUpEvent += SetHeroStatus;

		PetControl.petEquiped += SetHeroStatus;

		LanguageSelect.languageChangeEvent += ChangeLanguage;
	}
	void OnDisable()
	{
		EquipData.EquipUpgradeEvent-= EquipUpgrade;

		TimeStoneData.heroSpeedUpEvent -=	setSpeed;
		GameData.heroAttackUpEvent -= SetAttackPoint;

		GameData.heroCriticalRateEvent -= SetCriticalRate;

		GameData.heroHpUpEvent -= SetHPoint;
		TimeStoneData.hpUpEvent -= SetHPoint;
		GageControl.HeroDown -=HeroDie;
		GageControl.DieEvent -=EnemyDown;
		
		FairyBlessControl.FairyBlessStart -= FairyBlessStart;
		FairyBlessControl.FairyBlessEnd -= DeactiveBless;

		TimeStoneData.heroRecoverUpEvent -= SetHeroStatus;

		PetControl.petEquiped -= SetHeroStatus;

		LanguageSelect.languageChangeEvent -= ChangeLanguage;
	}

	void ChangeLanguage()
	{


		// Redraws the status label using the template text for the newly selected language.
		var statusStr = UpgradeText.GetUpgradeText(UpgradeText.UpgradeTextSort.HeroStatus);

		HeroDamageLabel.text = string.Format(statusStr, string.Format("{0:#,##0}", _AttackPoint),_CriticalRate.ToString() );
	}

	
	/// <summary>
	/// The effect shows for 0.9 seconds, and the look and stats are reapplied after 0.3 seconds.
	/// </summary>
	void EquipUpgrade()
	{
		EquipEffect.SetActive(true);
		Invoke("DeactiveEquipEffect",0.9f);
		Invoke("setHeroType",0.3f);
	}

	void DeactiveEquipEffect ()
	{
		EquipEffect.SetActive(false);
	}

	void setSpeed()
	{
        SetHeroStatus();
		SoundControl.SpeedUp();
		PowerUpPool.current.GetPooledItem(PowerUpControl.UpSort.Speed,PowerUpEffect.transform);
		
		// If the back effect is already showing, its pending hide is cancelled and rescheduled.
		// The effect then stays a full second after the latest upgrade.
		if(!PowerUpEffectBack.activeInHierarchy)
		{
			PowerUpEffectBack.SetActive(true);
			Invoke("PowerEffectOff",1f);
		}
		else
		{
			CancelInvoke("PowerEffectOff");
			
			Invoke("PowerEffectOff",1f);
		}
	}
	
	void SetAttackPoint()
	{
        SetHeroStatus();
		
		PowerUpPool.current.GetPooledItem(PowerUpControl.UpSort.Power,PowerUpEffect.transform);
		if(!PowerUpEffectBack.activeInHierarchy)
		{
			PowerUpEffectBack.SetActive(true);
			Invoke("PowerEffectOff",1f);
		}
		else
		{
			CancelInvoke("PowerEffectOff");
			
			Invoke("PowerEffectOff",1f);
		}
	}
	void SetHPoint()
	{
        SetHeroStatus();
		PowerUpPool.current.GetPooledItem(PowerUpControl.UpSort.Health,PowerUpEffect.transform);
		if(!PowerUpEffectBack.activeInHierarchy)
		{
			PowerUpEffectBack.SetActive(true);
			Invoke("PowerEffectOff",1f);
		}
		else
		{
			CancelInvoke("PowerEffectOff");
			
			Invoke("PowerEffectOff",1f);
		}
	}
	
	void PowerEffectOff()
	{
		PowerUpEffectBack.SetActive(false);
	}
	
	void SetCriticalRate()
	{
		SetHeroStatus();
	}
	
	/// <summary>
	/// Setting Die stops the attack loop, because any pending StopAndAttackCharcter returns at its
	/// first check.
	/// </summary>
	void HeroDie()
	{
		Die = true;
		NowAttack  = false;
		swordCollder.enabled = false;
		
		ActHero("Die");

		Enemy.StopAttack();	
		
		NomalTalk.HeroDie();
	}
	
	/// <summary>
	/// Hides the enemy and clears Die. After 1.1 seconds, Reposition restores the base position,
	/// stats and full HP.
	/// </summary>
	public void Revive()
	{
		Enemy.gameObject.SetActive(false);
		Die = false;
		
		stageControl.HeroDieMove();
		
		
		
		Invoke("Reposition",1.1f);
	}
	
	
	public void Reposition()
	{
		ThisTransform.position = heroBasePos;
		SetHeroStatus();
		SetHeroHpMax();
		ActHero("Idle");
	}
	
	void EnemyDown()
	{
		swordCollder.enabled = false;
	}
	
	/// <summary>
	/// Clearing targetObject keeps Update from detecting arrival until a new target is found.
	/// </summary>
	public void StopHero()
	{
		swordCollder.enabled = false;
		moveCharacter = false;
		BattleStart = false;
		Die = false;
		targetObject = null;
		ActHero ("Idle");

		ThisTransform.position = heroBasePos;
	}

	/// <summary>
	/// Ends berserk and bless, each of which recomputes stats and also sends the fairy out. It then
	/// reapplies equipment and refills HP.
	/// </summary>
	public void ResetHero()
	{
		DeactiveBerserk();
		DeactiveBless();
		setHeroType();
		SetHeroStatus ();
		SetHeroHpMax();
	}
}
