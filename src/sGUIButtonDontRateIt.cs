using UnityEngine;

/// <summary>
/// Stores the rated flag per bundle version, so the prompt comes back after an update.
/// </summary>
public class sGUIButtonDontRateIt : sGUIButton {
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		PlayerPrefs.SetInt ("AppIsRated"+GameMgr.Inst.bundleVersion, 1);
		PlayerPrefs.Save();
		
		// go back to the caller GUI
		parentGUI.GoBack();
	}
	
}
