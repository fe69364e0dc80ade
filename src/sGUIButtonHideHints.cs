using UnityEngine;

/// <summary>
/// Sets ShowHints to 0 and returns to the caller GUI.
/// </summary>
public class sGUIButtonHideHints : sGUIButton {
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		PlayerPrefs.SetInt ("ShowHints", 0);
		PlayerPrefs.Save();
		
		// go back to the caller GUI
		parentGUI.GoBack();
	}
	
}
