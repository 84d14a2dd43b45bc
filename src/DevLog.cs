using UnityEngine;
using UnityEngine.UI;

public class DevLog : MonoBehaviour {
	public Text LogLabel;
	public Text LogLabel2;

	public static DevLog current;
	void Awake () {
		current = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Write-only; ignored when no DevLog is in the scene.
	/// </summary>
	public static string Log{
		set {
			if (current != null){
				current.LogLabel.text = value;
			}
		}
	}

	public static string Log2{
		set {
			if (current != null){
				current.LogLabel2.text = value;
			}
		}
	}
}
