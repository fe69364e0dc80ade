using UnityEngine;

/// <summary>
/// Applies the checked state to in-air rotation inversion.
/// </summary>
public class sGUICheckButtonInvertRotation : sGUICheckButton {

	
	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	protected override void Start () {
		base.Start();
		
		if (doSaveToPrefs) {
			GameMgr.Inst.InvertInAirRotationControl (GetIsChecked());
		}
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.InvertInAirRotationControl (GetIsChecked());
	}
	
}
