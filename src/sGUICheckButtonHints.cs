/*
 * Check button stored under the ShowHints key instead of the per-name Options key. Awake loads
 * that key or seeds it from initialState.
 */
using UnityEngine;

public class sGUICheckButtonHints : sGUICheckButton {
	
	
	protected override void Awake () {
		// Unsaved, the button starts in its initial state; saved, the stored value wins.
		isChecked = initialState;
		if (doSaveToPrefs) {
			if ( PlayerPrefs.HasKey ("ShowHints") ) {
				if (PlayerPrefs.GetInt ("ShowHints") == 1) {
					isChecked = true;
				} else {
					isChecked = false;
				}
			} else {
				if ( initialState ) {
					PlayerPrefs.SetInt ("ShowHints", 1);
					isChecked = true;
				} else {
					PlayerPrefs.SetInt ("ShowHints", 0);
					isChecked = false;
				}
				
				PlayerPrefs.Save();
			}
		}
	}
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
			// The base call has already toggled isChecked, so this stores the new state, whether
			// or not doSaveToPrefs is set.
			if ( GetIsChecked() ) {
				PlayerPrefs.SetInt ("ShowHints", 1);
			} else {
				PlayerPrefs.SetInt ("ShowHints", 0);
			}
			
			PlayerPrefs.Save();
	}
}
