/*
 * On press, optionally starts menu music and hides the main camera, then pushes themesGUI through
 * the GUI manager.
 */
using UnityEngine;

public class sGUIButtonPlay : sGUIButton {
	
	public sGUI	themesGUI;
	
	public bool	startMenuMusic			= false;
	public bool	hideMainCamera			= false;
	
	private int		countTmp;
	
	
	void Awake () {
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
		
		sGUIMgr.Inst.PushGUI (themesGUI);
	}
	

}
