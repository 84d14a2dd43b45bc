/*
 * Fills the equip slot buttons by index from the saved equipped accessories and clears the
 * remaining slots. Other code reaches it through current.
 */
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

	public void SetEquipBtns(){
		List<ACData> data = AccessorySaveData.EquipedAccessories();
		
		for(int i = 0; i < data.Count; i++){
			btns[i].SetData(data[i]);
		}
		
		for(int i = data.Count; i < btns.Length; i++){
			btns[i].SetData(null);
		}
	}


}
