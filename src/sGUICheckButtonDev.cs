using UnityEngine;

/// <summary>
/// Copies the checked state to CommonStuff.DEV.
/// </summary>
public class sGUICheckButtonDev : sGUICheckButton {

	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	protected override void Start () {
		base.Start();
		
		if (doSaveToPrefs) {
			CommonStuff.DEV = GetIsChecked();
		}
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		CommonStuff.DEV = GetIsChecked();
	}
}
