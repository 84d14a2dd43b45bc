/*
 * Runs the 60-second tournament countdown shown on two labels. StartTimer resets restSec and
 * starts CountDown unless a countdown is already running. The coroutine redraws mm:ss once per
 * second and skips the decrement while the static pause flag is true. When restSec reaches zero,
 * it calls TournamentControl.TournamentEnd. Hiding the timer sets restSec to 0, so a running loop
 * exits at its next check and also ends the tournament.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TournamentTimer : MonoBehaviour {

	public GameObject TimerObject;
	public Text TimerText1;
	public Text TimerText2;
	private int restSec;
	private int displaySeconds;
	private int displayMinutes;
	public static readonly int Timelimit = 60;
	private int roundedRestSeconds;
	private bool NowCountDown;
	public static bool pause =false;

	public static TournamentTimer current;
	void Awake () {
		current = this;
	}

	public void ShowTimerText (bool show){
		TimerObject.SetActive (show);

		if (!show){
			restSec = 0;
		}
	}

	public void StartTimer () {
		ShowTimerText (true);

		restSec = Timelimit;
		pause = false;
		roundedRestSeconds = 0;
		displaySeconds = 0;
		displayMinutes = 0;

		// While a countdown runs (NowCountDown), a later StartTimer only resets restSec.
		if (!NowCountDown){
			StartCoroutine (CountDown ());
		}
	}

	IEnumerator CountDown () {
		while (restSec > 0) {
			// StartCoroutine runs up to the first yield straight away, so NowCountDown is already
			// true when StartTimer returns.
			if (!NowCountDown){
				NowCountDown = true;
			}

			roundedRestSeconds = Mathf.CeilToInt(restSec);
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = roundedRestSeconds / 60;
			string timeStr = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
			TimerText1.text = timeStr;
			TimerText2.text = timeStr;

			if (!pause){
				restSec--;
			}
			yield return new WaitForSeconds (1.0f);
		}
		NowCountDown = false;

		if (restSec <= 0){
			TournamentControl.TournamentEnd ();
		}
	}
}
