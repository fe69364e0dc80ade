/*
 * Turns the selected segment into a music volume from 0 to 1, stores it in GameMgr.savedVolumeFac
 * and applies it. Show sets the translated label.
 */
using UnityEngine;

public class sGUIButtonVolume : sGUIButtonMulti {
	
	private float	volFac;
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		if (actualId == 0) {
			GameMgr.Inst.savedVolumeFac = 0;
		} else {
			// With 3 sub-buttons, id 1 gives 1/2*1 = 0.5 and id 2 gives 1.
			GameMgr.Inst.savedVolumeFac = 1.0f/(subButtons.Length-1) * actualId;
		}
		
		GameMgr.Inst.SetMusicVolume (GameMgr.Inst.savedVolumeFac);
	}
	
	// Show action for the GUIButton
	public override void Show() {
		base.Show();
		
		if( buttonTextTransl )
		{
			buttonTextTransl.SetText (TranslationEngine.Instance.Trans["music"]);
		}
	}
	
}
