using UnityEngine;

/// <summary>
/// Sets ShowHints to 1 and returns to the caller GUI.
/// </summary>
public class sGUIButtonHideHints : sGUIButton {
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		PlayerPrefs.SetInt ("ShowHints", 1);
		PlayerPrefs.Save();
		
		// go back to the caller GUI
		parentGUI.GoBack();
	}
	
}
