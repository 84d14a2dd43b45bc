/*
 * Animates coin pickups from StartPos to EndPos using a pool of CoinEffect objects created
 * inactive in Start. The static getCoin forwards to current. It reuses the first inactive coin, or
 * instantiates a new one when all are active and WillGrow is set; with WillGrow off, an exhausted
 * pool shows nothing. Each moved coin plays a sound, and one second later GetCoinEffect is
 * switched on if it is not already active.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class CoinPool : MonoBehaviour {
    public static CoinPool current;
    public CoinEffect CoinImage;
    public List<CoinEffect> PooledItems;
    /// <summary>
    /// Starting size: 200 coins are instantiated up front, and the list only grows after that.
    /// </summary>
    public int pooledCount = 200;
    public Transform StartPos;
    public Transform EndPos;

    public bool WillGrow = true;

    public GameObject GetCoinEffect;

    void Awake()
    {
        current = this;
    }

    void Start()
    {
        PooledItems = new List<CoinEffect>();
        for (int i = 0; i < pooledCount; i++)
        {
            CoinEffect coin = (CoinEffect)Instantiate(CoinImage);
            coin.gameObject.SetActive(false);
            PooledItems.Add(coin);
        }
    }

    public static void getCoin() {
        current.GetPooledItem();
    }

    void GetPooledItem()
    {
        for (int i = 0; i < PooledItems.Count; i++)
        {
            CoinEffect coin = PooledItems[i];

            // Active coins are still in flight, so only inactive ones are reused.
            if (!coin.gameObject.activeInHierarchy)
            {
                coin.gameObject.SetActive(true);
                coin.transform.position = StartPos.position;
                coin.transform.rotation = Quaternion.identity;

                moveCoin(coin);
                return ;
            }
        }


        if (WillGrow)
        {
            CoinEffect coin = (CoinEffect)Instantiate(CoinImage,StartPos.position , Quaternion.identity);
            PooledItems.Add(coin);
            Debug.Log("Grow Item Throw");

            moveCoin(coin);

            
        }
    }

    void Update()
    {

    }

    void moveCoin(CoinEffect coin) {
        // Stops a tween left on a reused coin so the new move is not mixed with an old one.
        iTween.Stop(coin.gameObject);
        iTween.MoveTo(coin.gameObject, iTween.Hash(
          "position", EndPos.position,
          "time", 1f,
          "islocal", true,
          "easetype", iTween.EaseType.easeOutQuad));

        SoundControl.GetFairyCoin();
        coin.deActive(1.2f);

        // Invoke calls CoinEffectOn on this pool one second later. Several coins in quick
        // succession queue several calls, but once GetCoinEffect is active the later calls do
        // nothing.
        Invoke("CoinEffectOn", 1);
    }

    void CoinEffectOn() {
        if (!GetCoinEffect.activeInHierarchy) {
            GetCoinEffect.SetActive(true);
        }
    }
}
