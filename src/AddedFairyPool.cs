/*
 * Shows added-fairy effects using a pool of AddedFairyEffect instances. Each
 * GameData.addedFairyEvent adds UpgradeData.AddedFairyAmount to a pending count, and a coroutine
 * releases one effect every half second until the count reaches zero. Each released effect is
 * either an inactive one from the pool or, when every pooled effect is active and WillGrow is set,
 * a new one. The effect is placed at StartPos, tweened to EndPos with iTween, and a sound plays.
 * The static current field points at the last instance to run Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AddedFairyPool : MonoBehaviour {
    public static AddedFairyPool current;

    public AddedFairyEffect fairyEffect;
    public List<AddedFairyEffect> PooledItems;

    public Transform StartPos;
    public Transform EndPos;

    public int pooledCount = 20;
    public bool WillGrow = true;

    /// <summary>
    /// Number of effects still to release. AddedFariyEvent adds to it and FairyGo takes one off per
    /// release, so an event arriving mid-run extends the sequence already under way.
    /// </summary>
    private int addedFairyCount;

    void Awake()
    {
        current = this;
    }

    void Start()
    {
        // Subscribed in Start and removed in OnDestroy, so the static event stops calling this
        // handler once the pool is destroyed.
        GameData.addedFairyEvent += AddedFariyEvent;

        PooledItems = new List<AddedFairyEffect>();
        for (int i = 0; i < pooledCount; i++ )
        {
            AddedFairyEffect coin = (AddedFairyEffect)Instantiate(fairyEffect);
            coin.gameObject.SetActive(false);
            PooledItems.Add(coin);
        }
    }

    void OnDestroy()
    {
        GameData.addedFairyEvent -= AddedFariyEvent;
    }

    void AddedFariyEvent()
    {
        addedFairyCount += UpgradeData.AddedFairyAmount;

        // Restarting by name stops any running FairyGo first, so only one loop drains the count at
        // a time; the pending count is kept. For example, 3 pending plus an amount of 2 gives 5
        // releases, the first half a second after the restart.
        StopCoroutine("FairyGo");
        StartCoroutine("FairyGo");
    }

    IEnumerator FairyGo() {
       while(addedFairyCount > 0)
        {
            yield return new WaitForSeconds(0.5f);
            GetPooledItem();
            addedFairyCount--;
        }
    }

    void GetPooledItem()  {
        for (int i = 0; i < PooledItems.Count; i++) {
            AddedFairyEffect coin = PooledItems[i];

            // An inactive object counts as free; an effect is reused only after it has been
            // deactivated.
            if (!coin.gameObject.activeInHierarchy) {
                coin.gameObject.SetActive(true);
                coin.transform.position = StartPos.position;
                coin.transform.rotation = Quaternion.identity;

                moveCoin(coin);
                return ;
            }
        }

        if (WillGrow)
        {
            AddedFairyEffect coin = (AddedFairyEffect)Instantiate(fairyEffect, StartPos.position, Quaternion.identity);
            PooledItems.Add(coin);
            Debug.Log("Grow Item Throw");

            moveCoin(coin);


        }
  }

    void moveCoin(AddedFairyEffect item)
    {
        // Stops any tween still running on a reused object so the new move starts from StartPos.
        iTween.Stop(item.gameObject);
        iTween.MoveTo(item.gameObject, iTween.Hash(
          "position", EndPos.position,
          "time", 1f,
          "islocal", false,
          "easetype", iTween.EaseType.easeOutQuad));

        SoundControl.FariyBless();
        item.Deactive(1.2f);
    }
}
