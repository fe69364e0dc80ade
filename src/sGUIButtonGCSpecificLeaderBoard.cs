/*
 * Runs only the base button behaviour on press, adding nothing.
 */
using UnityEngine;

public class sGUIButtonGCSpecificLeaderBoard : sGUIButton {
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
	}
	
}
