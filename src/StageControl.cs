/*
 * Runs the stage flow of the battle scene: starting the game, spawning the enemy with its banner,
 * moving to the next stage, restarting after the hero dies, the tutorial ending, time travel, and
 * the start and end of a tournament. Most steps are chained with Invoke delays, so their order
 * depends on those timings. Two flags guard stage setup. stageSetting lets CurrentStageSetting run
 * once until SetMove clears it two seconds later. canMove is cleared by GoNextStage and
 * TimeTravelEnd and set again only by that same SetMove. The stage number comes from
 * GameData.CurrentStage, or from TournamentData.TournamentStage during a tournament.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageControl : MonoBehaviour {
	public HeroControl heroControl;
	public SlaveControl slaveControl;
	public BackgroundScrollControl backgroundControl;

	public Transform EnemySpawnPoint;

	[HideInInspector]
	public int currentStage;

	public Transform Characters;

	public EnemyControl	EnemyObject;

	public GameObject StageShow;
	public Text StageText;
	public Text StageText2;
	public Text StageText3;
	public Text StageText4;

	public GameObject Logo;

	public GameObject LogoImage_Kr;
	public GameObject LogoImage_Jp;
	public GameObject LogoImage_en;
	public GameObject LogoSubText;
	public GameObject LogoSubText_en;

	public GameObject LogoEffect;
	public GameObject BossTypoEffect;
	public GameObject EndingCredit;

	public static StageControl current;

	Vector3 EffectPos_kr = new Vector3(0f,-15f,0f);
	Vector3 EffectPos_Jp = new Vector3(0f,-151f,0f);
	
	bool stageSetting;

	bool canMove = true;

	[HideInInspector]
	public bool NowEnding;
	
	public delegate void TimeTravelEvent();
	public static event TimeTravelEvent timeTravel;

	void Awake() {
		current = this;
	}

	// Use this for initialization
	void Start () {
		StageShow.SetActive(false);
		StartGame();
	}

	private void StartGame() {

		if(TutorialChat.FirstTimeLoaded) {
			Debug.Log("FirstTime");
			// On the first launch the stage is not advanced. The enemy is set up now but only
			// spawned by DeactiveLogo, after the intro talk and the logo.
			currentStage = (int)GameData.CurrentStage;
			backgroundControl.CurrentWallSetting();
			EnemyObject.Setting(currentStage);

			CommunicationControl.TalkingStart(TextParser.GetTalkItem(TextParser.tutorialTalkFile, TutorialChat.FirstTimeLoad_key), false, FirstTimeGameStart);
		}else{
			currentStage = (int)GameData.CurrentStage;

			// A stored enemyDied flag moves the saved stage forward by one before setup.
			if(GameData.enemyDied == true) {
				currentStage += 1;
				GameData.CurrentStage = currentStage;
			}
			
			backgroundControl.CurrentWallSetting();
			
			CurrentStageSetting();
		}
		
	}

	private void FirstTimeGameStart() {
		Logo.SetActive(true);
		// Each language picks its own logo and effect position. English reuses the Japanese effect
		// position, and any other language leaves the objects as they are in the scene.
		if(LocalizedString.currentLanguage == LocalizedString.Language.Korean) {
			LogoImage_Kr.SetActive(true);
			LogoImage_Jp.SetActive(false);
			LogoImage_en.SetActive(false);
			LogoSubText.SetActive(true);
			LogoSubText_en.SetActive(false);

			LogoEffect.transform.localPosition = EffectPos_kr;
		}

		if(LocalizedString.currentLanguage == LocalizedString.Language.Japaness) {
			LogoImage_Kr.SetActive(false);
			LogoImage_Jp.SetActive(true);
			LogoImage_en.SetActive(false);
			LogoSubText.SetActive(false);
			LogoSubText_en.SetActive(false);

			LogoEffect.transform.localPosition = EffectPos_Jp;
		}

		if(LocalizedString.currentLanguage == LocalizedString.Language.English) {
			LogoImage_Kr.SetActive(false);
			LogoImage_Jp.SetActive(false);
			LogoImage_en.SetActive(true);
			LogoSubText.SetActive(false);
			LogoSubText_en.SetActive(true);

			LogoEffect.transform.localPosition = EffectPos_Jp;
		}
		// The logo shakes at 0.5 seconds and is hidden at 5 seconds, which is when the enemy
		// spawns.
		Invoke("ShakeLogo", 0.5f);
		TutorialChat.FirstTimeLoaded = false;
		SoundControl.BasicBGM();
		Invoke("DeactiveLogo", 5f);
	}

	void ShakeLogo() {
		LogoEffect.SetActive(true);
		SoundControl.Explosion1();
		SoundControl.BasicBGM();
		iTween.ShakePosition(Logo, iTween.Hash("y", 0.1f, "time", 0.3f));
	}

	void DeactiveLogo() {
		EnemySpawn();
		Logo.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void HeroDieMove() {
		backgroundControl.StageChangeAction();
		Invoke("Restart", 2f);
	}

	private void Restart() {
		if(canMove == true) {
			currentStage = (int)GameData.CurrentStage;
			// Goes back to the first stage of the current block of ten: stage 27 gives 26-6+1 =
			// 21, stage 30 gives 29-9+1 = 21, and stage 31 stays 31.
			int i = currentStage-1 - (currentStage-1) % 10 + 1;
			Debug.Log("back : " +  i);
			GameData.CurrentStage = i;
			CurrentStageSetting();
		}
	}

	private void EnemySpawn() {
		Debug.Log("EnemySpawn");
		EnemyObject.ActiveEnemy();
		EnemyObject.transform.position = EnemySpawnPoint.position;
		EnemyObject.gameObject.SetActive(true);
		
		// The background starts scrolling after 1 second, and the hero and helper look for the
		// enemy after 1.5 seconds.
		Invoke("HeroMove", 1.5f);
		Invoke("moveBackground", 1f);
		
		// Stage show
		if(TournamentData.NowTournament) {
			// The tournament banner reads Boss followed by the tournament stage, and the
			// tournament timer starts.
			int t_stage = (int)TournamentData.TournamentStage;
			string text = "Boss " + t_stage.ToString();
			StageText.text = text;
			StageText2.text = text;
			StageShow.SetActive(true);
			Invoke("StageShowOff", 1.6f);

			SoundControl.BossBGM();


			TournamentTimer.current.StartTimer();
		} else {
			int currentStage = (int)GameData.CurrentStage;
			string text = "Stage " + currentStage.ToString();
			// A boss stage shows the boss effect for 3 seconds instead of the stage banner.
			if(EnemyObject.isBoss == false) {
				SoundControl.BasicBGM();
				StageText.text = text;
				StageText2.text = text;
				StageShow.SetActive(true);
				Invoke("StageShowOff", 1.6f);
				BSAnalytics.StageTracking();
			} else {
				BossTypoEffect.SetActive(true);
				Invoke("deactiveBossTypo", 3f);
				SoundControl.BossBGM();
			}
		
		}
	}

	private void deactiveBossTypo() {
		BossTypoEffect.SetActive(false);
	}

	private void SetStageText(int stage) {
		// Zero hides the second pair of stage texts; CurrentStageSetting passes zero during a
		// tournament.
		if(stage == 0) {
			StageText3.gameObject.SetActive(false);
			StageText4.gameObject.SetActive(false);
		} else {
			StageText3.gameObject.SetActive(true);
			StageText4.gameObject.SetActive(true);
		}

		string text = "Stage " + stage.ToString();
		StageText3.text = text;
		StageText4.text = text;
	}
	
	public void CurrentStageSetting() {
		// Repeat calls are ignored until SetMove clears stageSetting two seconds later.
		if(stageSetting == false) {
			stageSetting = true;
			Invoke("SetMove",2f);

			if(TournamentData.NowTournament) {
				currentStage = (int)TournamentData.TournamentStage;
				// A tournament enemy is set up with ten times the tournament stage, so tournament
				// stage 3 uses 30.
				EnemyObject.Setting(currentStage*10);
				EnemySpawn();
				SetStageText(0);
			} else {
				currentStage = (int)GameData.CurrentStage;
				EnemyObject.Setting(currentStage);
				EnemySpawn();
				SetStageText(currentStage);
				GameCenterControl.ReportScore(currentStage);
				ChatControl.ChatFire(currentStage);
			}
			
			// Analytics
			if(currentStage == 1) {
				BSAnalytics.StageTracking();
			} else if(currentStage % 10 == 0) {
				BSAnalytics.StageTracking();
			}
			
		}
	}
	
	void StageShowOff() {
		StageShow.gameObject.SetActive(false);
	}

	void moveBackground() {
		backgroundControl.ScrollBackground();
		Debug.Log("Move Background");
	}

	void HeroMove() {
		// Nothing starts while a tournament end is being processed.
		if(TournamentControl.NowTournamentEnd == false) {
			heroControl.FindNewEnemyAndAttack();
			slaveControl.findEnemy();
		}
	}

	public void GoNextStage() {
		// canMove is cleared even when the call is ignored, and only SetMove after a completed
		// setup sets it again, so a second call before then does nothing. In a tournament the
		// stage is read again rather than advanced.
		if(canMove == true) {
			if(TournamentData.NowTournament) {
				currentStage = (int)TournamentData.TournamentStage;
			} else {
				GameData.CurrentStage = currentStage+1;
			}
			CurrentStageSetting();
		}

		canMove = false;

	}

	/// <summary>
	/// Scheduled two seconds after each setup, it reopens both guards.
	/// </summary>
	void SetMove() {
		stageSetting = false;
		canMove = true;
	}

	/// <summary>
	/// NowEnding stays set until slaveMove clears it, after the logo, the 15-second credits, the
	/// second chat and a 3-second wait. While it is set, SlaveControl.AllItemGet ignores a cleared
	/// stage.
	/// </summary>
	public void EndingFire() {
		NowEnding = true;

		TutorialChat.Ending1(EndingEffect);
	}

	void EndingEffect() {
		Logo.SetActive(true);
		Invoke("ShakeLogo", 0.5f);
		SoundControl.BasicBGM();
		Invoke("DeactiveEnding", 5f);
	}

	void DeactiveEnding() {
		Logo.SetActive(false);
		EndingCredit.SetActive(true);
		Invoke("GoOn", 15f);
	}

	void GoOn() {
		EndingCredit.SetActive(false);
		TutorialChat.Ending2(NewStart);
	}

	void NewStart() {
		backgroundControl.StageChange();
		Invoke("slaveMove", 3f);
	}

	void slaveMove() {
		NowEnding = false;
	}

	/// <summary>
	/// The background change starts now, the characters stop at 0.5 seconds and the stage is reset
	/// at 1.5 seconds. ResetStage then sets the stage up 1.5 seconds later.
	/// </summary>
	public static void TimeTravel() {
		current.backgroundControl.StageChangeAction();

		//모두 멈춤
		current.Invoke("ResetCharacter", 0.5f);

		// 다시 그 스테이지로 이동;
		current.Invoke("ResetStage", 1.5f);
	}

	void ResetCharacter() {
		// Stops the helper, hero and enemy and hides the fairy effect, all through current.
		current.slaveControl.StopAction();
		current.heroControl.StopHero();
		current.EnemyObject.StopEnemy();

		FariyEffectControl.current.Deactive();
	}

	void ResetStage() {
		currentStage = (int)GameData.CurrentStage;
		backgroundControl.CurrentWallSetting();
		heroControl.ResetHero();
		
		// Stage show
		string text = "Stage " + currentStage.ToString();
		StageText.text = text;
		StageText2.text = text;
		StageText3.text = text;
		StageText4.text = text;
		
		// Subscribers to timeTravel run after the hero and the stage texts have been reset.
		if(timeTravel != null) {
			timeTravel();
		}
		
		Invoke("TimeTravelEnd", 1.5f);
	}

	void ResetHero() {
		currentStage = (int)GameData.CurrentStage;
		backgroundControl.CurrentWallSetting();
		heroControl.ResetHero();
		
		// Stage show
		string text = "Stage " + currentStage.ToString();
		StageText.text = text;
		StageText2.text = text;
		StageText3.text = text;
		StageText4.text = text;
		
		if(timeTravel != null) {
			timeTravel();
		}
		
		Invoke("TimeTravelEnd", 1.5f);
	}

	void TimeTravelEnd() {
		if(canMove == true) {
			CurrentStageSetting();
		}
		
		canMove = false;
	}

	/// <summary>
	/// Uses the same timing as TimeTravel, with the tournament background swapped in at 1.3
	/// seconds. HeroReset schedules TimeTravelEnd, which sets the stage up.
	/// </summary>
	public static void startTournament() {
		current.backgroundControl.StageChangeAction();

		current.Invoke("changeBackground", 1.3f);
		current.Invoke("ResetCharacter", 0.5f);
		// 다시 그 스테이지로 이동;
		current.Invoke("HeroReset", 1.5f);
	}

	void HeroReset() {
		
		heroControl.ResetHero();
		Invoke("TimeTravelEnd", 1.5f);
	}

	void changeBackground() {
		backgroundControl.ChangeTournamentBackground();
	}


	public static void EndTournament() {
		current.backgroundControl.StageChangeAction();

		TournamentTimer.current.ShowTimerText(false);
		current.ResetCharacter();
		current.HeroReset();
		// TournamentEndEvent at 1.4 seconds clears the tournament flags before the TimeTravelEnd
		// that HeroReset scheduled runs at 1.5 seconds, so setup takes the normal branch. The
		// extra CurrentStageSetting at 2.5 seconds can only act if that earlier call was skipped
		// because canMove was clear; otherwise stageSetting blocks it.
		current.Invoke("TournamentEndEvent", 1.4f);
		current.Invoke("CurrentStageSetting", 2.5f);
	}

	public void TournamentEndEvent() {
		TournamentData.NowTournament = false;
		TournamentControl.NowTournamentEnd = false;
		backgroundControl.CurrentWallSetting();
		// Hero HP is set back to the value held in TournamentData.HeroTempHp.
		HeroControl.current.currentHp = TournamentData.HeroTempHp;
	}
}
