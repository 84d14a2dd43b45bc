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
		// Reads the field, not the val argument. Text that is not a number throws here.
		currentScreen = int.Parse(DataInput.text);
		Debug.Log("currentScreen : " + currentScreen);
		LogLabel.text = "SELECTED SCREEN DATA " + currentScreen;
	}

	
}
