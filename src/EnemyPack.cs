using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One enemy as EnemyData.getCurrentEnemyPack builds it for EnemyControl.
/// </summary>
public class EnemyPack
{
	public long Hp;
	public long Attack;
	public bool isBoss;
	public Sprite NomalSprite, HitSprite;
	public Queue<ItemData.ItemSort> items;
}
