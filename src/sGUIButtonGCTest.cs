/*
 * On press, runs the base action, then GameMgr.Inst.TestUpdateGC.
 */
using UnityEngine;

public class sGUIButtonGCTest : sGUIButton {
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.TestUpdateGC();
	}
	
}
