/*
 * Moves a pet toward FollowTransform each frame while FollowStart is set, and flips it to face its
 * direction of travel. UnSummonPet sends the pet away and deactivates it after the 3 s move.
 */
using UnityEngine;

public class PetMovement : MonoBehaviour 
{

	public Transform FollowTransform;
	[HideInInspector]
	public int Order;
	public PetData.PetSort PetType;



	public GameObject TalkBalloon;
	public UnityEngine.UI.Text TalkLabel;


	Vector3 Left = new Vector3(-1f,1f,1f);
	Vector3 Right = new Vector3(1f,1f,1f);
	

	public float smoothTime = 1f;

	[HideInInspector]
	public Transform thisTransform;

	[HideInInspector]
	public bool FollowStart = true;

	
	protected virtual void Awake()
	{
		thisTransform = this.transform;

	}

	void LateUpdate()
	{

		if (FollowTransform != null && FollowStart)
		{
			Vector3 temp = thisTransform.position;

			// Each frame closes deltaTime × smoothTime of the x and y gap, while z snaps to the
			// target. For example, at 0.02 s with smoothTime 1 it moves 2% of the gap.
			temp.x = Mathf.Lerp(thisTransform.position.x , FollowTransform.position.x, Time.deltaTime * smoothTime);
			temp.y = Mathf.Lerp(thisTransform.position.y, FollowTransform.position.y, Time.deltaTime * smoothTime);
			temp.z = FollowTransform.position.z;
			thisTransform.position = temp;
			// The dragon never flips. Other pets face right while they are left of the target.
			if(PetType != PetData.PetSort.Dragon)
			{
				if(thisTransform.position.x - FollowTransform.position.x < 0)
				{
					thisTransform.localScale = Right;
				}
				else
				{
					thisTransform.localScale = Left;
				}
			}
		}
	}
	
	/// <summary>
	/// Follow and FollowStop both turn following on, after 0.5 s and 1 s respectively.
	/// </summary>
	public void Follow()
	{
		Invoke("SetFollow",0.5f);
	}
	public void FollowStop()
	{
		Invoke("SetFollow",1f);
	}
	void SetFollow()
	{
		FollowStart = true;
	}

	public void UnSummonPet(Vector3 moveto)
	{

		iTween.MoveTo(gameObject,iTween.Hash("position",moveto,"time",3f,"easetype",iTween.EaseType.easeInQuart));
		Invoke("Deactive",3f);
	}
	void Deactive()
	{
		gameObject.SetActive(false);
	}
	void Stop()
	{

	}
	

	
}
