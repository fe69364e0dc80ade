/*
 * On press, loads the scene named by sceneName through GameMgr.
 */
using UnityEngine;

public class sGUIButtonLoad : sGUIButton {

	
	public string	sceneName;


	public override void ExecuteButton () {
		base.ExecuteButton();

		GameMgr.Inst.Load (sceneName);
	}
	
}
