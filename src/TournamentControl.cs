/*
 * Runs the tournament mode's start and end and swaps the main UI between normal play and the
 * tournament UI. Start and end each go through a confirmation popup, then show CoverObject and
 * poll every 0.1 seconds until the stage display is hidden before switching. Ending pauses time
 * and sends the reached stage as the score, and the send's callback shows the results panel.
 * EndBtn shrinks that panel and restores normal play. The static current, set in Awake, is what
 * the static TournamentEnd and the end steps act on.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class TournamentControl : MonoBehaviour
{

	public Transform TournamentResultsTransform;
    public static bool NowTournamentEnd = false;

	public void EndBtn ()
	{
        // DeactiveResultsView runs only once the shrink tween completes, and that is where the
        // time scale returns to 1 and the stage leaves tournament mode.
        TournamentResultsTransform.DOScale(0f, 0.3f).SetEase(Ease.OutExpo).OnComplete(DeactiveResultsView);
        EndTournament();
        // The pause flag is cleared now, while the time scale stays as it is until the tween
        // finishes.
        current.pauseGame = false;
	}

    void DeactiveResultsView()
    {
        Time.timeScale = 1f;
        TournamentResultsTransform.gameObject.SetActive(false);
        StageControl.EndTournament();
    }

    public GameObject AccessoryBtn;
	public GameObject TournamentBtn;
	public GameObject GameControlUI;
	public GameObject TournamentUI;
    public Text BattleEndBtnText;

    public static TournamentControl current = null;

    private bool pauseGame;
    private int startStage;

    void Awake()
    {
        current = this;
       
    }

    void OnEnable()
    {
        SetLocalizeText();
        LanguageSelect.languageChangeEvent += SetLocalizeText;
    }

    void OnDisable()
    {
        LanguageSelect.languageChangeEvent -= SetLocalizeText;
    }

    void SetLocalizeText()
    {
        BattleEndBtnText.text = TournamentTextControl.GetTournamentText(TournamentTextControl.TournamentTextSort.quitBossBattle);
    }

	public void TournamentStart ()
    {
        PopUpControl.Show(string.Empty, TournamentTextControl.GetTournamentText(TournamentTextControl.TournamentTextSort.tourmentStart), LocalizedString.val(LocalizedString.TextKey.No), LocalizedString.val(LocalizedString.TextKey.Yes), null, () =>
       {
           CoverObject.SetActive(true);

           // Polling starts with no delay, and the cover stays up until the check below passes.
           InvokeRepeating("TournamentStartOKBtnClicked", 0f, 0.1f);
       });    
    }
    public GameObject CoverObject;
    void TournamentStartOKBtnClicked()
    {
        // Nothing switches while the stage display is active; the repeat keeps checking until it
        // is hidden, then cancels itself.
        if (!StageControl.current.StageShow.activeInHierarchy)
        {
            CancelInvoke("TournamentStartOKBtnClicked");
            CoverObject.SetActive(false);
            TournamentData.NowTournament = true;
            // This starting stage is what TournamentEndActucalFire compares against to decide
            // whether the run set a new record.
            startStage = TournamentData.TournamentStage;
            // Item reset is delayed by one second through ResetData.
            Invoke("ResetData",1.0f);
            StageControl.startTournament();
            StartTournament();
            TournamentData.HeroTempHp = HeroControl.current.currentHp;


            // The leaderboard reply reaches getRankingDataCallback, which passes it to
            // RankScrollControl to fill the rows.
            TournamentWebData.current.GetUserRankAndLeaderboard(getRankingDataCallback);
        }
    }

    void StartTournament()
    {
        AccessoryBtn.SetActive(false);
        TournamentBtn.SetActive(false);
        GameControlUI.SetActive(false);
        TournamentUI.SetActive(true);
    }

    void EndTournament()
    {
        AccessoryBtn.SetActive(true);
        TournamentBtn.SetActive(true);
        GameControlUI.SetActive(true);
        TournamentUI.SetActive(false);
    }

	/// <summary>
	/// Toggles the pause, and the flag and time scale always change together: true goes with 0 and
	/// false with 1.
	/// </summary>
	public void PauseGame ()
	{
        if (!pauseGame)
        {
            pauseGame = true;
            Time.timeScale = 0f;

        }
        else
        {
            pauseGame = false;
            Time.timeScale = 1f;
        }
	}

    public void EndBattleBtnClicked()
    {
        PopUpControl.Show(string.Empty, TournamentTextControl.GetTournamentText(TournamentTextControl.TournamentTextSort.tourmentEnd), LocalizedString.val(LocalizedString.TextKey.No), LocalizedString.val(LocalizedString.TextKey.Yes), null, () =>
        {
            TournamentEnd();
        });
    }

    void getRankingDataCallback( string dataStr)
    {
        RankScrollControl.current.SetCells(dataStr);
    }

    void ResetData()
    {
        ItemThrowPool.ItemReset();
    }



    static Action xr;

    /// <summary>
    /// Static so that other code can end the tournament without a reference. It relies on current
    /// having been set in Awake.
    /// </summary>
    public static void TournamentEnd()
	{
        current.CoverObject.SetActive(true);
        current.InvokeRepeating("TournamentEndActucalFire", 0f, 0.1f);
        
     
    }
    void TournamentEndActucalFire()
    {
        if (!StageControl.current.StageShow.activeInHierarchy)
        {
            CancelInvoke("TournamentEndActucalFire");
            CoverObject.SetActive(false);
            // Once NowTournamentEnd is set, a later end only drops the cover and does nothing
            // more.
            if(NowTournamentEnd)
            {
                return;
            }
            // Pauses only when not already paused, which keeps pauseGame in step with the time
            // scale.
            if (!current.pauseGame)
            {
                current.pauseGame = true;
                Time.timeScale = 0f;
            }
            NowTournamentEnd = true;
            int currentStage = StageControl.current.currentStage;
            // TournamentStage rises with every kill, so a run that ends past its start is a new record.
            bool isNewRecord = currentStage > startStage;
            // Example: a start at 12 and an end at 15 counts as a new record, while ending at 12
            // does not.
            Debug.Log("is New Record : " + isNewRecord);
            // The results panel opens only when the score send calls back, so it stays hidden
            // until then.
            TournamentWebData.current.SendScoreData(StageControl.current.currentStage, () =>
            {
                current.TournamentResultsTransform.gameObject.SetActive(true);
                current.TournamentResultsTransform.DOScale(1f, 0.3f).SetEase(Ease.OutExpo);
                TournamentResults.current.SetResults(isNewRecord);
            });
        }
    }
}
