/*
 * Lets the dragon pet shoot fire once per second while enabled, but only when both the hero and
 * the enemy are attacking. Each tick picks a random entry of tagets. If that target is active, it
 * sends the first inactive PetDragonFire from a pool of pooledCount, growing the pool when
 * WillGrow allows. An inactive target skips the tick.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetDragonControl : MonoBehaviour 
{
	public PetDragonFire DragonFire;
	public List<PetDragonFire> PooledItems;

	public Transform FireStartPosition;
	public Transform[] tagets;

	public HeroControl heroControl;
	public EnemyControl enemyControl;

	public int pooledCount = 20;
	public bool WillGrow = true;

	void Start () 
	{
		PooledItems = new List<PetDragonFire>();
        for (int i = 0; i < pooledCount; i++)
        {
			PetDragonFire obj = (PetDragonFire)Instantiate(DragonFire);
            obj.gameObject.SetActive(false);
            PooledItems.Add(obj);
        }
	}
	void OnEnable()
	{
		// The first shot comes 1 s after enabling, then one every 1 s until OnDisable cancels it.
		InvokeRepeating("GetPooledItem",1f,1f);
	}
	void OnDisable()
	{
		CancelInvoke("GetPooledItem");
	}

	
    void GetPooledItem()
    {
		if(gameObject.activeInHierarchy)
		{
			if(heroControl.NowAttack && enemyControl.NowAttack)
			{
	        int randomtaget = Random.Range(0,tagets.Length);
	        Transform target = tagets[randomtaget];

	        if(target.gameObject.activeInHierarchy)
	        {
	            for (int i = 0; i < PooledItems.Count; i++)
	            {
					PetDragonFire obj = PooledItems[i];
	                if (!obj.gameObject.activeInHierarchy)
	                {
	                    obj.gameObject.SetActive(true);
	                    obj.transform.position = FireStartPosition.position;
	                    obj.transform.rotation = Quaternion.identity;
	                    obj.BressFire(target.position,enemyControl,damage);
	                    return;
	                }
	            }
	            // If every pooled fire is still active and WillGrow is false, no shot fires on
	            // this tick.
	            if (WillGrow)
	            {
					PetDragonFire obj = (PetDragonFire)Instantiate(DragonFire, FireStartPosition.position, Quaternion.identity);
	                PooledItems.Add(obj);
					Debug.Log("Grow Item Throw");
	                obj.BressFire(target.position,enemyControl,damage);
	                return;
	            }
	        }
			}
		}



    }
	long damage{
    	get{
			// Damage is the hero attack plus the fairy attack, scaled by the dragon's effect
			// percent minus one. For example, a percent of 1.5 with a total attack of 200 deals
			// 100, truncated to long.
			float dragonDamage = PetData.AcualPetEffectPercent(PetData.PetSort.Dragon) - 1f;
			long damage = (long)((heroControl.AttackPoint  + FairyAttackData.FairyAttackPoint )* dragonDamage);
			Debug.Log("Dragon Dmg : "+ damage);
			return damage;
    	}
    }
}
