/*
 * Flies one fairy projectile along an arc and damages the enemy when it lands. AttackEnemy sets
 * both ends and the start time, Update moves it each frame, and reaching the target calls
 * FireAnim, which applies the damage and plays the explosion. The explosion animation then calls
 * Deactive to hide the object.
 */
using UnityEngine;

public class FairyAttackObject : MonoBehaviour {
    EnemyControl enemyControl; //몬스터
    bool Fire;
    Vector3 startPostion; //발사 시작지점
    Vector3 endPosition; //발사도착지점
    /// <summary>
    /// Despite its name this is the flight time in seconds: fracComplete reaches 1 after 2 s.
    /// </summary>
    float speed = 2f; //발사속도

    Transform ThisTransform; //내 transform
    float startTime;

    public Animator ExplosionAnim; //발사 애니메이션

    public int FairyAttackPoint;

    void Start() {
        ThisTransform = transform;
    }

    void Update() {
        if (Fire) {

            Vector3 target = endPosition;
            target.z = 0f;

            // Slerping both ends relative to a centre 1 unit below their midpoint bends the path
            // into an upward arc.
            Vector3 Center = (startPostion + target) * 0.5f;

            Center -= new Vector3(0, 1f, 0);

            Vector3 startRelCenter = startPostion - Center;

            Vector3 EndRelCenter = target - Center;

            float fracComplete = (Time.time - startTime) / speed;

            ThisTransform.position = Vector3.Slerp(startRelCenter, EndRelCenter, fracComplete);

            ThisTransform.position += Center;

            // Arrival is when x and y both match the target after truncation to tenths; for
            // example 1.27 and 1.21 both give 12.
            if ((int)(ThisTransform.position.x * 10) == (int)(target.x * 10)) {
                if ((int)(ThisTransform.position.y * 10) == (int)(target.y * 10)) {
                    FireAnim();
                }
            }

        }
    }

    public void AttackEnemy(Vector3 startPos, Vector3 endPos, EnemyControl enemy) {
        if (enemyControl == null) {
            enemyControl = enemy;
        }
        startPostion = startPos;
        endPosition = endPos;

        Fire = true;
        SoundControl.FairyAttackDrop();
        startTime = Time.time;
    }

    void FireAnim() {
        Fire = false;
        if (enemyControl.gameObject.activeInHierarchy) {
            // The long damage is passed on whole.
            enemyControl.HitByFairy(FairyAttackControl.current.FairyAttackDamage);
        }
        ExplosionAnim.SetTrigger("Explosion"); //폭발 애니메이션
        SoundControl.FairyAttackExplosion();
    }

    /// <summary>
    /// Called by name from the explosion animation's event.
    /// </summary>
    void Deactive() {

        gameObject.SetActive(false);
    }
}
