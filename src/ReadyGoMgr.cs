using UnityEngine;
using System.Collections;

/// <summary>
/// This script controls the Ready & Go effect showed at the beggining of a race
/// </summary>
public class ReadyGoMgr : MonoBehaviour
{
	
	public AudioSource readySound;
	public AudioSource goSound;
    private bool showGoActivated;
	
	/// <summary>
	/// Registers the ready and go audio sources
	/// </summary>
    void Start()
    {
		GameMgr.Inst.sfxMgr.RegisterSource(readySound);
		GameMgr.Inst.sfxMgr.RegisterSource(goSound);
    }	

    /// <summary>
    /// Shows the ready go, coroutine calling
    /// </summary>
    public void ShowReadyGo()
    {
        StopTapText();
        ActivateHUDElems();
        StartCoroutine("ShowReadyGoCoroutine");
        GameMgr.Inst.CameraScrolling.ToOverview(false);
    }

    /// <summary>
/// ShowReadyGo coroutine
/// </summary>
    IEnumerator ShowReadyGoCoroutine()
    {        
        // on level start, set the camera springiness to a low value so the camera
        //	orientation will not rotate abruptly at the beginning
        GameMgr.Inst.CameraScrolling.SetSpringiness(0.5f);
        // Applied at the start so the wide angle is in place before the cart is reactivated one
        // second later.
        if (GameMgr.Inst.wideAngle)		
			GameMgr.Inst.SetWideAngle(true);			
		// wait for 1 second
        yield return new WaitForSeconds(1f);		
        // restore the camera springiness to its base value
        GameMgr.Inst.CameraScrolling.ResetSpringiness();
        GameMgr.Inst.cartCtrl.ReactivateCart(); 
        HUDTouchCtrlMgr.Inst.ShowHUDControls(true);
        ShowReady();
    }

    /// <summary>
    /// Shows ready, and then call ShowGo passing a parameter to wait or not
    /// </summary>
    private void ShowReady()
    {
        HUDMgr.Inst.quickMsgMgr.ShowQuickMsg("ready", true, 0, false, readySound);
		TrackMgr.Inst.EnableOverviewLight(false);
        TrackMgr.Inst.raceCPMgr.ActivateFirstCheckPoint();
        // The coroutine is started by name so StopShowGo can stop it by the same name.
        StartCoroutine("ShowGo", true);
    }
	
	/// <summary>
    /// Shows go
    /// </summary>
    /// <param name='wait'>
    /// Wait or not before showing the go effect?
    /// </param>
    public void ShowGo(bool wait)
    {
		// Go is shown only while playing or ready.
		if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing || GameMgr.Inst.ActualGameStatus == GameStatus.Ready)
		{
			StartCoroutine("ShowGoCoroutine", wait);
			// Set after starting so PauseMgr can stop a pending go and replay it on resume.
			showGoActivated = true;
		}
    }
	
	/// <summary>
    /// ShowGo coroutine
    /// </summary>
    public System.Collections.IEnumerator ShowGoCoroutine(bool wait)
    {
        if (wait)
        {
            // The ready message stays for this second before the goal zone turns green and go
            // appears.
            yield return new WaitForSeconds(1f);
			TrackMgr.Inst.SetGreenGoalZone();
        }
        else
        {
            yield return new WaitForSeconds(0f);
        }
        HUDMgr.Inst.quickMsgMgr.ShowQuickMsg("go", false, 1, false, goSound);
        HUDMgr.Inst.pause.enabled = true;
        HUDMgr.Inst.pause.ShowTex(true);
        // The race counts as playing only once go is shown.
        GameMgr.Inst.ActualGameStatus = GameStatus.Playing;
		GameMgr.Inst.SetRespawnFrameCount ();
        showGoActivated = false;
    }
	
	/// <summary>
	/// Determines wether this instance is go the s show activated.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is  s show activated; otherwise, <c>false</c>.
	/// </returns>
	public bool IsShowGoActivated() {
        return showGoActivated;
    }
	
	/// <summary>
/// Stops the show go.
/// </summary>
    public void  StopShowGo()
    {
        // Stopping leaves showGoActivated true, which is what lets UnPauseGame restart the go
        // without waiting.
        StopCoroutine("ShowGoCoroutine");
    }
		
/// <summary>
/// Starts the tap text
/// </summary>	
	public void StartTapText()
	{
		StartCoroutine("ShowTapText");
		ActivateHUDElems();	
	}
	
	/// <summary>
    /// Activates the HUD elements
    /// </summary>	
	private void ActivateHUDElems () {
		HUDMgr.Inst.banner.SetActive(true);
		GameMgr.Inst.GameTimer.ShowTime();
		HUDMgr.Inst.lapsInd.Show();
		if (SheepMgr.Inst.GetTotSheep() > 0)
		{
			HUDMgr.Inst.sheepInd.Show();
		}		
	}
	
	/// <summary>
	/// Stops the tap text.
	/// </summary>
	public void StopTapText()
	{
		StopCoroutine("ShowTapText");
		HUDMgr.Inst.quickMsgMgr.StopDelayedQuickMsg();
	}
	
	System.Collections.IEnumerator ShowTapText()
	{
		// waitActual is true, so this text queues behind a visible message instead of replacing
		// it.
		HUDMgr.Inst.quickMsgMgr.ShowQuickMsg("tap to start", true, 0, true, null);
		// Int Random.Range excludes 10, so repeats come every 7 to 9 seconds until StopTapText.
		yield return new WaitForSeconds(Random.Range(7, 10));
		StartCoroutine("ShowTapText");
	}

}
