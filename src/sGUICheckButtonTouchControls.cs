using UnityEngine;

/// <summary>
/// Touch controls default to off.
/// </summary>
public class sGUICheckButtonTouchControls : sGUICheckButton {

	
	protected override void Awake () {
		// initialState must be set before base.Awake reads it.
		initialState = false;
		
		base.Awake();
	}
	
	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	protected override void Start () {
		base.Start();
		
		if (doSaveToPrefs) {
			GameMgr.Inst.SetTouchControls (GetIsChecked());
		}
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.SetTouchControls (GetIsChecked());
	}
	
	
	// Show action for the GUIButton
	public override void Show() {
		base.Show();
		
		if( buttonTextTransl )
		{
			// set text
			buttonTextTransl.SetText (TranslationEngine.Instance.Trans["touch controls"]);
		}
	}
	
}
