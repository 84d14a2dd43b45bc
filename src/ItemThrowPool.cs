/*
 * Keeps a pool of ItemThrow objects, 380 by default, created inactive in Start. GetPooledItem
 * activates the first inactive one at the given position and returns it. When all are in use it
 * creates and returns a new one if WillGrow is set, and otherwise returns null, so callers must
 * handle null. ItemReset deactivates every active item and sets its tag to Item.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemThrowPool : MonoBehaviour {
    public static ItemThrowPool current;
    public ItemThrow itemThrow;
    public List<ItemThrow> PooledItems;
    public int pooledCount = 380;

    public bool WillGrow = true;

	// Use this for initialization
    void Awake()
    {
        current = this;
    }

    void Start () {

        PooledItems = new List<ItemThrow>();
        for (int i = 0; i < pooledCount; i++)
        {
            ItemThrow coin = (ItemThrow)Instantiate(itemThrow);
            coin.gameObject.SetActive(false);
            PooledItems.Add(coin);
        }
	}
	
	/// <summary>
	/// The returned object is already active, placed and unrotated; any further setup is up to the
	/// caller.
	/// </summary>
	public ItemThrow GetPooledItem(Vector3 position)
    {
        for (int i = 0; i < PooledItems.Count; i++)
        {
            ItemThrow coin = PooledItems[i];

            if (!coin.gameObject.activeInHierarchy)
            {
                coin.gameObject.SetActive(true);
                coin.transform.position = position;
                coin.transform.rotation = Quaternion.identity;

                return coin;
            }
        }

        // Growing adds the new object to the list, so ItemReset also covers it later.
        if (WillGrow)
        {
            ItemThrow coin = (ItemThrow)Instantiate(itemThrow, position, Quaternion.identity);
            PooledItems.Add(coin);
            Debug.Log("Grow Item Throw");

            return coin;
        }
        return null;
    }

    public static void ItemReset()
    {
        for (int i = 0; i < current.PooledItems.Count; i++)
        {
            ItemThrow itemThrow = current.PooledItems[i];

            if (itemThrow.gameObject.activeInHierarchy)
            {
                itemThrow.gameObject.SetActive(false);
                // The tag is reset only here; GetPooledItem leaves whatever tag a reused object
                // already carries.
                itemThrow.gameObject.tag = "Item";
            }
        }
    }

	void Update () {

	}
}
