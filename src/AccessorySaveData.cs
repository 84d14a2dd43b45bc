using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using SimpleJSON;

/// <summary>
/// Static store for the owned accessories, kept as one array under the "AccessoryData" node of
/// SaveData, one object per ACData with its public fields as strings. The list is read from the
/// save tree on every call, so a restored save is seen at once; every change writes the whole
/// list and saves.
/// </summary>
public static class AccessorySaveData {

	static readonly string AccessoryData_key = "AccessoryData";
	static readonly string list_key = "list";
	static readonly string lastKey_key = "lastKey";

	public const int MaxEquipCount = 3;
	public const int MergeItemCount = 3;

	public static List<ACData> currentAccessories {
		get {
			List<ACData> list = new List<ACData>();
			JSONNode array = SaveData.data[AccessoryData_key][list_key];

			for(int i = 0; i < array.Count; i++){
				list.Add(FromJson(array[i]));
			}
			return list;
		}
	}

	public static List<ACData> EquipedAccessories(){
		return currentAccessories.FindAll(data => data.equiped);
	}

	public static List<ACData> GetMergedDatas(){
		return currentAccessories.FindAll(data => data.merged);
	}

	/// <summary>
	/// Gives the new entry the next key and saves it at the end of the list.
	/// </summary>
	public static void AddAccessory(ACData data){
		int lastKey = SaveData.data[AccessoryData_key][lastKey_key].AsInt + 1;
		SaveData.data[AccessoryData_key][lastKey_key] = lastKey.ToString();
		data.key = lastKey.ToString();

		List<ACData> list = currentAccessories;
		list.Add(data);
		saveList(list);
	}

	/// <summary>
	/// Replaces the saved entry with the same key, saves, then calls callBack.
	/// </summary>
	public static void ChangeAccessoryData(ACData data, Action callBack = null){
		List<ACData> list = currentAccessories;
		int index = list.FindIndex(item => item.key == data.key);

		if(index >= 0){
			list[index] = data;
			saveList(list);
		}

		if(callBack != null){
			callBack();
		}
	}

	public static void ChangeAllIsNewData(){
		List<ACData> list = currentAccessories;
		list.ForEach(data => data.isNew = false);
		saveList(list);
	}

	public static void MergeCanceled(){
		List<ACData> list = currentAccessories;
		list.ForEach(data => data.merged = false);
		saveList(list);
	}

	public static void DeleteMergedItem(){
		List<ACData> list = currentAccessories;
		list.RemoveAll(data => data.merged);
		saveList(list);
	}

	static void saveList(List<ACData> list){
		JSONArray array = new JSONArray();

		foreach(ACData data in list){
			array.Add(ToJson(data));
		}

		SaveData.data[AccessoryData_key][list_key] = array;
		SaveData.save();
	}

	static JSONNode ToJson(ACData data){
		JSONClass node = new JSONClass();

		foreach(FieldInfo field in typeof(ACData).GetFields()){
			node[field.Name] = field.GetValue(data).ToString();
		}
		return node;
	}

	static ACData FromJson(JSONNode node){
		ACData data = new ACData();

		foreach(FieldInfo field in typeof(ACData).GetFields()){
			string value = node[field.Name].Value;

			if(field.FieldType.IsEnum){
				field.SetValue(data, Enum.Parse(field.FieldType, value));
			}else{
				field.SetValue(data, Convert.ChangeType(value, field.FieldType));
			}
		}
		return data;
	}
}
