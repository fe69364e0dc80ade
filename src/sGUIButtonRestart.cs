/*
 * On press, reloads the currently loaded level by its name.
 */
using UnityEngine;

public class sGUIButtonRestart : sGUIButton {

	
	public override void ExecuteButton () {
		base.ExecuteButton();

		GameMgr.Inst.Load (Application.loadedLevelName);
	}

}
