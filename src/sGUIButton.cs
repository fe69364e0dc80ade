/*
 * Base GUI button. A touch on its collider presses it and swaps activeRenderers to a pressed
 * material; lifting the touch executes it, which restores the released material and plays the
 * click sound. Each material falls back to the parent GUI's when the button has none, and
 * ActivateLockedButton always uses the parent's, so SetGUI must come before Show or any press
 * whenever activeRenderers is non-empty. Subclasses override ExecuteButton and call the base
 * first, so the visual release comes before their action. Locking disables the collider and shows
 * lockedButton.
 */
using UnityEngine;

public class sGUIButton : MonoBehaviour {
	
	/// <summary>
	/// Picks the offset AlignCollider gives the centre when the collider grows.
	/// </summary>
	public enum ButtonCenter{
		Center,
		Left,
		Right,
		TopCenter,
		TopLeft,
		TopRight,
		BottomCenter,
		BottomLeft,
		BottomRight
	}
	
	public GameObject[] activeRenderers;	
	public Material pressedMat, releasedMat;
	public GameObject lockedButton;
	public GameObject buttonText;
	public TextMeshTransl buttonTextTransl;
	public ButtonCenter collAlignment = ButtonCenter.Center;
	[HideInInspector]
	public bool isPressed;
	public sGUIPhysButton vitaButtonIcon;
	public Vector3 iPadColliderSize;
	public bool playSound = true;
	
	protected bool isVisible;
	protected bool locked;
	[HideInInspector]
	public sGUIStatic parentGUI;
	protected int i;	
	protected Vector3 sizeTmp;
	protected Vector3 centerTmp;
	/// <summary>
	/// Extra fraction added to the collider size by AlignCollider, so 0.1 means 10 percent larger.
	/// </summary>
	protected float collFac = 0.1f;
		
	protected virtual void Awake(){
		
	}
	
	/// <summary>
	/// Grows the BoxCollider by collFac and sets its centre from the original size; the offsets are
	/// assigned, not added, so they assume the centre started at zero.
	/// </summary>
	protected virtual void AlignCollider(){
		BoxCollider tmpColl = GetComponent<BoxCollider>();
		sizeTmp = tmpColl.size;
		tmpColl.size *= 1 + collFac;
		centerTmp = tmpColl.center;
		
		switch(collAlignment){
			case ButtonCenter.Left:
				// For a width of 2 the collider becomes 2.2 wide with centre x -0.1, so its edges
				// move from -1..1 to -1.2..1.0.
				centerTmp.x = sizeTmp.x * -collFac / 2f;
			break;
			case ButtonCenter.Right:
				centerTmp.x = sizeTmp.x * collFac / 2f;
			break;
			case ButtonCenter.TopCenter:
				centerTmp.y = sizeTmp.y * -collFac / 2f;
			break;
			case ButtonCenter.TopLeft:
				centerTmp.y = sizeTmp.y * -collFac / 2f;
				centerTmp.x = sizeTmp.x * -collFac / 2f;
			break;
			case ButtonCenter.TopRight:
				centerTmp.y = sizeTmp.y * -collFac / 2f;
				centerTmp.x = sizeTmp.x * collFac / 2f;
			break;
			case ButtonCenter.BottomCenter:
				centerTmp.y = sizeTmp.y * collFac / 2f;
			break;
			case ButtonCenter.BottomLeft:
				centerTmp.y = sizeTmp.y * collFac / 2f;
				centerTmp.x = sizeTmp.x * -collFac / 2f;
			break;
			case ButtonCenter.BottomRight:
				centerTmp.y = sizeTmp.y * collFac / 2f;
				centerTmp.x = sizeTmp.x * collFac / 2f;
			break;
		}
		// The z centre is always zeroed, whatever the alignment.
		centerTmp.z = 0;
		tmpColl.center = centerTmp;
	}

	protected virtual void Start(){
		//change collider size if in ipad
		if(GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad && iPadColliderSize != Vector3.zero){
			BoxCollider tmpColl = GetComponent<BoxCollider>();
			tmpColl.size = iPadColliderSize;
		}
		if(buttonTextTransl){
			CommonStuff.iPadStretchElem(buttonTextTransl.transform);
		}
	}	
	
	public void SetGUI(sGUIStatic gui){
		parentGUI = gui;
	}
	
	public virtual bool PressButtonMouse(Collider coll){
		// A mouse click executes at once, without first showing the pressed state.
		if(coll.Equals(collider)){
			ExecuteButton();
			return true;
		}	
		return false;
	}
	
	/// <summary>
	/// Set on press; it lets Moved and Stationary touches keep the button pressed and lets Ended
	/// execute it, so a touch that began elsewhere and ends here does nothing.
	/// </summary>
	protected bool isLatched;
	public virtual bool CheckTouch(Collider coll, Touch touch){
		if(coll.Equals(collider)){
			//press button just for show
			if(touch.phase == TouchPhase.Began || (isLatched && touch.phase == TouchPhase.Moved) || (isLatched && touch.phase == TouchPhase.Stationary) ){
				PressButton();
				return true;
			}
			//release and execute
			else if (isLatched && touch.phase == TouchPhase.Ended){
				ExecuteButton();
				return true;
			}
		}
		return false;
	}
	
	protected virtual void PressButton(){
		// Locked or already pressed buttons ignore the press, so repeated Moved or Stationary
		// touches change nothing.
		if(!locked && !isPressed){
			isPressed = true;
			isLatched = true;
			if(activeRenderers.Length > 0){
				for(i = 0; i < activeRenderers.Length; ++i){
					// The button's own material wins over the parent GUI's.
					if(pressedMat){
						activeRenderers[i].renderer.sharedMaterial = pressedMat;
					}
					else{
						activeRenderers[i].renderer.sharedMaterial = parentGUI.pressedMat;
					}
				}
			}
		}
	}
	
	public virtual void ExecuteButton(){
		// Releases without keeping the latch, with sound; subclasses add their action after
		// calling this.
		ReleaseButton(false);
	}
	
	public virtual void ReleaseButton(bool keepLatched){
		ReleaseButton(keepLatched, true);
	}
	
	public virtual void ReleaseButton(bool keepLatched, bool doPlaySound){
		// Sound needs both the button's playSound and the caller's doPlaySound; Show passes false,
		// so showing a button is silent.
		if(playSound && doPlaySound){
			sGUIMgr.Inst.PlayButtonAudio();
		}
		// The lock visuals are refreshed on every release, and the collider is turned back on when
		// unlocked.
		if(locked){
			ActivateLockedButton(true);
		}
		else{
			ActivateLockedButton(false);
		}
		if(activeRenderers.Length > 0){
			for(i = 0; i < activeRenderers.Length; ++i){
				if(releasedMat){
					activeRenderers[i].renderer.sharedMaterial = releasedMat;
				}
				else{
					activeRenderers[i].renderer.sharedMaterial = parentGUI.releasedMat;
				}
			}
		}
			
		isPressed = false;
		// With keepLatched true, a later Moved or Stationary touch on this collider presses the
		// button again.
		isLatched = keepLatched;
	}
	
	public void Hide(){
		// activeRenderers and the label are turned off one by one as well as this object.
		gameObject.SetActive(false);
		if(activeRenderers.Length > 0){
			for(i = 0; i < activeRenderers.Length; ++i){
				activeRenderers[i].SetActive(false);
			}
		}
		if(buttonTextTransl){
			buttonTextTransl.gameObject.SetActive(false);
		}
	}
	
	public virtual void Show(){
		gameObject.SetActive(true);
		if(activeRenderers.Length > 0){
			for(i = 0; i < activeRenderers.Length; ++i){
				activeRenderers[i].SetActive(true);
			}
		}
		if(buttonTextTransl){
			// The label stays hidden while the button is locked.
			if(!locked){
				buttonTextTransl.gameObject.SetActive(true);
			}
		}
		// A silent release resets the materials and the lock visuals to the released look.
		ReleaseButton(false, false);
	}
	
	public void ActivateLockedButton(bool doActivate){
		if(lockedButton){
			lockedButton.SetActive(doActivate);
		}
		if(collider){
			// While locked the collider is off, so no touch or click can reach the button.
			collider.enabled = !doActivate;
		}
		if(activeRenderers.Length > 0){
			for(i = 0; i < activeRenderers.Length; ++i){
				activeRenderers[i].SetActive(true);
				// Uses only the parent GUI's materials and ignores this button's own.
				activeRenderers[i].renderer.sharedMaterial = doActivate ? parentGUI.pressedMat : parentGUI.releasedMat;
			}
		}
		if(buttonTextTransl){
			buttonTextTransl.gameObject.SetActive(!doActivate);
		}
	}
	
	public bool IsLocked(){
		return locked;
	}
	
	public void CheckPhysButton(){
		// Forwards the check only when a vita icon is assigned.
		if(vitaButtonIcon){
			vitaButtonIcon.CheckPhysButton();
		}
	}
}
