/*
 * Fires fairy attacks at the enemy and recharges them one per second. FairyAttack spends a fairy
 * only while the enemy is attacking and one is left, raises fairyAttackEvent and takes a
 * projectile from the pool; the first fairy out starts RepairFairy. RepairFairy fills the gauge
 * over 1 s and brings one fairy back per second until none are out. FairyAttackDamage is refreshed
 * from FairyAttackData on enable, on attack-level changes and when a pet is equipped, and
 * projectiles read it through current.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FairyAttackControl : MonoBehaviour {

    public delegate void FairyAttackEvent();

    public Slider FairyRepairGage;
    public EnemyControl enemyControl;



    public static FairyAttackControl current;

    public static event FairyAttackEvent fairyAttackEvent;

    [HideInInspector]
    public long FairyAttackDamage;

    void Awake() {
        current = this;
    }

    void OnEnable() {
        Invoke("ChangeFairyAttackDmg", 1f);
        FairyAttackData.FairyAddedAttackLvChangeEvent += ChangeFairyAttackDmg;
        PetControl.petEquiped += ChangeFairyAttackDmg;
        // A disable or a scene load stops the recharge loop; fairies still out recharge again.
        if (FairyAttackData.FiredFairyCount > 0) {
            StartCoroutine(RepairFairy());
        }
    }

    void OnDisable() {
        FairyAttackData.FairyAddedAttackLvChangeEvent -= ChangeFairyAttackDmg;
        PetControl.petEquiped -= ChangeFairyAttackDmg;
    }

    void ChangeFairyAttackDmg() {
        FairyAttackDamage = FairyAttackData.FairyAttackPoint;
    }

    public void FairyAttack() {
        Debug.Log("Fairy Attack Start");
        Debug.Log("FiredFairyCount : " + FairyAttackData.FiredFairyCount);
        Debug.Log("LeftFairycount : " + FairyAttackData.LeftFairycount);
        if (enemyControl.NowAttack && FairyAttackData.LeftFairycount > 0) { //몬스터가 공격중이고 발사할 fairyAttack 있으면
            FairyAttackData.FiredFairyCount++; //발사
            // Only the first fairy out starts the loop; later ones are brought back by the loop
            // already running, so one loop serves them all.
            if (FairyAttackData.FiredFairyCount == 1) {
                StartCoroutine(RepairFairy()); //쿨타임 1초 계산하는 코루틴 시작
            }
            if (fairyAttackEvent != null) {
                fairyAttackEvent.Invoke();
            }
            FairyAttackObjectPool.current.GetPooledItem(); //발사체 가져오고 경로 설정해서 그리기는 컨트롤러에서 함
        }
    }

    IEnumerator RepairFairy() {
        while (FairyAttackData.FiredFairyCount > 0) {
            FairyRepairGage.gameObject.SetActive(true);

            // The tween calls SetRepairGage by name with values from 0 to 1 over the same second
            // that the wait lasts.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 1f, "easetype", iTween.EaseType.linear, "onUpdate", "SetRepairGage"));
            yield return new WaitForSeconds(1f);   //1초 대기해서 그 다음 발사했던 fairy가 돌아옴.
            FairyAttackData.FiredFairyCount--;
            if (fairyAttackEvent != null) {
                fairyAttackEvent.Invoke();
            }
        }
        if (FairyAttackData.FiredFairyCount == 0) {
            FairyRepairGage.gameObject.SetActive(false);
        }
    }

    void SetRepairGage(float val) {
        FairyRepairGage.value = val;
    }
}
