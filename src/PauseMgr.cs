using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This script controlls the general status of game behaivour, it can be temporary paused or not
/// </summary>
public class PauseMgr : MonoBehaviour
{
    private sGUIStatic pauseGUI;
    public string pauseGUIName;
    private float savedTimeScale;
    private bool quickMsgWasActive;
    private ArrayList regScripts;

/// <summary>
/// Creates a new list of registered scripts, when instantiated
/// </summary>
void Awake() {
    regScripts = new ArrayList(5);
}
    
    /// <summary>
    /// Raises the level was loaded event, used for clearing the list of registered objects
    /// </summary>
void OnLevelWasLoaded(int level)
{
    if (regScripts != null)
	    regScripts.Clear();
}    

/// <summary>
/// Pauses the game, saving the actual values and pausing time, physics, audio and synchronizing GUIs
/// </summary>
public void PauseGame()
{
    //pauses time and physics
    savedTimeScale = Time.timeScale;
	Time.timeScale = 0;
    // Interpolation is switched off while time is frozen and set back to Interpolate on resume.
    GameMgr.Inst.cart.rigidbody.interpolation = RigidbodyInterpolation.None;
    //stops the actual ready go effect
	if (GameMgr.Inst.readyGoGUI.IsShowGoActivated())
	{
		GameMgr.Inst.readyGoGUI.StopShowGo();
	}
	GameMgr.Inst.ActualGameStatus = GameStatus.Paused;
	GameMgr.Inst.GameTimer.Pause();		
    //diables the pause inputs and GUIs
	HUDMgr.Inst.pause.enabled = false;
	HUDMgr.Inst.pause.ShowTex(false);
    HUDTouchCtrlMgr.Inst.ShowHUDControls(false);
	HUDMgr.Inst.banner.SetActive(false);
    // The quick message's previous visibility is kept so it is reshown on resume only if it was
    // showing.
    quickMsgWasActive = HUDMgr.Inst.quickMsgMgr.ActivateMsg(false);
    //pushes the pause GUI
    sGUIMgr.Inst.PushGUI(GameObject.Find(pauseGUIName).GetComponent<sGUIStatic>());
    //call the script function PauseGame() for each object in the registered scripts list
    DoPauseRegisteredScripts();
}

/// <summary>
/// Unpauses the game, resuming time, physics, audio and sinchronizing the GUIs
/// </summary>
public void UnPauseGame()
{
    //resumes time and physics
    Time.timeScale = savedTimeScale;
    HUDMgr.Inst.banner.SetActive(true);
    GameMgr.Inst.GameTimer.ShowTime();
	HUDMgr.Inst.lapsInd.Show();
	if (SheepMgr.Inst.GetTotSheep() > 0)
	{
		HUDMgr.Inst.sheepInd.Show();
	}		
    GameMgr.Inst.cart.rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
    //enables the pause inputs
    HUDMgr.Inst.pause.enabled = true;
    HUDMgr.Inst.pause.ShowTex(true);
    HUDTouchCtrlMgr.Inst.ShowHUDControls(true);
	if (quickMsgWasActive)
	{
		HUDMgr.Inst.quickMsgMgr.ActivateMsg(true);
	}
	GameMgr.Inst.ActualGameStatus = GameStatus.Playing;
	GameMgr.Inst.GameTimer.UnPause();
	if (GameMgr.Inst.readyGoGUI.IsShowGoActivated())
	{
		GameMgr.Inst.readyGoGUI.ShowGo(false);
	}
    //call the script function UnpauseGame() for each object in the registered scripts list
    DoUnpauseRegisteredScripts();

    //Starts HinibitReadButtons coroutine
    StartCoroutine(GameMgr.Inst.cartCtrl.HinibitReadButtons());
	
} 
	
 /// <summary>
    /// Gets the pause status
    /// </summary>
    /// <returns>
    /// True(if game is paused), False(if game is not paused)
    /// </returns>
public bool IsGamePaused()
{ 
    // Pause state is read from the time scale, so any other code setting timeScale to 0 also reads
    // as paused.
    return (Time.timeScale == 0);
}   

/// <summary>
/// Ons the application pause.
/// </summary>
/// <param name='isPause'>
/// If pressed pause button.
/// </param>
void OnApplicationPause (bool isPause)
{
	// The second status test adds nothing once the first holds; pausing only happens from the
	// Playing state.
	if(isPause 
	&& GameMgr.Inst.ActualGameStatus == GameStatus.Playing 
	&& GameMgr.Inst.ActualGameStatus != GameStatus.Paused)
	{		
		PauseGame();
	}
}
	
/// <summary>
/// Enables pause inputs to be readed, calls PauseGame and UnPauseGame methods, when inputs are detected
/// </summary>	
void LateUpdate(){
    if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing)
    {
        if (HUDMgr.Inst.pause.GetButtonDown())
        {
            PauseGame();
        }
		
		else if(Input.GetButtonDown ("Start_Button")) {
			PauseGame();
		}
		
    }
}

    /// <summary>
    /// Registers any MonoBehaivour script in the list of needed objects
    /// </summary>
    /// <param name='pauseScript'>
    /// The mono behaivour script to be registered
    /// </param>
    public void RegisterPauseScript(MonoBehaviour pauseScript)
    {        
        regScripts.Add (pauseScript);
    }
	
	    /// <summary>
    /// Unregisters a mono behaivour script, in the list of the registered objects
    /// </summary>
    /// <param name='pauseScript'>
    /// The mono behaiovur script to be unregistered
    /// </param>
    public void UnregisterPauseScript(MonoBehaviour pauseScript)
    {
        regScripts.Remove(pauseScript);
    }

    /// <summary>
    /// Calls the script function Pause Game for every registered object
    /// </summary>
    private void DoPauseRegisteredScripts()
    {
        foreach (MonoBehaviour scriptObj in regScripts)
        {
            //call the function PauseGame in the script with a delay of 0 seconds. This allows the pause to be called at the end of the frame
            scriptObj.Invoke("PauseGame", 0);        
        }
    }

    /// <summary>
    /// Calls the script function Unpause Game for every registered object
    /// </summary>
    public void DoUnpauseRegisteredScripts()
    {
        foreach (MonoBehaviour scriptObj in regScripts)
        {
            //call the function UnpauseGame in the script with a delay of 0 seconds. This allows the unpause to be called at the end of the frame
            scriptObj.Invoke("UnpauseGame", 0);
        }        
    }
}
