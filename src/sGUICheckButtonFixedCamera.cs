using UnityEngine;

/// <summary>
/// Applies the checked state to the side camera's fixed camera setting.
/// </summary>
public class sGUICheckButtonFixedCamera : sGUICheckButton {

	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	protected override void Start () {
		base.Start();
		
		// Applied at start only when the state comes from prefs.
		if (doSaveToPrefs) {
			GameMgr.Inst.sideCamera.SetFixedCamera (GetIsChecked());
		}
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.sideCamera.SetFixedCamera (GetIsChecked());
	}
	
	
	// Show action for the GUIButton
	public override void Show() {
		base.Show();
		
		if( buttonTextTransl )
		{
			// set text
			buttonTextTransl.SetText (TranslationEngine.Instance.Trans["easy camera"]);
		}
	}
	
}
