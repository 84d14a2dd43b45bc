using UnityEngine;
using UnityEngine.UI;

public class ScreenshotMode : MonoBehaviour {

	public bool nowScreenshotMode;
	public Text LogLabel;
	public InputField DataInput;

	public static int currentScreen = 0;

	void Start ()
	{
		if(nowScreenshotMode)
		{
			LogLabel.text = "NOW SCREEN SHOT MODE";
		}
	}
	public void DataValueChane(string val)
	{
		// Reads the field, not the val argument. Text that is not a number, or none, selects screen 0.
		int.TryParse(DataInput.text, out currentScreen);
		Debug.Log("currentScreen : " + currentScreen);
		LogLabel.text = "SELECTED SCREEN DATA " + currentScreen;
	}

	
}
