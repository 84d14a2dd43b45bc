/*
 * Awake stores the most recently awakened instance in the static current field for global access.
 */
using UnityEngine;

public class KickBackControl : MonoBehaviour {

	public static KickBackControl current;

	void Awake () 
	{
		current = this;
	}
	void Start () {

	}
	
	void Update () {
	
	}

	public static void FireKickBackRequest(System.Action cancelAction)
	{
	}

	void JustSell()
	{
	}

	void DoKickback()
	{

	}
}
