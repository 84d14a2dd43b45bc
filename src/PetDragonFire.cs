/*
 * A pooled dragon fireball. It flies linearly to the target in 0.8 s, hits the enemy, shows an
 * explosion for 0.4 s, then deactivates so the pool can reuse it.
 */
using UnityEngine;

public class PetDragonFire : MonoBehaviour
{
	public GameObject Fire;
	public GameObject Explosion;
	[HideInInspector]
	public EnemyControl enemyControl;

	long Damage;
	public void BressFire(Vector3 target,EnemyControl enemy,long damage)
	{
        Damage = damage;
		// Only the first enemy passed in is kept across reuses.
		if(enemyControl == null)
		{
			enemyControl = enemy;
		}
        SoundControl.DragonFire();
		Fire.SetActive(true);
		Explosion.SetActive(false);
		iTween.MoveTo(gameObject,iTween.Hash("position",target,"time",0.8f,"easetype",iTween.EaseType.linear));
		Invoke("ExplisionStart",0.8f);
	}
	void ExplisionStart()
	{

		// The long damage is passed on whole.
		enemyControl.HitByFairy(Damage);

		Fire.SetActive(false);
		Explosion.SetActive(true);
		Invoke("Deactive",0.4f);
	}
	void Deactive()
	{

		Fire.SetActive(false);
		Explosion.SetActive(false);
		gameObject.SetActive(false);
	}
	
}
