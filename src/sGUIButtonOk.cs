/*
 * On press, returns to the previous GUI via the GUI manager.
 */
using UnityEngine;

public class sGUIButtonOk : sGUIButton {


	public override void ExecuteButton () {
		base.ExecuteButton();

		sGUIMgr.Inst.ShowPrevGUI();
	}

}
