/*
 * Accumulates fairy gold over time and pays it out on demand. GameData and FairyAttackControl
 * events refresh the fairy count, level and stored amount. When the total fairy count turns
 * positive, the reward object is shown and StartFariyAction starts a bob tween and the addCoin
 * loop, which adds to GameData.FairyRewardAmount each second. GetRewardAmount empties the stored
 * amount, then two coroutines run side by side: one spawns up to 25 pooled coins, and the other
 * hands the gold to ItemData in chunks. A three-second flag, announced through getFairyGoldEvent,
 * blocks repeat claims.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class FariyRewardControl : MonoBehaviour {

	public delegate void NowGetFairyGold (bool get);
	public static event NowGetFairyGold getFairyGoldEvent;

	public GameObject FariyRewardObject;
	public GameObject FairyImage;
	public Text FairyCountText1;
	public Text FairyCountText2;
	public Text RewardGoldAmount;

	private int FairyLv;
	private long FariyGoldAmount;
	private int FariyCount;
	private int AddedFairyCount;

	public Transform EndPos;

	public GameObject FairyAttackUpgradeCell;

	void Awake () {
	
	}

	// Use this for initialization
	void Start () {
		GameData.fairyCountChanged += FairyCountChanged;
		GameData.fairyRewardAmountGoldChanged += FairyAmountChanged;
		GameData.fairyRewardLvChanged += FairyLvChanged;
		GameData.addedFairyEvent += FairyCountChanged;
		FairyAttackControl.fairyAttackEvent += FairyCountChanged;
		FairyCountChanged ();
		if (FariyCount + AddedFairyCount > 0) {
			FariyRewardObject.SetActive (true);
			StartFariyAction ();
		} else {
			FariyRewardObject.SetActive (false);
		}
	}

	void OnDestroy () {
		GameData.fairyCountChanged -= FairyCountChanged;
		GameData.fairyRewardAmountGoldChanged -= FairyAmountChanged;
		GameData.fairyRewardLvChanged -= FairyLvChanged;
		GameData.addedFairyEvent -= FairyCountChanged;
		FairyAttackControl.fairyAttackEvent -= FairyCountChanged;
	}

	void StartFariyAction () {
		iTween.MoveTo (FairyImage, iTween.Hash ("y", 20f, "time", 2f, "easetype", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.pingPong, "islocal", true));
		FairyLvChanged ();
		FairyAmountChanged ();
		// Stopping by name before starting keeps a single addCoin loop when StartFariyAction runs
		// again.
		StopCoroutine ("addCoin");
		StartCoroutine ("addCoin");
	}

	void FairyLvChanged () {
		FairyLv = GameData.FairyRewardLv;
	}

	void FairyAmountChanged () {
		FariyGoldAmount = GameData.FairyRewardAmount;
		FairyLvChanged ();
		RewardGoldAmount.text = string.Format ("{0:#,##0}", FariyGoldAmount);
	}

	void FairyCountChanged () {
		FariyCount = GameData.FairyCount;
		AddedFairyCount = GameData.AddedFairyCount;
		int count = FariyCount + AddedFairyCount;

		if (count > 0) {
			// The action is started only on the transition from hidden to shown, so repeated count
			// events do not stack tweens.
			if (FariyRewardObject.activeInHierarchy == false) {
				FariyRewardObject.SetActive (true);
				StartFariyAction ();
			}
			if (FairyAttackUpgradeCell.activeInHierarchy == false) {
				FairyAttackUpgradeCell.SetActive (true);
			}
		} else {
			FariyRewardObject.SetActive (false);
			FairyAttackUpgradeCell.SetActive (false);
		}

		string txt = FairyAttackData.LeftFairycount.ToString () + " x";
		FairyCountText1.text = txt;
		FairyCountText2.text = txt;

		FairyLvChanged ();
	}

	IEnumerator addCoin () {
		while (true) {
			yield return new WaitForSeconds (1.0f);
			int fairyCount = FairyAttackData.LeftFairycount;
			// With the fairygold accessory effect equal to 1, every fairy earns gold, not only
			// LeftFairycount.
			if (AccessoryManager.current.AccessoryEffect (AccessoryData.Ability.fairygold) == 1){
				fairyCount = GameData.FairyCount + GameData.AddedFairyCount;
			}
			// For example, 3 fairies with a base amount of 10 at level 2 add 60 gold per second.
			long addedAmount = (fairyCount * UpgradeData.FairyRewardGoldBaseAmount * GameData.FairyRewardLv);
			GameData.FairyRewardAmount += addedAmount;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	private int coinObjectAmount;
	private long fairyamount;
	private float effectTime;
	private long addedGold;
	public void GetRewardAmount () {
		// While earnFairyReward is true, further clicks are ignored until ChangeEarningStatus
		// clears it 3 seconds later.
		if (earnFairyReward == false){
			if (getFairyGoldEvent != null){
				getFairyGoldEvent (true);
			}
			earnFairyReward = true;
			Invoke ("ChangeEarningStatus", 3f);
			fairyamount = GameData.FairyRewardAmount;
			if (fairyamount > 0){
				GameData.FairyRewardAmount = 0;
				// One coin is spawned per 5 gold, limited to 1–25, and each coin takes 0.05 s. For
				// 42 gold this gives 8 coins and an effectTime of 0.4 s.
				coinObjectAmount = (int)(fairyamount / 5);
				if (coinObjectAmount < 1){
					coinObjectAmount = 1;
				}
				if (coinObjectAmount > 25){
					coinObjectAmount = 25;
				}
				effectTime = 0.05f * (coinObjectAmount);
				// This works out to about fairyamount divided by coinObjectAmount. For 42 gold, 42
				// / 0.4 * 0.05 = 5.25, truncated to 5 per step.
				addedGold = (long)((fairyamount / effectTime) * 0.05f);

				StartCoroutine (coinEffect ());
				StartCoroutine (AddGold ());
			}
		}
	}

	bool earnFairyReward = false;
	void ChangeEarningStatus () {
		earnFairyReward = false;
		if (getFairyGoldEvent != null){
			getFairyGoldEvent (false);
		}
	}

	IEnumerator AddGold () {
		yield return new WaitForSeconds (1.0f);
		// Payment starts after a 1 s delay, then pays one chunk every 0.05 s while more than a
		// chunk remains, and pays the remainder at the end. With 42 and chunks of 5, eight
		// payments leave 2, which is paid last.
		while (fairyamount > addedGold) {
			yield return new WaitForSeconds (0.05f);
			ItemData.AddGold (addedGold);
			fairyamount -= addedGold;
		}
		if (fairyamount <= addedGold) {
			ItemData.AddGold (fairyamount);
			fairyamount = 0;

			Debug.Log ("AddGoldEnd");
		}
	}

	IEnumerator coinEffect () {
		while (coinObjectAmount > 0) {
			yield return new WaitForSeconds (0.05f);
			CoinPool.getCoin ();
			coinObjectAmount--;
		}
	}
}
