/*
 * On press, hides the GUI the GUI manager holds as actual.
 */
using UnityEngine;

public class sGUIButtonHide : sGUIButton {
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		sGUIMgr.Inst.actualGUI.HideGUI();
	}
	
}
