/*
 * Drives the helper character that carries dropped items to the bag. findEnemy starts a repeating
 * getClosestItem poll. When the character is idle and the bag is not full, each poll picks the
 * nearest Item-tagged object and either walks to it (nowMove) or, if the item cannot be touched,
 * runs to it (nowRun). Update ends a trip on arrival, on a frame timeout or when the target's
 * trigger is hit; it then hands the item over and, after a run, takes the next queued item. When
 * no items are left, AllItemGet chooses between ending the tournament, reviving the hero, the
 * tutorial ending, catching a fairy and moving to the next stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlaveControl : MoveControl {
	private Animator anim;
	private bool nowMove = false;
	private bool nowRun = false;

	private Vector3 bagPos;
	public Transform bag;

	public BackgroundScrollControl backgroundScrollControl;
	public StageControl	stageControl;
	public Transform SlaveSide;

	private EnemyControl enemyControl;

	private ItemThrow touchedItem;

	public HeroControl heroControl;

	public FariyEffectControl FairyEffect;

	[HideInInspector]
	public Queue<ItemThrow> touchedItemQueue = new Queue<ItemThrow>();

	public static SlaveControl current;

	int tick;
	bool ItemColliderEnter;

	bool GetFairy;
	
	public override void Awake() {
		base.Awake();

		// 어니메이터 초기화
		anim = this.gameObject.GetComponent<Animator>();
		current = this;
	}

	protected override void Start() {
		base.Start();

		ThisTransform = this.transform;
		bagPos = bag.position;
		// Items are sent to a point one unit lower on z than the bag.
		bagPos.z-- ;

		speed = 0;

		MoveToSlaveSide();
	}



	private void MoveToSlaveSide() {
		targetObject = SlaveSide;
		Run(true);
		nowRun = true;
	}

	public void findEnemy() {
		if(enemyControl == null) {
			GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
			enemyControl = enemy.GetComponent<EnemyControl>();

		}

		if(enemyControl.gameObject.activeInHierarchy) {
			// In balance mode the poll runs every 0.1 seconds instead of at the computed period.
			float period = 1f * (1/GameData.AddedSlaveSpeed);
			if(GameControl.balanceMode) {
				Debug.LogWarning("Balance Test");
				InvokeRepeating("getClosestItem", 0, 0.1f);
			} else {
				InvokeRepeating("getClosestItem", 0, period);
			}
		}
	}

	protected override void Update() {
		base.Update();

		anim.SetFloat("Move", speed);

		if(nowMove == true && BagControl.BagIsFull == false) {
			if(targetObject != null) {

			// tick counts frames since Move or Run reset it; a walk gives up after 1000 frames and
			// a run after 80. Positions are compared after rounding to tenths, so 1.24 and 1.16
			// both round to 12 and count as arrived.
			tick++;
			if((Mathf.RoundToInt(ThisTransform.position.x*10) == Mathf.RoundToInt(targetObject.position.x*10)
				 && Mathf.RoundToInt(ThisTransform.position.y*10) == Mathf.RoundToInt(targetObject.position.y*10))
				 || tick > 1000 || ItemColliderEnter) {
			
				ItemColliderEnter = false;
				nowMove = false;
				Move(false);

				ItemGet(false);
				}
			}
		}
		
		if(nowRun == true) {
			if(targetObject != null) {
			
				tick++;
				if((Mathf.RoundToInt(ThisTransform.position.x*10) == Mathf.RoundToInt(targetObject.position.x*10)
					 && Mathf.RoundToInt(ThisTransform.position.y*10) == Mathf.RoundToInt(targetObject.position.y*10))
					 || tick > 80 || ItemColliderEnter) {

					ItemColliderEnter = false;
					nowRun = false;
					Run(false);

					// The end of a run also starts the next queued item. If a fairy was the
					// target, the catch plays and GetFairyEnd is scheduled one second later.
					ItemGet(true);
					RunToItem();

					if(GetFairy) {
						FariyEffectControl.Catch();
						Invoke("GetFairyEnd", 1f);
					}
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
			if(coll != null) {
				// Only the current target's collider ends a trip, so passing over other items does
				// not stop the character.
				if(coll.transform == targetObject) {
					ItemColliderEnter = true;
				}
			}
		}

	private void ItemGet(bool run) {
		if(touchedItem != null) {
			// An item that was collected or deactivated on the way is skipped.
			if(touchedItem.gameObject.activeInHierarchy == true) {
				SoundControl.ItemGet();
				touchedItem.ItemGet(bagPos, run);
			}
		}
	}

	void Move(bool move) {
		tick = 0;
		speed = 0.3f;
		moveCharacter = move;
		if(move) {
			// Walking speed is 0.3 times AddedSlaveSpeed, for example 0.6 at a multiplier of 2;
			// balance mode replaces it with 25.
			speed *= GameData.AddedSlaveSpeed;
			if(GameControl.balanceMode) {
				Debug.LogWarning("Balance Test");
				speed = 25;
			}
		} else {
			speed = 0;
		}
	}
	
	public void ActSlave(string animName) {
		anim.SetTrigger(animName);
	}

	// Item Get
	void getClosestItem() {
		// A poll does nothing while the bag is full or a trip is under way, so the repeating poll
		// never interrupts a trip.
		if(BagControl.BagIsFull == false && nowRun == false && nowMove == false) {
			GameObject[] gos;
			gos = GameObject.FindGameObjectsWithTag("Item");
			
			if(gos != null) {
				if(gos.Length == 0) {
					
					// An empty scene only counts as cleared once the enemy is inactive or the hero
					// has died.
					if(enemyControl.gameObject.activeInHierarchy == false) {
						AllItemGet();
					} else if(heroControl.Die == true) {
						AllItemGet();
					}
					
				} else {
					float minDist = Mathf.Infinity;
					Transform item = null;
					
					foreach (GameObject go in gos) {
						Vector3 diff = go.transform.position - ThisTransform.position;
						float curDist = diff.sqrMagnitude;
						// Only items within a squared distance of 15, about 3.9 units, are
						// considered. If none is that close, the target becomes null and no trip
						// starts.
						if (curDist < minDist && curDist < 15) {
							minDist = curDist;
							item = go.transform;
						}
					}
					targetObject = item;

					if(targetObject != null) {
						touchedItem = targetObject.gameObject.GetComponent<ItemThrow>();
											
						nowMove = true;
						Move(true);
						
						// An item that cannot be touched is reached by running instead of walking.
						if(touchedItem.canTouch == false) {
							nowMove = false;
							Move(false);
							nowRun = true;
							Run (true);
							Debug.Log ("touchedItem");
						}
					}
						
				}
			} else {
				MoveToSlaveSide();
			}
		}
	}
	
	public void RunToItem() {
		nowMove = false;
		// Does nothing while a run is active or the queue is empty.
		if(nowRun == false && touchedItemQueue.Count > 0) {
				nowRun = true;
				touchedItem = touchedItemQueue.Dequeue();
				targetObject = touchedItem.transform;
				
				Run(true);
		}
	}

	void Run(bool run) {
		tick = 0;
		moveCharacter = run;
		if(run) {
			speed = 1.5f;
			speed *= GameData.AddedSlaveSpeed;

			if(GameControl.balanceMode) {
				Debug.LogWarning("Balance");
				speed = 15;
			}
		} else {
			speed = 0;
		}
	}

	void AllItemGet() {
		if(heroControl.Die == true) {
			if(TournamentData.NowTournament) {
				CancelInvoke("getClosestItem");
				TournamentControl.TournamentEnd();
			} else {
				// 히어로 죽은 후;
				CancelInvoke("getClosestItem");
				Invoke("HeroRevive", 1f);
			}
		} else {
			int currentStage = (int)GameData.CurrentStage;
			if(currentStage == Stage2.TUTORIAL 
				&& !TutorialChat.EndingShowed
				&& !stageControl.NowEnding) {
				stageControl.EndingFire();
			} else if (stageControl.NowEnding){
				// ignore
			} else if(currentStage % 10 == 0 && currentStage % 100 !=0) {
				if(heroControl.Die == false && GetFairy == false) {
				GetFairy = true;
				Debug.Log("GetFairy");
					if(currentStage == 10) {
						TutorialChat.FairyReward1 (movetoFairy);
					} else {
						movetoFairy();
					}
				}
			} else {
				AllitemAction();
			}
		}
	}

	void GetFairyEnd() {
		Debug.Log("GetFairyEnd");
		GameData.FairyCount++;
		GameData.enemyDied = true;
		Invoke("AllitemAction", .5f);
	}

	void movetoFairy() {
		targetObject = FairyEffect.transform;
		Run(true);
		nowRun = true;
	}

	public void AllitemAction() {
		GetFairy = false;
		// SlaveSide becomes the target, so the null check below depends on SlaveSide being
		// assigned. In a tournament, nothing further happens here.
		targetObject = SlaveSide;
		if(heroControl.Die == true) {
			// 히어로 죽은 후;
			CancelInvoke("getClosestItem");
			Invoke("HeroRevive", 1f);

		} else if(targetObject != null && TournamentData.NowTournament == false) {
			// Polling stops until MoveToHero calls findEnemy again two seconds later.
			stageControl.GoNextStage();
			CancelInvoke("getClosestItem");
			Invoke("MoveToHero", 2f);
			
		} else {
			Debug.Log("taget null");
			
		}
	}

	public void goToNextTournamentStage() {
		stageControl.GoNextStage();
		Invoke("MoveToSlaveSide", 1f);
		Invoke("MoveToSlaveSide", 3f);
		Invoke("MoveToSlaveSide", 5f);
	}

	
	void HeroRevive() {
		heroControl.Revive();
		Invoke("MoveToHero", 1.1f);
	}
	
	void MoveToHero() {
		MoveToSlaveSide();
		findEnemy();
	}

	void OnEnable()
	{
		// Paired with the unsubscribe in OnDisable, so a disabled character gets no bag-full
		// events and re-enabling does not subscribe twice.
		BagControl.bagIsFullEvent += ItemFullEventGo;
	}

	void OnDisable()
	{
		BagControl.bagIsFullEvent -= ItemFullEventGo;
	}

	public void ItemFullEventGo() {
		NomalTalk.BackIsFull();

		// Only walking is stopped; a run keeps going.
		if(nowMove) {
			nowMove = false;
			moveCharacter = false;
			speed = 0;
		}
		
	}

	public void StopAction() {
		CancelInvoke("getClosestItem");
		Run(false);
		Move(false);
		// Moves the character straight to SlaveSide after polling stops and speed is set to zero.
		ThisTransform.position = SlaveSide.position;
	}
}
