/*
 * On press, shows the ready-go sequence and exits the GUI.
 */
using UnityEngine;

public class sGUIButtonStartRace : sGUIButton {
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.readyGoGUI.ShowReadyGo();
		sGUIMgr.Inst.ExitGUI();
	}
}
