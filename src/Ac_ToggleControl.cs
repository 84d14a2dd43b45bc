/*
 * Exposes three ShadowText fields to be assigned in the editor; Start has an empty body.
 */
using UnityEngine;

public class Ac_ToggleControl : MonoBehaviour {
	
	public ShadowText Toggle1;
	public ShadowText Toggle2;
	public ShadowText Toggle3;

	void Start(){

	}
}
