/*
 * A dropped item that can be reused, since setting() resets its state. ThrowItem flies it on an
 * arc to a landing spot, where a pulsing indicator appears. Touching the indicator while the bag
 * has room adds the item and queues it for the slave, which runs to it. ItemGet, ThrowIntoBag and
 * MiniManagerGet move the item toward a position, and after half a second deactivate it and
 * decrement EnemyControl.ThrowItemCount.
 */
using UnityEngine;
using System.Collections;

public class ItemThrow : MonoBehaviour {
	bool fireItem;
	public Vector3 startPosition ;
	public Vector3 randingPosion ;
	
	public SpriteRenderer ItemImage;
	public SpriteRenderer ItemOriginImage;

	ItemData.ItemSort _itemType;
	
	[HideInInspector]
	public bool canTouch = true;
	
	public ItemData.ItemSort itemType
	{
		get
		{
			return _itemType;
		}
		set
		{
			// The enum value indexes both image arrays, so both must list items in enum order.
			_itemType = value;
			
			int index_Num = (int) _itemType;
			
			Sprite origianlSP = ItemData.Instance.ItemImages[index_Num];
			Sprite popUpSp = ItemData.Instance.ItemPopUpImages[index_Num];

			ItemOriginImage.sprite = origianlSP;

			ItemImage.sprite = popUpSp;
		}
	}
	
	float startTime;
	
	public GameObject Indicator;
	public CircleCollider2D IndicatorCollider;
	
	
	SlaveControl slaveControl;
	
	Transform ItemTransform;
	
	void Start () 
	{
		ItemTransform = transform;
		startTime = Time.time; 
		
		Hashtable HT = new Hashtable();
		HT.Add("scale", new Vector3(0.9f, 0.9f, 0.9f));
		HT.Add("time", 0.3f);
		
		// Ping-pong looping from 0.9 scale makes the indicator pulse continuously.
		HT.Add("looptype", iTween.LoopType.pingPong);
		HT.Add("easetype", iTween.EaseType.easeInOutCubic);
		iTween.ScaleFrom(Indicator, HT);
		
		
		if(slaveControl == null)
		{
			GameObject slave = GameObject.FindGameObjectWithTag("Slave");
			slaveControl = slave.GetComponent<SlaveControl>();
		}
		
		
	}
	bool intoBag ;
	Vector3 BagPos;
	private float bagGospeed = 12f;


	void Update()
	{
		if(fireItem)
		{
			randingPosion.z = 0;
			// The arc center is the midpoint lowered one unit. Flight time equals half the
			// distance in seconds, so a 4-unit throw lands after 2 seconds; Slerp clamps the
			// fraction at 1.
			Vector3 center = (startPosition + randingPosion) * 0.5F;
			float dist = Vector3.Distance(startPosition, randingPosion);

			center -= new Vector3(0, 1, 0);
			
			dist = dist/2;
			
			Vector3 startRelCenter = startPosition - center;
			Vector3 endRelCenter = randingPosion - center;
			
			float fracComplete = (Time.time - startTime) / dist;
			
			ItemTransform.position = Vector3.Slerp(startRelCenter, endRelCenter, fracComplete);
			ItemTransform.position += center;

			// Landing is detected when both coordinates match in tenths, or at the arc's end, where
			// float error can leave the slerp's end a hair across a tenth from the target.
			if (fracComplete >= 1f || ((int) (ItemTransform.position.x * 10)) == ((int) (randingPosion.x * 10)))
			{
				if (fracComplete >= 1f || ((int) (ItemTransform.position.y * 10)) == ((int) (randingPosion.y * 10)))
				{
					fireItem = false;

					Indicator.SetActive(true);
				}
			}
			
		}
		
		if(intoBag)
		{
			float step = bagGospeed * Time.deltaTime;
			Vector3 target = Vector3.MoveTowards(ItemTransform.position,BagPos,step );
			ItemTransform.position = target; 
		}
		
		// Only the first touch is tested, and only while one or two fingers are down.
		if(Input.touchCount ==1 || Input.touchCount ==2)
		{
			if(canTouch)
			{
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch (0).position);
				itemTouchEvent(wp);
			}
		}
	}
	
	void setting ()
	{
		fireItem = false;
		
		Indicator.SetActive(false);
		
		canTouch = true;
		intoBag = false;
		
		startTime = Time.time; 
		
		gameObject.tag = "Item";
	}
	
	
	void itemTouchEvent(Vector3 wp)
	{
		Vector2 touchPos = new Vector2(wp.x,wp.y);
		
		
		// OverlapPoint returns a single collider, and the touch counts only when it is this item's
		// indicator.
		if(IndicatorCollider == Physics2D.OverlapPoint(touchPos) && !BagControl.BagIsFull)
		{
			
			//        이 작업을 슬레이브가 한다.
			canTouch = false;
			// The item is added at touch time. ItemGet with run set ends in ItemGetMotionEndRun,
			// which does not add it again.
			ItemData.Instance.addItem(1, itemType.ToString());
			
			slaveControl.touchedItemQueue.Enqueue(this);
			
			slaveControl.RunToItem();
			
			Indicator.SetActive(false);
		}
	}
	
	public void ThrowItem(Vector3 start_pos, Vector3 end_pos)
	{
		setting ();
		startPosition = start_pos;
		
		randingPosion = end_pos;
		
		fireItem = true;
	}
	
	public void ThrowIntoBag(Vector3 bagPos)
	{
		BagPos = bagPos;
		setting();
		
		// ItemGetMotionEnd adds the item when this path finishes.
		gameObject.tag = "GetItem";
		
		bagGospeed = 12f;
		
		intoBag = true;
		
		SoundControl.ItemGet();
		
		Invoke("ItemGetMotionEnd",0.5f);
	}
	
	public void ItemGet (Vector3 bagPos,bool run)
	{
		BagPos = bagPos;

		bagGospeed = 12f;

		gameObject.tag = "GetItem";
		
		Indicator.SetActive(false);
		
		intoBag = true;
		
		if(run)
			Invoke("ItemGetMotionEndRun",0.5f);
		
		else
			Invoke("ItemGetMotionEnd",0.5f);
	}
	
	public void MiniManagerGet(Vector3 pos)
	{
		BagPos = pos;
		
		canTouch = false; 
		
		// A slower approach than the 12 units per second used by the bag paths.
		bagGospeed = 3f;
		
		intoBag = true; 
		
		Indicator.SetActive(false);

		Invoke("ItemGetMotionEndRun",0.5f);
	}
	
	void ItemGetMotionEndRun ()
	{
		gameObject.SetActive(false);
		
		EnemyControl.ThrowItemCount--;
	}

	void ItemGetMotionEnd()
	{
		ItemData.Instance.addItem(1, itemType.ToString());
		
		gameObject.SetActive(false);
		
		EnemyControl.ThrowItemCount --;
	}
}
