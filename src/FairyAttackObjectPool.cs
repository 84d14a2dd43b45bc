/*
 * Launches fairy attack objects at the enemy from a pool of 100 FairyAttackObject instances
 * created inactive in Start. GetPooledItem does nothing while the enemy's object is inactive.
 * Otherwise it takes the first inactive attack, or creates one when the pool is used up and
 * WillGrow is set. It then calls AttackEnemy with startPos and a random point between the two area
 * markers.
 */
using UnityEngine;
using System.Collections.Generic;

public class FairyAttackObjectPool : MonoBehaviour {
    public static FairyAttackObjectPool current;
    public FairyAttackObject fairyAttack;
    public List<FairyAttackObject> PooledItems;
    /// <summary>
    /// Not public, so unlike the other pools' size fields, Unity does not expose it in the
    /// inspector.
    /// </summary>
    int pooledCount = 100;

    public Transform startPos;
    public Transform RandingAreaStart;
    public Transform RandingAreaEnd;
    public EnemyControl enemyControl;

    public bool WillGrow = true;

    // Use this for initialization
    void Awake()
    {
        current = this;
    }

    void Start()
    {
        PooledItems = new List<FairyAttackObject>();
        for (int i = 0; i < pooledCount; i++)
        {
            FairyAttackObject coin = (FairyAttackObject)Instantiate(fairyAttack);
            coin.gameObject.SetActive(false);
            PooledItems.Add(coin);
        }
    }

    public void GetPooledItem()
    {
        // Checking the enemy first means no attack object is taken from the pool when there is
        // nothing to hit.
        if (enemyControl.gameObject.activeInHierarchy) {
            for (int i = 0; i < PooledItems.Count; i++)
            {
                FairyAttackObject coin = PooledItems[i];

                if (!coin.gameObject.activeInHierarchy)
                {
                    coin.gameObject.SetActive(true);
                    coin.transform.localPosition = startPos.position;
                    coin.transform.rotation = Quaternion.identity;
                    // Each axis is drawn separately and z is fixed at 0. For example, markers at
                    // (0,0) and (4,2) give x in 0 to 4 and y in 0 to 2.
                    float ranPosX = Random.Range(RandingAreaStart.position.x, RandingAreaEnd.position.x);
                    float ranPosY = Random.Range(RandingAreaStart.position.y, RandingAreaEnd.position.y);
                    Vector3 randPos = new Vector3(ranPosX,ranPosY, 0);
                    coin.AttackEnemy(startPos.position, randPos, enemyControl);
                    return;
                }
            }

            // Reached only when all pooled attacks are active; the new one is used at once and
            // stays in the list for reuse.
            if (WillGrow)
            {
                FairyAttackObject coin = (FairyAttackObject)Instantiate(fairyAttack, Vector3.zero, Quaternion.identity);
                coin.transform.localPosition = startPos.position;
                PooledItems.Add(coin);
                float ranPosX = Random.Range(RandingAreaStart.position.x, RandingAreaEnd.position.x);
                float ranPosY = Random.Range(RandingAreaStart.position.y, RandingAreaEnd.position.y);
                Vector3 randPos = new Vector3(ranPosX, ranPosY, 0);


                coin.AttackEnemy(startPos.position, randPos, enemyControl);
                return;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
