/*
 * Builds the EnemyPack for a stage level: hit points, a shuffled queue of dropped items, sprites,
 * attack and a boss flag, with every tenth level treated as a boss. Each call first reloads tuning
 * values from UpgradeData into the private fields, then raises itemTierSelected before drawing
 * drops from ItemData chances. It also reads and advances GameData.TimeStoneShow, which carries
 * the next time-stone level from one call to the next. Instance finds the scene component or
 * creates one on a new GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EnemyData : MonoBehaviour
{


	private static EnemyData _instance;
	private SimpleJSON.JSONNode enemyData;

	private long minHp;
	private float bossHp;
	private int minItem;

	private float increaseItemPerLv;

	private float bossItem;

	public EnemySprites[] EnemySpriteContainer;
	public BossSprites bossSprites;
	public BossSprites2 bossSprites2;

	public static readonly string minHp_key = "minHp";
	public static readonly string lvHp_key = "lvHp";
	public static readonly string bossHp_key = "bossHp";
	public static readonly string minItem_key = "minItem";
	public static readonly string lvItem_key = "lvItem";
	public static readonly string bossItem_key = "bossItem";

	public delegate void ItemTier(int itemTier);
	public static event ItemTier itemTierSelected;                                              

	/// <summary>
	/// Returns the EnemyData in the scene, or adds one to a new GameObject named GameController
	/// when none exists; the result is cached in _instance.
	/// </summary>
	public static EnemyData Instance{
		get{ 
			if (!_instance) {
				_instance = FindObjectOfType (typeof(EnemyData)) as EnemyData;
			
				if (!_instance) {
					var obj = new GameObject ("GameController");
					_instance = obj.AddComponent (typeof(EnemyData)) as EnemyData;
				}
			}

			return _instance;
		}
	}

	/// <summary>
	/// Copies the current UpgradeData values into fields; getCurrentEnemyPack calls it first so
	/// upgrades made since the last pack apply.
	/// </summary>
	void getEnemyData(){

		minHp = UpgradeData.EnemyBasicHp;
		bossHp = UpgradeData.EnemyBossHp;
		minItem = UpgradeData.EnemyMinItemCount;

		bossItem = UpgradeData.BossItemRate;

	}

	public EnemyPack getCurrentEnemyPack(int lv){

		bool boss = false;

		if(lv % 10 == 0)
		{
			boss = true;
		}
		getEnemyData ();
		EnemyPack pack = new EnemyPack ();

		float hpIncreaseRate = (lv * UpgradeData.EnemyHpIncreaseRate);
		// HP grows with the cube of the level: with minHp 100 and EnemyHpIncreaseRate 0.5, level
		// 10 gives 100 + 10*10*5 = 600.
		long hp = (long)(minHp + lv * lv * hpIncreaseRate);

		pack.Hp = hp;

		if (boss) {
			pack.Hp = (long)(hp * bossHp);


			// Levels divisible by 100 double the boss multiplier on top of the usual boss scaling.
			if(lv % 100 == 0)
				pack.Hp = (long)(hp * bossHp * 2);

		}

		// Example: minItem 5, EnemyIncreaseItemCountRate 0.5, level 10 gives (int)10 * 4 = 40,
		// drawn below between 32 and 48.
		int count = (int)(minItem + (UpgradeData.EnemyIncreaseItemCountRate * lv)) * 4;
		int maxCount = 400;

		if (boss) {
			maxCount = 480;
			count = (int)(count * bossItem);
		}

		int minCount = (int)(count - count* 0.2f);
		int maxCountRansom = (int)(count + count* 0.2f);

		// The +1 makes the upper bound inclusive because integer Random.Range excludes its max;
		// the 400 or 480 cap is applied after drawing.
		int itemCount = Random.Range (minCount, maxCountRansom + 1);

		if (itemCount > maxCount) {
			itemCount = maxCount;
		}


		int tier = 2;
		ItemData itemData = ItemData.Instance;

		Hashtable table = new Hashtable ();

		tier = ItemData.ItemTier;

		if (itemTierSelected != null) {
			itemTierSelected (tier);
		}
		
		// The table maps the keys "0" to "tier-1" to each tier's chance; ChanceCalculate picks a
		// key, which is parsed back into an ItemSort.
		for (int i = 0; i < tier; i++) {
			table.Add (i.ToString (), itemData.getItemChance (i));
		}

		string idText;
		int id;

		Queue<ItemData.ItemSort> items = new Queue<ItemData.ItemSort> ();

		for (int i = 0; i < itemCount; i++) {
			idText = ChanceCalculate.Chance (table);
			id = int.Parse (idText);
			ItemData.ItemSort itemSort = (ItemData.ItemSort)id;
			items.Enqueue (itemSort);
		}

		int timeStoneLv = GameData.TimeStoneShow;
		// Zero means no time-stone level is scheduled yet, so one is picked between 8 and 13.
		if (timeStoneLv == 0) {
			int ranTimeStoneLv = Random.Range (8, 14);
			GameData.TimeStoneShow = ranTimeStoneLv;
			timeStoneLv = ranTimeStoneLv;
		}
		// A time stone drops only when the level equals the stored one exactly, and the next one
		// is then scheduled 8 to 13 levels later.
		if (lv == timeStoneLv) {

			int ranTimeStoneLv = Random.Range (8, 14);
			GameData.TimeStoneShow = timeStoneLv + ranTimeStoneLv;
			items.Enqueue(ItemData.ItemSort.TimeStone);
		}

		if (lv % 100 == 0) {
			// Level 200 adds 2 to 5 extra time stones, since Random.Range excludes the upper bound
			// of 6.
			int itemCount2 = lv / 100;
			int itemCount3 = itemCount2 + 4;
			int ramItem = Random.Range(itemCount2,itemCount3);
			for(int i = 0; i<ramItem; i++){
				items.Enqueue(ItemData.ItemSort.TimeStone);
			}
		}

		pack.items = items;

		if (boss) {

				if(lv < 1001){

				// Level 10 maps to index 0 (level 0 too), and the order wraps once past the array length.
				int bossOrder = Mathf.Max(lv / 10 - 1, 0);
				int bossSpriteCount = bossSprites.BossImages.Length;

				if(bossOrder >= bossSpriteCount){
					bossOrder %= bossSpriteCount;
				}


				Sprite sprite = bossSprites.BossImages[bossOrder];

				pack.HitSprite = sprite;
				pack.NomalSprite = sprite;


				}else{

				int bossSpriteCount = bossSprites2.BossSprites.Length;

				int randomIndex = UnityEngine.Random.Range(0,bossSpriteCount);

				Sprite sprite2 = bossSprites2.BossSprites[randomIndex];

				pack.HitSprite = sprite2;
				pack.NomalSprite = sprite2;


				if(lv < 2000){
					if(lv % 100 == 0){

						// Levels 1100 to 1900 override the random sprite with a knight: 1100 uses
						// index 0 and 1900 uses index 8.
						int bossOrder = (lv - 1000) / 100 - 1;

						Sprite sprite = bossSprites2.BossKnights[bossOrder];

						pack.HitSprite = sprite;
						pack.NomalSprite = sprite;

					}				
				}

				}

		} else {

			int order = lv / 100;
			int spriteCount = EnemySpriteContainer.Length;

			if(order >= spriteCount){
				order %= spriteCount;
			}

			EnemySprites sprites = EnemySpriteContainer [order];
			// Picks the same index, 0 to 9, from both arrays, so each EnemySprites needs at least
			// ten hit and normal sprites.
			int ran = Random.Range (0, 10);
			pack.HitSprite = sprites.hitSprites [ran];
			pack.NomalSprite = sprites.nomalSprites [ran];
		}


		long attack = UpgradeData.EnemyAttackPoint (lv);

		DevLog.Log = "attack : " + attack;
		pack.Attack = attack;

		pack.isBoss = boss;

		return pack;
	}

	void Start () {
		
	}

	void Update () {
		
	}
}
