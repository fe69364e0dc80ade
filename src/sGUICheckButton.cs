using UnityEngine;

/// <summary>
/// On/off toggle saved as 1 or 0 under "Options" plus the GameObject name.
/// </summary>
public class sGUICheckButton : sGUIButton {

	public bool		doSaveToPrefs;
	public bool		initialState;
	
	private Material	checkedMat;
	private Material	uncheckedMat;
	
	protected bool		isChecked;
	
	
	/// <summary>
	/// A stored value wins; otherwise initialState is written as the default. Base Awake is not
	/// called.
	/// </summary>
	protected override void Awake () {
		// Unsaved, the button starts in its initial state; saved, the stored value wins.
		isChecked = initialState;
		if (doSaveToPrefs) {
			if ( PlayerPrefs.HasKey ("Options"+name) ) {
				if (PlayerPrefs.GetInt ("Options"+name) == 1) {
					isChecked = true;
				} else {
					isChecked = false;
				}
			} else {
				if ( initialState ) {
					PlayerPrefs.SetInt ("Options"+name, 1);
					isChecked = true;
				} else {
					PlayerPrefs.SetInt ("Options"+name, 0);
					isChecked = false;
				}
				
				PlayerPrefs.Save();
			}
		}
	}
	
	
	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	protected override void Start () {
		// Start runs after Awake, so the materials follow the loaded state.
		SetMaterials();
	}
	
	
	/// <summary>
	/// While pressed, the button shows the material of the opposite state.
	/// </summary>
	protected override void PressButton () {
		if (!locked && !isPressed) {
			isPressed = true;
			isLatched = true;
			
			for (i=0; i<activeRenderers.Length; i++) {
				activeRenderers[i].renderer.sharedMaterial = uncheckedMat;
			}
		} 
	}
	
	
	/// <summary>
	/// Does not call the base ExecuteButton.
	/// </summary>
	public override void ExecuteButton () {
		
		// set checked variable
		isChecked = !isChecked;
		if (doSaveToPrefs) {
			if (isChecked) {
				PlayerPrefs.SetInt ("Options"+name, 1);
			} else {
				PlayerPrefs.SetInt ("Options"+name, 0);
			}
			
			PlayerPrefs.Save();
		}
		
		// Must run before ReleaseButton, which applies checkedMat.
		SetMaterials();
		
		// release button and keep it latched
		ReleaseButton(false);
	}
	
	
	/// <summary>
	/// Plays the button sound by default.
	/// </summary>
	public override void ReleaseButton (bool keepLatched){
		ReleaseButton (keepLatched, true);
	}
	
	
	public override void ReleaseButton (bool keepLatched, bool doPlaySound){
		if ( doPlaySound )
		{
			sGUIMgr.Inst.PlayButtonAudio();
		}
		
		if (locked) {
			ActivateLockedButton(true);
		} else {
			ActivateLockedButton(false);
			
			for (i=0; i<activeRenderers.Length; i++) {
				activeRenderers[i].renderer.sharedMaterial = checkedMat;
			}
			
			isPressed = false;
			isLatched = keepLatched;
		}
	}
	
	
	// Set materials depending on whether the checkbutton is checked or not
	private void SetMaterials (){
		// Checked shows the released material and unchecked shows the pressed one.
		if (isChecked) {
			checkedMat = parentGUI.releasedMat;
			uncheckedMat = parentGUI.pressedMat;
		} else {
			checkedMat = parentGUI.pressedMat;
			uncheckedMat = parentGUI.releasedMat;
		}
	}
	
	
	public bool GetIsChecked () {
		return isChecked;
	}
	
}
