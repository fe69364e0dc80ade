/*
 * Releases the button, leaves the GUI, then unpauses the game.
 */
using UnityEngine;

public class sGUIButtonBackToGame : sGUIButton {
	public override void ExecuteButton ()
	{
		base.ExecuteButton ();
		
		sGUIMgr.Inst.ExitGUI();
		GameMgr.Inst.pauseMgr.UnPauseGame();
	}
}
