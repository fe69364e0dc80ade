/*
 * Applies per-scene settings at Start: when a GameMgr exists it sets the control buttons,
 * crossfades to track music if startBgMusic is set and, in race mode, sets up the lap indicator
 * with laps. It then hides the pause button and banner and resets the time scale.
 */
using UnityEngine;

public class LevelMgr : MonoBehaviour
{
    public CartMode cartMode;
	
	public BgMusicMgr trackMusic;
	
	public bool lockRotation = false;
	
	public bool canRotate = true;
	public bool canJump = true;
	public bool canPush = true;
    public bool activateAllCmds = true;
	
	public bool startBgMusic = true;
	
	public int laps = 3;

    public LevelMgr()
    {
    }

    public void Start()
    {
        GameMgr gMgr = FindObjectOfType(typeof(GameMgr)) as GameMgr;

        if (gMgr)
        {
            HUDTouchCtrlMgr.Inst.ActivateAllCtrlsButtons(activateAllCmds, false);
			
			if (startBgMusic)
			{
				// A null clip keeps the track music's current clip; true requests a fade from the
				// menu music.
				GameMgr.Inst.PlayTrackMusic(null, true);
			}
			
			if (cartMode == CartMode.Race)
			{
				HUDMgr.Inst.lapsInd.Init(1, laps);
			}
        }
		
        // Hides the pause button
        HUDMgr.Inst.pause.enabled = false;
        HUDMgr.Inst.pause.ShowTex(false);
        HUDMgr.Inst.banner.SetActive(false);

        Time.timeScale = 1f;
    }
}
