/*
 * Queues damage numbers and shows them as pooled TextControl objects when an enemy hit is
 * reported. ShowDamageText records the value and the parent to show it under. Each
 * EnemyControl.enemyHitEvent calls FireText, which shows at most one queued entry per call. Buff
 * entries use BuffPooledItems, built from BuffTextCon; other entries use PooledItems, built from
 * textCon. Both lists grow when full if WillGrow is set. The subscription exists only while this
 * component is enabled.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One pending display: the amount, plus the two flags that choose the pool and are passed on to
/// SetDamage.
/// </summary>
[System.Serializable]
public class DamageInfo
{
    public long damage;
    public bool isBuff;
    public bool isCritical;
}
public class DamageTextPool : MonoBehaviour {

    public static DamageTextPool current;
    public TextControl textCon;
    public TextControl BuffTextCon;
    public List<TextControl> PooledItems;
    public List<TextControl> BuffPooledItems;
    public int pooledCount = 10;
    /// <summary>
    /// Shared parent for all displays. Each ShowDamageText call overwrites it, so the next dequeued
    /// entry appears under the most recent parent, not necessarily the one passed with it.
    /// </summary>
    public Transform DamagePosition;

    /// <summary>
    /// First in, first out, so values appear in the order they were reported, one per hit event.
    /// </summary>
    Queue<DamageInfo> DamageInfoQueue = new Queue<DamageInfo>();

    public bool WillGrow = true;

    // Use this for initialization
    void Awake()
    {
        current = this;
    }
    void Start () {

        PooledItems = new List<TextControl>();
        for (int i = 0; i < pooledCount; i++)
        {
            TextControl text = (TextControl)Instantiate(textCon);
            text.gameObject.SetActive(false);
            PooledItems.Add(text);
        }
        // BuffPooledItems is not created here, so it must already hold a list, such as one set up
        // by Unity's serialization, before this loop adds to it.
        for (int i = 0; i < pooledCount; i++)
        {
            TextControl text = (TextControl)Instantiate(BuffTextCon);
            text.gameObject.SetActive(false);
            BuffPooledItems.Add(text);
        }

    }

    /// <summary>
    /// Drops every entry not yet shown; texts already on screen are left alone.
    /// </summary>
    public void DamageQueueClear()
    {
        DamageInfoQueue.Clear();
    }

    public void ShowDamageText(long damage, bool isCritical, bool isBuff, Transform parent)
    {
        // Only the parent is applied now; the value waits in the queue until the next hit event.
        DamagePosition = parent;

        DamageInfo info = new DamageInfo();
        info.damage = damage;
        info.isBuff = isBuff;
        info.isCritical = isCritical;
        DamageInfoQueue.Enqueue(info);
    }

    public void FireText()
    {
        if(DamageInfoQueue.Count > 0)
        {
            // The entry is dequeued before the amount check, so a damage of zero or less is
            // consumed without showing anything.
            DamageInfo damageInfo = DamageInfoQueue.Dequeue();
            if (damageInfo.isBuff) {
                if (damageInfo.damage > 0) {
                    for (int i = 0; i < BuffPooledItems.Count; i++)
                    {
                        TextControl text = BuffPooledItems[i];

                        if (!text.gameObject.activeInHierarchy)
                        {
                            text.gameObject.SetActive(true);
                            text.transform.rotation = Quaternion.identity;
                            // Re-parenting and then zeroing localPosition places the text exactly
                            // at the parent's origin.
                            text.transform.parent = DamagePosition;
                            text.transform.localPosition = Vector3.zero;
                            text.SetDamage(damageInfo.damage, damageInfo.isCritical, damageInfo.isBuff);

                            return;
                        }
                    }

                    // Reached only when every buff text is active; with WillGrow off the entry is
                    // discarded.
                    if (WillGrow)
                    {
                        TextControl text = (TextControl)Instantiate(BuffTextCon,DamagePosition.position, Quaternion.identity);
                        text.transform.parent = DamagePosition;
                        text.transform.localPosition = Vector3.zero;
                        BuffPooledItems.Add(text);
                        text.SetDamage(damageInfo.damage, damageInfo.isCritical, damageInfo.isBuff);
                        return;
                    }
                }
            }
            else
            {
                if (damageInfo.damage > 0) {
                    for (int i = 0; i < PooledItems.Count; i++)
                    {
                        TextControl text = PooledItems[i];

                        if (!text.gameObject.activeInHierarchy)
                        {
                            text.gameObject.SetActive(true);
                            text.transform.rotation = Quaternion.identity;
                            text.transform.parent = DamagePosition;
                            text.transform.localPosition = Vector3.zero;
                            text.SetDamage(damageInfo.damage, damageInfo.isCritical, damageInfo.isBuff);
                            return;
                        }
                    }

                    if (WillGrow)
                    {
                        TextControl text = (TextControl)Instantiate(textCon, DamagePosition.position, Quaternion.identity);
                        text.transform.parent = DamagePosition;
                        text.transform.localPosition = Vector3.zero;
                        PooledItems.Add(text);
                        text.SetDamage(damageInfo.damage, damageInfo.isCritical, damageInfo.isBuff);
                        return;
                    }
                }
            }

        }
        
    }



    void OnEnable()
    {
        // Paired with OnDisable, so a disabled pool stops consuming the queue and pending entries
        // stay queued.
        EnemyControl.enemyHitEvent += FireText;
    }

    void OnDisable()
    {
        EnemyControl.enemyHitEvent -= FireText;
    }
}
