/*
 * Runs one enemy from spawn to death. Setting loads a level's stats, sprites and item queue, and
 * ActiveEnemy starts its attacks. Hit lowers currentHp and, 0.3 s later, may throw one drop, while
 * EnemyCollider's hitEvent drives the gauge, effect and hit sprite through HitAction.
 * GageControl's DieEvent leads to Die, then ThrowItem(true), which drains the queue and calls
 * DieAction, whose dieEnd hides the object 2 s later. In a tournament nothing drops and death
 * advances the stage, and ThrowItemCount is static, shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;

public class EnemyControl : EnemyAttackControl {
    public delegate void EnemyEvent();

    public Transform ItemThrowTransform;

    public ItemThrow Items; // 아이템 프리펩

    public SpriteRenderer EnemySprite; // 몬스터 스프라이트

    /// <summary>
    /// Both come from the level's EnemyPack in Setting: hitSprite is shown on hits and death, and
    /// spriteNomal puts nomalSprite back.
    /// </summary>
    Sprite nomalSprite; // 몬스터 일반 스프라이트
    Sprite hitSprite; // 몬스터 피격 스프라이트

    public Animator dieAnimator;

    /// <summary>
    /// Looked up by tag on every read, so each thrown item does four scene searches; the two tagged
    /// objects bound the rectangle where items land.
    /// </summary>
    private Transform ItemThrowAreaStart {
        get {
            return GameObject.FindGameObjectWithTag("StartPosition").transform;
        }
    }

    private Transform ItemThrowAreaEnd {
        get {
            return GameObject.FindGameObjectWithTag("EndPosition").transform;
        }
    }

    /// <summary>
    /// Drop queue from the level's EnemyPack; each throw dequeues one item and the death sequence
    /// drains whatever is left.
    /// </summary>
    public Queue<ItemData.ItemSort> items;

    public Animator[] HitEffects;

    [HideInInspector]
    public bool isBoss; // 보스 체크

    public BoxCollider2D eCollider; // 몹 콜라이더
    /// <summary>
    /// Set on death and by StopEnemy; it keeps Die from running twice and blocks fairy hits and the
    /// normal-sprite restore.
    /// </summary>
    [HideInInspector]
    public bool nowDie; // 몹데스 체크

    public Animator GageAnim; // 게이지 애니메이션
    /// <summary>
    /// True from DieAction until dieEnd; while set, Update jitters the enemy every frame.
    /// </summary>
    bool Shake;
    Transform thisTransform;
    Vector3 currentPos;

    /// <summary>
    /// Level given to Setting; it drives the drop chance, the knight-boss check and the
    /// multiple-of-100 boss rules.
    /// </summary>
    int CurrentLv;

    /// <summary>
    /// Expected drops per hit from calculateDropChance: above 1 every hit throws, otherwise it
    /// becomes a percent roll.
    /// </summary>
    float DropChance; //몹 아이템 드랍 확률

    public Transform bagTransform;

    public GameObject KnightBoss;

    public static event EnemyEvent enemyDownEvent;
    public static event EnemyEvent enemyHitEvent;

    /// <summary>
    /// Thrown items not yet collected; static, so all enemies share one count, reset to 0 in
    /// Setting.
    /// </summary>
    static int _ThrowItemCount;

    public static int ThrowItemCount {
        get { return _ThrowItemCount; }
        set { _ThrowItemCount = value; }
    }

    /// <summary>
    /// Set in Awake; if several enemies exist, the last one to wake is held here.
    /// </summary>
    public static EnemyControl current;

    float HitsShakeRandomVal;
    bool HitsShake;
    int tick;
    float x;
    Vector3 shakePosition;

    /// <summary>
    /// Its sign flips each frame while Shake is on, so x alternates between the start position and
    /// 0.03 to one side; the sign carries over to the next death.
    /// </summary>
    float shakeVal = 0.03f;

    bool plus = true;

    float HitShakeAmount = 0.03f;

    public override void Awake() {
        base.Awake();
        thisTransform = transform;
        current = this;
    }

    void Start() {
        DOTween.Init();
    }

    /// <summary>
    /// The events are static, so every active enemy receives them; a hidden enemy (after dieEnd or
    /// StopEnemy) is unsubscribed by OnDisable and ignores them.
    /// </summary>
    void OnEnable() {
        EnemyCollider.hitEvent += HitAction;
        GageControl.DieEvent += Die;
    }

    void OnDisable() {
        EnemyCollider.hitEvent -= HitAction;
        GageControl.DieEvent -= Die;
    }

    /// <summary>
    /// Must run before calculateDropChance, which reads the HP, items and level set here.
    /// </summary>
    public void Setting(int lv) {
        DamageTextPool.current.DamageQueueClear();
        CurrentLv = lv;
        Vector3 hp = new Vector3(7, 1, 1);
        HpGage.localScale = hp;
        nowDie = false; // 몹 die false

        EnemyPack EnemyPack = EnemyData.Instance.getCurrentEnemyPack(lv); //Lv에 해당하는 몹 프리팹 가져오기

        long hp_value = EnemyPack.Hp;
        // The Ghost pet cuts HP by the amount its multiplier exceeds 1: with 1.2, HP 1000 becomes
        // 1000 - 1000 × 0.2 = 800, truncated to a long.
        if (PetData.CheckEquipedPet(PetData.PetSort.Ghost)) {
            hp_value = (long)(hp_value - hp_value * (PetData.AcualPetEffectPercent(PetData.PetSort.Ghost) - 1));
        }
        HP = hp_value; //몹체력 설정
        currentHp = hp_value;

        // Balance mode replaces the pack values with 10 HP here and attack 1 below.
        if (GameControl.balanceMode) {
            Debug.LogWarning("Balance Test");
            HP = 10;
            currentHp = 10;
        }

        SetHpGage(); //최대체력 변경

        nomalSprite = EnemyPack.NomalSprite;
        hitSprite = EnemyPack.HitSprite;
        items = EnemyPack.items;

        AttackPoint = EnemyPack.Attack; //몹 공격력 설정

        if (GameControl.isDevMode) {

        }

        if (GameControl.balanceMode) {
            Debug.LogWarning("Balance Test");
            AttackPoint = 1;
        }

        isBoss = EnemyPack.isBoss; // 보스 판단

        // spriteNomal also hides hit effects left from the previous fight, and the next lines undo
        // what Die and DieAction changed.
        spriteNomal(); // 몹 스프라이트 변경
        dieAnimator.enabled = false;
        eCollider.enabled = true;
        EnemySprite.color = Color.white;

        // Starts a fresh drop-cap count and clears the died flag set by ThrowItem.
        ThrowItemCount = 0;
        GameData.enemyDied = false;
    }

    /// <summary>
    /// Spreads the items above ConditionCount over the hits the hero needs: 30 items at level 50
    /// gives ConditionCount 5 + 10 = 15; HP 1000 against attack 100 is 10 hits, so DropChance = 15
    /// / 10 = 1.5 and every hit drops.
    /// </summary>
    public void calculateDropChance() {
        int ItemsCount = items.Count;
        int ConditionCount = 5 + (int)(CurrentLv * 0.2f);

        if (ConditionCount > UpgradeData.ItemDropMaxValue) {
            ConditionCount = UpgradeData.ItemDropMaxValue;
        }

        long hero_attack = heroControl.AttackPoint;
        // Uses full HP, not currentHp; a hero attack of 0 makes attack_count infinite and
        // DropChance 0.
        float attack_count = (float)HP / (float)hero_attack;

        DropChance = (ItemsCount - ConditionCount) / attack_count;
    }

    public void ActiveEnemy() {
        AttackStart();
        GageAnim.SetTrigger("GageOn");
    }

    void Update() {
        if (HitsShake) {
            if (plus) {
                HitsShakeRandomVal = UnityEngine.Random.Range(0, HitShakeAmount - tick * 0.01f);
                shakePosition.x += HitsShakeRandomVal;
            } else {
                shakePosition.x -= HitsShakeRandomVal;
            }
            thisTransform.position = shakePosition;
            tick++;
            plus = !plus;

            if (tick > 10) {
                HitsShake = false;
                shakePosition.x = x;
                thisTransform.position = shakePosition;
            }
        }



        // Death jitter around the position saved in Die: x goes 5.00, 5.03, 5.00, 5.03 and so on
        // until dieEnd clears Shake.
        if (Shake) {
            currentPos.x += shakeVal;

            thisTransform.localPosition = currentPos;

            shakeVal = -shakeVal;
        }

    }

    /// <summary>
    /// Only lowers currentHp; gauge and effects come from HitAction through hitEvent. The drop
    /// waits 0.3 s, and Invoke finds HitAndThrowitem by its name.
    /// </summary>
    public void Hit(long attackPoint, float attackSpeed) {
        currentHp -= attackPoint;
        Invoke("HitAndThrowitem", 0.3f);
    }

    void HitAndThrowitem() {
        ThrowItem(false);
    }

    /// <summary>
    /// HitEffects must not be empty: Range(0, 0) returns 0 and indexing an empty array then throws.
    /// </summary>
    void HitAction() {
        reduceGage();
        int index = UnityEngine.Random.Range(0, HitEffects.Length);

        Animator animator = HitEffects[index];

        animator.gameObject.SetActive(true);

        if (!heroControl.Die) {
            iTween.ShakePosition(gameObject, iTween.Hash("x", 0.06f, "time", 0.5f));
        }

        tick = 0;
        x = thisTransform.position.x;
        shakePosition = thisTransform.position;

        // CheckAnimEnemy also toggles the sprite and the knight object on every call; knight
        // bosses keep their own visuals instead of hitSprite.
        if (!CheckAnimEnemy()) {
            EnemySprite.sprite = hitSprite;
        }
        // Each hit schedules its own restore, so with rapid hits the first scheduled call ends the
        // hit look before the last hit's 0.5 s is up.
        Invoke("spriteNomal", 0.5f);

        if (enemyHitEvent != null) {
            enemyHitEvent.Invoke();
        }

        if (currentHp <= 0) {
        }
    }



    /// <summary>
    /// Fairy damage counts only while the enemy is attacking and not dying, and skips the delayed
    /// drop that Hit schedules.
    /// </summary>
    public void HitByFairy(long attackPoint) {
        if (NowAttack && !nowDie && !Shake) {
            currentHp -= attackPoint;
            HitAction();
        }
    }

    void spriteNomal() {
        for (int index = 0; index < HitEffects.Length; index++) {
            Animator animator = HitEffects[index];
            animator.gameObject.SetActive(false);
        }

        if (!nowDie && !CheckAnimEnemy()) {
            EnemySprite.sprite = nomalSprite;
        }
    }

    /*
        몬스터 처치시 아이템 드랍
    */
    void ThrowItem(bool die) {

        // Tournament fights drop nothing; on death the timer pauses and the stage number advances
        // before DieAction runs at once.
        if (TournamentData.NowTournament) {
            if (die) {
                TournamentTimer.pause = true;
                int stage = TournamentData.TournamentStage;
                TournamentData.TournamentStage = stage + 1;
                DieAction();
            }
            return;
        }


        // Per-hit drop: a DropChance of 0.37 becomes a 37 percent roll through
        // ChanceCalculate.Chance, and above 1 the roll is skipped.
        if (!die) {
            int CurrentItems = items.Count; //아이템 개수 가져오기

            if (CurrentItems > 0) {
                if (DropChance > 1f) {
                    itemThrowWithAccessory();
                } else {
                    int ChancePercent = (int)(DropChance * 100);
                    if (ChanceCalculate.Chance(ChancePercent)) {
                        itemThrowWithAccessory();
                    }
                }
            }
        } else {
            // enemyDied is set for every normal enemy, but for bosses only on multiples of 100,
            // e.g. level 300 yes, 350 no.
            if (isBoss) {
                if (CurrentLv % 100 == 0) {
                    GameData.enemyDied = true;
                }
            } else {
                GameData.enemyDied = true;
            }
            // DieAction waits until the coroutine has emptied the queue.
            StartCoroutine(ThrowAllItems());
        }
    }



    /// <summary>
    /// One drop per interval until the queue is empty; while the cap in makeItemThrowPath blocks, a
    /// pass dequeues nothing and the loop keeps waiting, delaying DieAction.
    /// </summary>
    IEnumerator ThrowAllItems() {
        while (items.Count > 0) {
            float interval = 0.05f;
            if (GameControl.balanceMode) {
                interval = 0.01f;
            }
            yield return new WaitForSeconds(interval);
            itemThrowWithAccessory();
        }

        if (items.Count < 1) {
            DieAction();
        }
    }

    /// <summary>
    /// The accessory value replaces the single throw rather than adding to it: 0 or 1 throws one
    /// item, 3 throws three, each still bounded by the queue and the cap.
    /// </summary>
    void itemThrowWithAccessory() {
        int AccessoryItemDropCount = AccessoryManager.current.AccessoryEffect(AccessoryData.Ability.itemDropCount);

        if (AccessoryItemDropCount > 0) {
            for (int i = 0; i < AccessoryItemDropCount; i++) {
                makeItemThrowPath();
            }
        } else {
            makeItemThrowPath();
        }
    }


    void makeItemThrowPath() {
        int CurrentItems = items.Count;
        // The cap counts thrown items not yet collected (ItemThrow lowers it as each reaches the bag);
        // at the upgrade maximum drops wait for the helper. Items put straight in the bag aren't counted.
        if (CurrentItems > 0 && ThrowItemCount < UpgradeData.ItemDropMaxValue) { //아이템 있으면,
            if (!GameControl.balanceMode && !GameControl.isAutoItemGet) {
                ThrowItemCount++;
            }
            ItemData.ItemSort type = items.Dequeue(); //타입 가져오기

            // Auto pickup adds the item under its enum name and never spawns a flying item.
            if (GameControl.isAutoItemGet) {
                ItemData.Instance.addItem(1, type.ToString());
            } else {
                Vector3 startPos = ItemThrowTransform.position; //생성 위치

                ItemThrow newItem = ItemThrowPool.current.GetPooledItem(startPos);

                float randomX = UnityEngine.Random.Range(ItemThrowAreaStart.position.x, ItemThrowAreaEnd.position.x);

                float randomY = UnityEngine.Random.Range(ItemThrowAreaStart.position.y, ItemThrowAreaEnd.position.y);

                // The landing point is random inside the rectangle between the two tagged objects;
                // z is tied to y, so items at different heights sit at different depths.
                Vector3 endPos = new Vector3(randomX, randomY, randomY * 0.001f);

                newItem.itemType = type;

                // Finger-protect may send an item straight to the bag, but never souls, tears or
                // time stones.
                if (ChanceCalculate.Chance(TimeStoneData.FingerProtectEffect) && !BagControl.BagIsFull && type != ItemData.ItemSort.RedSoul && type != ItemData.ItemSort.BlueSoul && type != ItemData.ItemSort.Tears && type != ItemData.ItemSort.TimeStone) {
                    newItem.ThrowIntoBag(bagTransform.position);
                } else {
                    newItem.ThrowItem(startPos, endPos);
                }

            }
        }
    }

    /*
        몬스터 체력 0 일때 몬스터 처리
    */
    void Die() {
        // Handler for GageControl.DieEvent; the nowDie check makes repeated events, and calls
        // after StopEnemy, do nothing.
        if (!nowDie) {
            nowDie = true;

            StopAttack();

            if (!CheckAnimEnemy()) {
                EnemySprite.sprite = hitSprite;
            }

            eCollider.enabled = false;

            // Fixes the base position that the death jitter in Update oscillates around.
            currentPos = thisTransform.localPosition;

            ThrowItem(true);
        }
    }


    /// <summary>
    /// Reached from ThrowAllItems or, in a tournament, straight from ThrowItem; dieEnd is invoked
    /// by name 2 s later.
    /// </summary>
    void DieAction() {
        Shake = true;
        SoundControl.EnemyDown();
        if (!CheckAnimEnemy()) {
            EnemySprite.sprite = hitSprite;
        }
        dieAnimator.enabled = true;
        dieAnimator.SetTrigger("EnemyDown");
        Invoke("dieEnd", 2f);

        // Boss deaths outside tournaments notify enemyDownEvent listeners and show the fairy,
        // except on levels divisible by 100 or when the hero is dead.
        if (isBoss && !TournamentData.NowTournament) {
            if (enemyDownEvent != null) {
                enemyDownEvent.Invoke();
            }

            if (CurrentLv % 100 != 0 && !heroControl.Die) {
                FariyEffectControl.FairyShow();
            }

        }

        GageAnim.SetTrigger("GageOff");
    }

    /// <summary>
    /// Deactivating also runs OnDisable, dropping the hit and death subscriptions until the next
    /// enable.
    /// </summary>
    void dieEnd() {
        gameObject.SetActive(false);
        Shake = false;
        if (TournamentData.NowTournament) {
            SlaveControl.current.goToNextTournamentStage();
        }
    }

    /// <summary>
    /// Not a pure check, as it also switches between the sprite and the KnightBoss object; levels
    /// 2000, 3000 and so on return true, while 1000 and 2500 return false.
    /// </summary>
    bool CheckAnimEnemy() {
        if (CurrentLv >= 2000 && CurrentLv % 1000 == 0) {
            EnemySprite.enabled = false;
            KnightBoss.SetActive(true);
            return true;
        } else {
            EnemySprite.enabled = true;
            KnightBoss.SetActive(false);
            return false;
        }
    }

    /// <summary>
    /// Ends the enemy at once with no drops or death animation; nowDie stays true, so Die ignores
    /// any later call.
    /// </summary>
    public void StopEnemy() {
        iTween.Stop(gameObject);
        nowDie = true;
        gameObject.SetActive(false);
        StopAttack();

        currentHp = 0;
        GageAnim.SetTrigger("GageOff");
    }
}
