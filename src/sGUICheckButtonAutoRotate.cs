using UnityEngine;

/// <summary>
/// The game setting is the opposite of the checked state.
/// </summary>
public class sGUICheckButtonAutoRotate : sGUICheckButton {

	public TextMeshTransl	buttonNoteTransl;
	
	
	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	protected override void Start () {
		// The setting is applied at start only when it is read from saved prefs.
		base.Start();
		
		if (doSaveToPrefs) {
			GameMgr.Inst.cartCtrl.SetAutoRotate (!GetIsChecked());
		}
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.cartCtrl.SetAutoRotate (!GetIsChecked());
	}
	
	
	// Show action for the GUIButton
	public override void Show() {
		base.Show();
		
		if( buttonTextTransl )
		{
			// set text
			buttonTextTransl.SetText (TranslationEngine.Instance.Trans["pro mode"]);
		}
		
		if ( buttonNoteTransl )
		{
			buttonNoteTransl.SetText ("("+TranslationEngine.Instance.Trans["ps vita only"]+")");
		}
	}
	
}
