using UnityEngine;
using System.Collections;

public class ChanceCalculate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Picks one key from a table that maps keys to int weights. The values must be boxed ints, or
	/// the cast throws.
	/// </summary>
	public static string Chance(Hashtable data) {
		int count = 0;
		foreach(DictionaryEntry pair in data) {
			int chance = (int)pair.Value;
			count += chance;
		}

		// Random.Range with int bounds excludes the upper one, so the roll is 0..count-1. Weights
		// are then taken off the total one by one, and the first key that brings the remainder to
		// the roll or below wins. For example, a=5 and b=5 give count 10: a roll of 5..9 returns
		// a, and 0..4 returns b. Hashtable order is not defined, so which key owns which range can
		// differ.
		int random = Random.Range(0, count);
		string key = string.Empty;
		
		// check
		foreach(DictionaryEntry pair in data) {
			int chance = (int)pair.Value;
			
			count -= chance;
			key = pair.Key.ToString();
			if(count<=random) {
				break;
			}
		}
		
		return key;
	}

	public static bool Chance(float percent) {
		bool b = false;
		// The percent keeps one decimal place, then is truncated. For example, 12.57 becomes 125,
		// and it is compared against 1000 equally likely rolls from 0 to 999.
		percent = (int)(percent*10);

		int random = Random.Range(0, 1000);
		if(random < percent)
			b = true;

		return b;
	}

}
