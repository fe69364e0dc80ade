/*
 * On press, optionally starts menu music and hides the main camera, then pushes calleeGUI through
 * the GUI manager.
 */
using UnityEngine;

public class sGUIButtonShowGUI : sGUIButton {
	
	
	public	sGUI		calleeGUI;
	
	public	bool		startMenuMusic			= false;
	public	bool		hideMainCamera			= false;
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		if (startMenuMusic) {
			GameMgr.Inst.PlayMenuMusic();
		}
		
		if (hideMainCamera) {
			sGUIMgr.Inst.SetMainCamera (false);
		}
		
		sGUIMgr.Inst.PushGUI (calleeGUI);
	}
	
}
