using UnityEngine;
using System.Collections;

/// <summary>
/// Row of sub-buttons acting as a level selector, such as a volume bar.
/// </summary>
public class sGUIButtonMulti : sGUIButton {

	
	public bool			doSaveToPrefs;
	public int			initialVal			= 0;
	
	public GameObject[]	subButtons;
	
	protected int		touchedButtId;
	
	/// <summary>
	/// -1 means no value yet, so the first SetValue always repaints.
	/// </summary>
	protected int		actualId			= -1;


	protected override void Awake () {
		// A saved value replaces initialVal; otherwise initialVal is written as the default.
		if (doSaveToPrefs) {
			if ( PlayerPrefs.HasKey ("Options"+name) ) {
				initialVal = PlayerPrefs.GetInt ("Options"+name);
			} else {
				PlayerPrefs.SetInt ("Options"+name, initialVal);
				PlayerPrefs.Save();
			}
		}
		
		// Overrides the base Awake without calling it; only the collider is adjusted.
		AlignCollider();
	}
	
	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	protected override void Start () {
		// The base Start is not called here.
		StartCoroutine ( PostStart() );
	}
	
	
	// we want to initialize the value at the end of the frame so that SoundMgr is enabled and ready to accept values
	private IEnumerator PostStart (){
		yield return new WaitForEndOfFrame();
		
		// Initialize the value for the button
		SetValue (initialVal);
		// SaveValue also calls ExecuteButton, so subclasses apply the loaded value at startup.
		SaveValue();
	}
	
	
	// For some reason, when using childs in the GUI and mulitple touches, the collider gets misaligned, probably because it's a BoxCollider, so we need to align it again when starting
	protected override void AlignCollider (){
		// Each sub-button's collider is made taller by collFac; for example, collFac 0.2 gives 1.2
		// times the height. Every sub-button needs a BoxCollider.
		BoxCollider[] mmBoxColliders = new BoxCollider[subButtons.Length];
		for (int i=0; i<subButtons.Length; i++) {
			mmBoxColliders[i] = subButtons[i].GetComponent<BoxCollider>();
			sizeTmp = mmBoxColliders[i].size;
			sizeTmp.y *= (1.0f + collFac);
			mmBoxColliders[i].size = sizeTmp;
		}
	}
	
	
	public override bool CheckTouch (Collider coll, Touch touch) {
		
		// check if the touch corresponded to any of the subButtons
		for (touchedButtId=0; touchedButtId<subButtons.Length; touchedButtId++) {
			if (coll.Equals(subButtons[touchedButtId].collider)) {
				break;
			}
		}
		
		if (touchedButtId<subButtons.Length) {
			// While latched, dragging across the sub-buttons keeps changing the value.
			if (touch.phase == TouchPhase.Began || (isLatched && touch.phase == TouchPhase.Moved) ) {
				
				SetValue (touchedButtId);
				
				return true;
			}
		}
		
		// The value is saved and applied only when the touch ends, not on every drag step.
		if (isLatched && touch.phase == TouchPhase.Ended) {
			SaveValue();
		}
		
		return false;
	}
	
	
	// for editor
	public override bool PressButtonMouse (Collider coll) {
		
		// check if the touch corresponded to any of the subButtons
		for (touchedButtId=0; touchedButtId<subButtons.Length; touchedButtId++) {
			if (coll.Equals(subButtons[touchedButtId].collider)) {
				
				SetValue (touchedButtId);
				
				SaveValue();
				
				return true;
			}
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Sub-buttons 0 to buttId use the released material, the rest the pressed one; for example, 2
	/// out of 5 lights the first three.
	/// </summary>
	protected void SetValue (int buttId) {
		if (actualId != buttId) {	// Set button colors
			
			actualId = buttId;
			
			for (i=0; i<=actualId; i++) {
				subButtons[i].renderer.material = sGUIMgr.Inst.releasedMat;
			}
			
			for (i=actualId+1; i<subButtons.Length; i++) {
				subButtons[i].renderer.material = sGUIMgr.Inst.pressedMat;
			}
		}
	}
	
	
	protected void SaveValue () {
		if (doSaveToPrefs) {
			PlayerPrefs.SetInt ("Options"+name, actualId);
			PlayerPrefs.Save();
		}
		
		isLatched = false;
		
		// ExecuteButton runs every time the value is saved.
		ExecuteButton();
	}
		
	
	/// <summary>
	/// Empty so the base press behaviour does not run on each save.
	/// </summary>
	public override void ExecuteButton () {}
	
}
