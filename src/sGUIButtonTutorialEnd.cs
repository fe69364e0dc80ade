/*
 * On press, optionally starts menu music and hides the main camera. It then resets the parent
 * tutorial GUI and pushes mainGUI, then calleeGUI, so calleeGUI is pushed last.
 */
using UnityEngine;

public class sGUIButtonTutorialEnd : sGUIButton {
	
	public sGUI		mainGUI;
	public sGUI		calleeGUI;
	
	public bool		startMenuMusic			= false;
	public bool		hideMainCamera			= false;
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		if (startMenuMusic) {
			GameMgr.Inst.PlayMenuMusic();
		}
		
		if (hideMainCamera) {
			sGUIMgr.Inst.SetMainCamera (false);
		}
		
		// reset tutorial
		parentGUI.ResetGUI();
		
		// display widgets for "first time" tutorial
		sGUIMgr.Inst.PushGUI (mainGUI);
		sGUIMgr.Inst.PushGUI (calleeGUI);
	}
	
}
