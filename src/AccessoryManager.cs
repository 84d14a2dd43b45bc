/*
 * Switches between the game UI and the accessory view, saving on each switch and stopping time
 * while the accessory view shows. It also totals the effects of equipped accessories for other
 * code to read. SetEquipedAccessoryEffect rebuilds two JSON tables from at most MaxEquipCount
 * equipped accessories: one keyed by effect name and one keyed by pet sort for the petSkill
 * effect. It then has the hero refresh its status. AccessoryEffect and AccessoryPetEffect rebuild
 * the tables if they are null and return 0 for a missing key.
 */
using UnityEngine;
using System;
using System.Collections;
using SimpleJSON;

public class AccessoryManager : MonoBehaviour {

	public GameObject AccessoryView;
	public GameObject GameUI;

	static readonly string allowOverlapFileName = "Accessory - allowOverlap";

	public static AccessoryManager current;

	JSONNode equipedJsonData;
	JSONNode accessoryPetJsonData;

	void Awake(){
		current = this;
	}

	void Start(){
		SetEquipedAccessoryEffect();
	}

	public void GoAccessoryView(){
		SaveData.SaveActucal();
		// A timeScale of 0 halts time-scaled game updates behind the view until BackToGameView
		// sets it back to 1.
		Time.timeScale = 0f;
		AccessoryView.SetActive(true);
		GameUI.SetActive(false);
	}

	public void BackToGameView(){
		SaveData.SaveActucal();
		Time.timeScale = 1f;
		AccessoryView.SetActive(false);
		GameUI.SetActive(true);

		SellItemControl.current.SellItemSetting();
		SegmentControl.current.CheckAmount(string.Empty);
		BagControl.current.setBag();
	}

	IEnumerator loadAccessoryScene(){
		AsyncOperation accessoryScene = Application.LoadLevelAsync("Accessory");

		yield return accessoryScene;
	}

	bool getAllowOverlap(string ability){
		string data = CSVParser.getCSVData(allowOverlapFileName);
		// Row 0 is skipped as a header. Column 0 holds the effect name, and column 1 is "1" when
		// values of that effect add up.
		string[] values = data.Split('\n');

		for(int i = 1; i < values.Length; i++){
			string value = values[i];

			string[] columns = value.Split(',');

			string ename = columns[0];

			if(ename == ability){
				string overlap = columns[1];

				if(overlap == "1"){
					return true;
				}else{
					return false;
				}
			}
		}

		// An effect missing from the table is treated as stacking. The CSV is read again on every
		// call.
		return true;
	}

	public void SetEquipedAccessoryEffect(){
		
		//json 데이터 null로 만들기
		
		System.Collections.Generic.List<ACData> aClist = AccessorySaveData.EquipedAccessories();

		if(equipedJsonData != null){
			equipedJsonData = null;
		}

		if(accessoryPetJsonData != null){
			accessoryPetJsonData = null;
		}

		equipedJsonData = new JSONClass();
		accessoryPetJsonData = new JSONClass();

		int count = aClist.Count;
		if(count > AccessorySaveData.MaxEquipCount){
			count = AccessorySaveData.MaxEquipCount;
		}

		for(int i = 0; i < count; i++){
			ACData data = aClist[i];

			SetEquipData(data.effectName1, data.petSort, data.effectVal1);
			SetEquipData(data.effectName2, data.petSort, data.effectVal2);
			SetEquipData(data.effectName3, data.petSort, data.effectVal3);
			SetEquipData(data.effectName4, data.petSort, data.effectVal4);
			SetEquipData(data.effectName5, data.petSort, data.effectVal5);
		}

		HeroControl.current.SetHeroStatus();
	}

	void SetEquipData(string effect, PetData.PetSort sort, int value){
		int currentValue = 0;
		//equiped값을 가져온다
		
		if(equipedJsonData[effect] != null){
			currentValue = equipedJsonData[effect].AsInt;
		}
		
		// Example: two accessories with 10 and 15 of one effect give 25 when it stacks, and 15
		// when it does not.
		if(getAllowOverlap(effect)){
			// 중복허용이 되면 이전 값이랑 새 값과 더함
			//값 설정
			equipedJsonData[effect] = (currentValue + value).ToString();
		}else{
			
			//중복불허이면 전꺼보다 새로들어오는 값이 크면 새로들어온값
			// 전 값이 더 크면 기존값
			
			equipedJsonData[effect] = value.ToString();
			
			
			if(currentValue > value){
				equipedJsonData[effect] = currentValue.ToString();
			}
			
		}
		
		// Per pet sort, only the largest petSkill value is kept, whatever the stacking table says.
		if(sort != PetData.PetSort.Nopet){
			if(effect == AccessoryData.Ability.petSkill.ToString()){
				int currentPetValue = 0;
				
				if(accessoryPetJsonData[sort.ToString()] != null){
					currentPetValue = accessoryPetJsonData[sort.ToString()].AsInt;
				}
				
				accessoryPetJsonData[sort.ToString()] = value.ToString();
				
				if(currentPetValue > value){
					accessoryPetJsonData[sort.ToString()] = currentPetValue.ToString();
				}
			}
		}
	}

	public int AccessoryEffect(AccessoryData.Ability ability){
		int value = 0;

		if(equipedJsonData == null){
			SetEquipedAccessoryEffect();
		}

		if(equipedJsonData[ability.ToString()] != null){
			value = equipedJsonData[ability.ToString()].AsInt;
		}

		return value;
	}

	public int AccessoryPetEffect(PetData.PetSort sort){
		int value = 0;

		if(accessoryPetJsonData == null){
			SetEquipedAccessoryEffect();
		}

		if(accessoryPetJsonData[sort.ToString()] != null){
			value = accessoryPetJsonData[sort.ToString()].AsInt;
		}

		return value;
	}
}
