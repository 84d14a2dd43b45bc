/*
 * Pools PowerUpControl objects. Start creates pooledCount inactive copies. GetPooledItem activates
 * the first inactive copy under the given parent, places it at the parent's local origin and gives
 * it the requested sort.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUpPool : MonoBehaviour
{

    /// <summary>
    /// Set in Awake so callers can reach the pool through PowerUpPool.current.
    /// </summary>
    public static PowerUpPool current;


	public PowerUpControl PowerUp;
	public List<PowerUpControl> PooledItems;

	public int pooledCount = 10;
	public bool WillGrow = true;

    void Awake()
    {
        current = this;
    }
	void Start ()
    {
	        PooledItems = new List<PowerUpControl>();
        for (int i = 0; i < pooledCount; i++)
        {
			PowerUpControl obj = (PowerUpControl)Instantiate(PowerUp);
            obj.gameObject.SetActive(false);
            PooledItems.Add(obj);
        }
	}

	

    public void GetPooledItem(PowerUpControl.UpSort sort, Transform parent)
    {
        for (int i = 0; i < PooledItems.Count; i++)
        {
			PowerUpControl obj = PooledItems[i];
            if (!obj.gameObject.activeInHierarchy)
            {
                obj.gameObject.SetActive(true);
                obj.transform.parent = parent;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.rotation = Quaternion.identity;
                obj.SetPowerSort(sort);
                return;
            }
        }
        // When every copy is active, a new one is added only if WillGrow is set; otherwise the
        // request is dropped. A grown copy keeps its instantiated rotation.
        if (WillGrow)
        {
			PowerUpControl obj = (PowerUpControl)Instantiate(PowerUp, new Vector3(0f,0f,0f), Quaternion.identity);
            obj.transform.parent = parent;
            obj.transform.localPosition = Vector3.zero;
            PooledItems.Add(obj);
            obj.SetPowerSort(sort);
            return;
        }
    }

}
