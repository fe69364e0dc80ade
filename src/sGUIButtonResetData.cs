/*
 * On press, clears saved game data through GameMgr.Inst.ClearData.
 */
using UnityEngine;

public class sGUIButtonResetData : sGUIButton {
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.ClearData();
	}
}
