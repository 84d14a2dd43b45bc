/*
 * Serializable pairing of an ItemData.ItemSort kind with a required amount.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeNeedItem {

	public ItemData.ItemSort itemType;
	public int amount;
}
