/*
 * Tracks how full the bag is and shows it on two bars and a shared label text. setBag reloads the
 * maximum and current amounts from ItemData; it runs in Start and whenever the bag-upgrade or
 * pet-equip events fire while the component is enabled. InputBag instead adjusts the local count.
 * Both paths end in changeBagVal, which sets the persisted BagIsFull flag, writes the
 * "current/max" text, plays both bounce animations, tints the bars and resizes them. The static
 * current points at the most recently awakened instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class BagControl : MonoBehaviour {

	public delegate void BagControlEvent ();
	public static event BagControlEvent bagIsFullEvent;
	private static readonly string bagIsFull_key = "BagIsFull";
	public static bool BagIsFull {
		get {
			return PlayerPrefsX.GetBool (bagIsFull_key);
		} 
		// Every set to true raises bagIsFullEvent, even when the flag was already true, and it
		// does so before the value is written to PlayerPrefsX.
		set {
			if (value == true && bagIsFullEvent != null) {
				bagIsFullEvent ();
			}
			PlayerPrefsX.SetBool (bagIsFull_key, value);
		}
	}

	public Image BagGrothBar;
	public Animation BounceAnim;
	public Image BagGrothBar2;
	public Text BagCapacityLabel2;
	public Text BagCapacityShadow2;
	public Animation BounceAnim2;

	public static BagControl current;

	[HideInInspector]
	public int bagCapacity = 10;
	[HideInInspector]
	public int currentCapacity;

	void Awake () {
		current = this;
	}

	// Use this for initialization
	void Start () {
		setBag ();
	}

	/// <summary>
	/// These handlers are removed again in OnDisable.
	/// </summary>
	void OnEnable (){
		ItemData.bagUpgrade += setBag;
		PetControl.petEquiped += setBag;
	}

	void OnDisable (){
		ItemData.bagUpgrade -= setBag;
		PetControl.petEquiped -= setBag;
	}

	public void setBag () {
		bagCapacity = ItemData.BagMaxCapacity;
		currentCapacity = ItemData.BagCurrentCapacity;
		float val = (float)currentCapacity / bagCapacity;
		changeBagVal (val);
	}

	void Update () {
	
	}


	public void InputBag (int capacity) {
		currentCapacity += capacity;
		// Only the lower end is clamped, so a large removal stops at 0, but the ratio can go above
		// 1 when more is added than the maximum.
		if (currentCapacity < 0){
			currentCapacity = 0;
		}
		float val = (float)currentCapacity / bagCapacity;

		changeBagVal (val);
	}

	private void BounceBag (float amount) {
	
	}

	private void changeBagVal (float value) {
		// Any ratio of 1 or more counts as full, including overfill.
		if (value < 1) {
			BagIsFull = false;
		} else {
			BagIsFull = true;
		}

		string bag = currentCapacity.ToString() + "/" + bagCapacity.ToString();
		BagCapacityLabel2.text = bag;
		BagCapacityShadow2.text = bag;

		BounceAnim.Play ();
		BounceAnim2.Play ();

		Color changeColor = Color.white;
		// This gives a green-to-yellow-to-red ramp. At 0.25, r = 0.5 and g = 1. At 0.75, r = 1 and
		// g = 0.5. At 1.0, the colour is pure red.
		if (value < 0.51f){
			changeColor.r = value * 2;
			changeColor.g = 1.0f;
			changeColor.b = 0;
		} else {
			changeColor.r = 1.0f;
			changeColor.g = 1.0f - ((value - 0.5f) * 2);
			changeColor.b = 0;
		}
		BagGrothBar.color = changeColor;
		BagGrothBar2.color = changeColor;

		BagGrothBar.fillAmount = value;

		Vector2 sizedata = BagGrothBar2.rectTransform.sizeDelta;
		// The second bar's width scales linearly up to 231 units when full, so a ratio of 0.5
		// gives 115.5.
		sizedata.x = 231 * value;
		BagGrothBar2.rectTransform.sizeDelta = sizedata; 
	}
}
