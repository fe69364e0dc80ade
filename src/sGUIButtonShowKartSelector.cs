/*
 * Follows the same press sequence as sGUIButtonShowGUI: optional menu music, optional hiding of
 * the main camera, then pushing calleeGUI. Awake and Show only call their base versions.
 */
using UnityEngine;

public class sGUIButtonShowKartSelector : sGUIButton {
	
	
	public	sGUI		calleeGUI;
	
	public	bool		startMenuMusic			= false;
	public	bool		hideMainCamera			= false;

	
	protected void Awake () {
		base.Awake();
	}	
	
	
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
	
	
	public override void Show() {
		base.Show();
	}
	
}
