/*
 * Lists the saved accessories through a pool of cells created in Start. SetCell hides every pooled
 * cell, then hands out one inactive cell per accessory in list order and fills it. If there are
 * more accessories than cells, the pool first grows by the shortfall plus two and is then filled.
 * Active state marks a cell as in use, so each fill depends on the full hide before it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AccessoryListViewControl : MonoBehaviour {

	int pooledCount = 90;
	public AccessoryListViewCell Cell;

	[HideInInspector]
	public static int currentAccessoryCount;
	public static AccessoryListViewControl current;

	List<ACData> data;

	bool WillGrow = true;

	public List<AccessoryListViewCell> PooledItems;

	public Transform ScrollViewPanel;

	void Awake(){
		current = this;
	}

	void Start(){
		PooledItems = new List<AccessoryListViewCell>();
		for(int i = 0; i < pooledCount; ++i){
			AccessoryListViewCell instance = (AccessoryListViewCell)Instantiate(Cell);
			instance.transform.SetParent(ScrollViewPanel);
			instance.transform.localScale = Vector3.one;
			instance.gameObject.SetActive(false);
			PooledItems.Add(instance);
		}

		SetCell();
	}

	public void SetCell(){
		Renew();
	}

	void set_cell(){
		data = AccessorySaveData.currentAccessories;
		currentAccessoryCount = data.Count;
		Debug.Log("currentAccessoryCount : " + data.Count);
		Debug.Log("PooledItems.Count : " + PooledItems.Count);
		// Example: 95 accessories with 90 cells adds 7 cells, then fills 95 of the 97.
		if(currentAccessoryCount > PooledItems.Count){
			AddPooledItems(currentAccessoryCount - PooledItems.Count + 2, null);
		}else{
			for(int i = 0; i < data.Count; i++){
				AccessoryListViewCell cell = getCell();
				cell.SetAccessoryData(data[i]);
			}
		}
	}

	void AddPooledItems(int count, Action callBack){
		Debug.Log("AddPooledItems : " + count);
		for(int i = 0; i < count; ++i){
			AccessoryListViewCell instance = (AccessoryListViewCell)Instantiate(Cell);
			instance.transform.SetParent(ScrollViewPanel);
			instance.transform.localScale = Vector3.one;
			instance.gameObject.SetActive(false);
			PooledItems.Add(instance);
			
			if(i == count-1){
				for(int j = 0; j < data.Count; j++){
					AccessoryListViewCell cell = getCell();
					cell.SetAccessoryData(data[j]);
				}
			}
		}
	}
	

	void Renew(){
		Debug.Log("Renew");
		// With an empty pool the loop never runs and set_cell is not reached.
		for(int i = 0; i<PooledItems.Count; ++i){
			PooledItems[i].gameObject.SetActive(false);
			if(i == PooledItems.Count - 1){
				set_cell();
				return;
			}
		}
	}
	
	AccessoryListViewCell getCell(){
		for(int i = 0; i < PooledItems.Count; ++i){
			AccessoryListViewCell cell = PooledItems[i];
			if(!cell.gameObject.activeInHierarchy){
				cell.gameObject.SetActive(true);
				return cell;
			}
		}
		
		// will grow list
		if(WillGrow){
			// A newly grown cell stays active because it is handed out as in use.
			AccessoryListViewCell instance  = (AccessoryListViewCell)Instantiate(Cell);
			instance.transform.SetParent(ScrollViewPanel);
			instance.transform.localScale = Vector3.one;
			PooledItems.Add(instance);
			return instance;
		}
		return null;
	}
}
