/*
 * When a trigger collider enters, it plays the attack sound and raises the static hitEvent. nowHit
 * limits this to once per contact until a trigger exit resets it.
 */
using UnityEngine;

public class EnemyCollider : MonoBehaviour {
	public delegate void EnemyHitEvent();
	public static event EnemyHitEvent hitEvent;
	// Use this for initialization
	bool nowHit = false;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
	}
	void OnCollisionStay2D(Collision2D coll)
	{
	}
	void OnCollisionExit2D(Collision2D coll)
	{
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll != null && nowHit == false)
		{
			nowHit = true;
			// nowHit is set even when there are no subscribers, but the sound only plays if
			// someone is subscribed.
			if(hitEvent != null)
			{
			SoundControl.Attack();
			hitEvent.Invoke();
			}
		}
	}

	void OnTriggerStay2D(Collider2D coll)
	{
	}
	void OnTriggerExit2D(Collider2D coll)
	{
		if(coll != null)
		{
			nowHit = false;
		}
	}
}
