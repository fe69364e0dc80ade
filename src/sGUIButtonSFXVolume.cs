/*
 * Turns the selected segment into an SFX volume from 0 to 1. Show sets the translated label.
 */
using UnityEngine;

public class sGUIButtonSFXVolume : sGUIButtonMulti {
	
	
	private float	volFac;
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		if (actualId == 0) {
			volFac = 0;
		} else {
			// With 5 sub-buttons, id 2 gives 1/4*2 = 0.5 and id 4 gives 1.
			volFac = 1.0f/(subButtons.Length-1) * actualId;
		}

		GameMgr.Inst.sfxMgr.SetSFXVolume (volFac);
	}
	
	// Show action for the GUIButton
	public override void Show() {
		base.Show();
		
		if( buttonTextTransl )
		{
			buttonTextTransl.SetText (TranslationEngine.Instance.Trans["sfx"]);
		}
	}
	
}
