using UnityEngine;
using System.Collections.Generic;

public class AccessoryEquipControl : MonoBehaviour {

	public static AccessoryEquipControl current;

	public AccessoryEquipBtn[] btns;

	void Awake(){
		current = this;
	}

	void Start(){
		SetEquipBtns();
	}

	/// <summary>
	/// Fills the slots in order with equipped accessories and clears the rest. The equipped count
	/// must not exceed btns.Length.
	/// </summary>
	public void SetEquipBtns(){
		List<ACData> data = AccessorySaveData.EquipedAccessories();
		
		for(int i = 0; i < data.Count; i++){
			ACData acData = data[i];
			AccessoryEquipBtn btn = btns[i];
			btn.SetData(acData);
		}
		
		for(int i = data.Count; i < btns.Length; i++){
			AccessoryEquipBtn btn = btns[i];
			btn.SetData(null);
		}
	}


}
