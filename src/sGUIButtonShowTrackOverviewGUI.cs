/*
 * Follows the sGUIButtonShowGUI press sequence, then starts the tap text on GameMgr's ready-go GUI
 * once calleeGUI is pushed.
 */
using UnityEngine;

public class sGUIButtonShowTrackOverviewGUI : sGUIButton {
	
	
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
		GameMgr.Inst.readyGoGUI.StartTapText();
	}
	
}
