using UnityEngine;

/// <summary>
/// Wide angle defaults to on.
/// </summary>
public class sGUICheckButtonWideAngle : sGUICheckButton {
	
	
	protected override void Awake () {
		// initialState must be set before base.Awake reads it.
		initialState = true;
		
		base.Awake();
	}
	
	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	protected override void Start () {
		base.Start();
		
		if (doSaveToPrefs) {
			GameMgr.Inst.SetWideAngle (GetIsChecked());
		}
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.SetWideAngle (GetIsChecked());
	}
	
	
	// Show action for the GUIButton
	public override void Show() {
		base.Show();
		
		if( buttonTextTransl )
		{
			// set text
			buttonTextTransl.SetText (TranslationEngine.Instance.Trans["wide angle"]);
		}
	}
	
}
