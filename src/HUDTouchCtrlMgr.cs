/*
 * Manages the touch buttons for pushing the cart back and forward and for jumping, and the arrow
 * graphics drawn on them. It is a singleton found by tag. Callers enable the buttons, show or hide
 * their textures, place the arrows and stretch the buttons by one factor, and set an alpha.
 * SetArrowTransp should run before SetDarkControls or SetLightControls, because those reuse the
 * stored alpha.
 */
using UnityEngine;

public class HUDTouchCtrlMgr: MonoBehaviour {
    public GUIButton pushBack;//button pushing cart backward
    public GUIButton pushForw;//button pushing cart forward
	public GUIButton jump;//button causing cart to jump vertically
	
	public GameObject arrowBack;//arrow showing on back button
	public GameObject arrowForw;//arrow showing on forw button
	public GameObject arrowJumpL;//arrows showing on jump button
	public GameObject arrowJumpR;
	
	private static HUDTouchCtrlMgr instance;
	
	/// <summary>
	/// Last alpha passed to SetArrowTransp; it stays 0 until that is called.
	/// </summary>
	private float actualAVal;
	private Color darkColor;
    private Color lightColor = Color.white;
	
	/// <summary>
	/// Finds the object tagged HUDTouchMgrTag on first access and caches its component; later
	/// accesses reuse the cached reference.
	/// </summary>
	public static HUDTouchCtrlMgr Inst {
		get {
			if( instance == null )
            instance = GameObject.FindGameObjectWithTag( "HUDTouchMgrTag" ).GetComponent<HUDTouchCtrlMgr>();
			return instance;
		}
	}

  private void Awake () {
		instance = Inst;
	}
	
  void Start () {
    HideAll();
  }

  public void HideAll () {
  }
	
	/// <summary>
	/// Button state and texture visibility are set separately. Textures only change while HUD
	/// controls are on, because the one-argument overload does not force.
	/// </summary>
	public void ActivateAllCtrlsButtons ( bool enableButton, bool showTex ) {
		pushBack.enabled = enableButton;
		pushForw.enabled = enableButton;
		ShowHUDControls(showTex);
		jump.enabled = enableButton;
	}
	
	public void SetControlPosition ( float fac ) {
		var baseArrowTransform = arrowBack.GetComponent<HUDArrowTransform>();
		// Each arrow keeps its x and z and gets y = stored base + shared offset × fac, e.g. base
		// 10, offset 5, fac 2 gives 20. The value is absolute, so repeated calls do not add up.
		arrowBack.transform.position = new Vector3(arrowBack.transform.position.x,
		                                           baseArrowTransform.baseYPos + HUDArrowTransform.yArrowOffset * fac,
		                                           arrowBack.transform.position.z);
		baseArrowTransform = arrowForw.GetComponent<HUDArrowTransform>();
		arrowForw.transform.position = new Vector3(arrowForw.transform.position.x,
		                                           baseArrowTransform.baseYPos + HUDArrowTransform.yArrowOffset * fac,
		                                           arrowForw.transform.position.z);
		baseArrowTransform = arrowJumpL.GetComponent<HUDArrowTransform>();
		arrowJumpL.transform.position = new Vector3(arrowJumpL.transform.position.x,
		                                            baseArrowTransform.baseYPos + HUDArrowTransform.yArrowOffset * fac,
		                                            arrowJumpL.transform.position.z);
		baseArrowTransform = arrowJumpR.GetComponent<HUDArrowTransform>();
		arrowJumpR.transform.position = new Vector3(arrowJumpR.transform.position.x,
		                                            baseArrowTransform.baseYPos + HUDArrowTransform.yArrowOffset * fac,
		                                            arrowJumpR.transform.position.z);
		
		pushBack.GetComponent<HUDButtonStretcher>().SetGUITexturePixelInset(fac);
		pushForw.GetComponent<HUDButtonStretcher>().SetGUITexturePixelInset(fac);
		jump.GetComponent<HUDButtonStretcher>().SetGUITexturePixelInset(fac);
	}
	
	public void ShowHUDControls ( bool doShow, bool force ) {
		// Without force, nothing changes while the game manager reports HUD controls off.
		if( GameMgr.Inst.HUDControlsAreOn() || force == true ) {
			pushBack.ShowTex(doShow);
			pushForw.ShowTex(doShow);
			jump.ShowTex(doShow);
		}
	}
	
	public void ShowHUDControls ( bool doShow ) {
		ShowHUDControls( doShow, false );
	}
	
	public void SetArrowTransp ( float aVal ) {
		actualAVal = aVal;
		
		SetArrowColor(pushBack);
		SetArrowColor(pushForw);
		SetArrowColor(jump);
	}
	
	void SetArrowColor ( GUIButton button ) {
		foreach(GameObject texObj in button.guiTexs) {
			var tmpRend = texObj.GetComponent<Renderer>();
			// Rebuilds the colour from the material's current RGB with the stored alpha; using
			// material rather than sharedMaterial gives each renderer its own copy.
			tmpRend.material.SetColor("_Color", new Color(tmpRend.material.color.r, tmpRend.material.color.g, tmpRend.material.color.b, actualAVal));
		}
	}
	
	public void SetDarkControls () {
		darkColor.a = actualAVal;
		// Uses sharedMaterial, so every object sharing this material gets the tint, not only these
		// arrows.
		arrowBack.GetComponent<Renderer>().sharedMaterial.SetColor("_Color", darkColor);
		arrowForw.GetComponent<Renderer>().sharedMaterial.SetColor("_Color", darkColor);
		arrowJumpL.GetComponent<Renderer>().sharedMaterial.SetColor("_Color", darkColor);
		arrowJumpR.GetComponent<Renderer>().sharedMaterial.SetColor("_Color", darkColor);
	}
	
	public void SetLightControls () {
		lightColor.a = actualAVal;
		arrowBack.GetComponent<Renderer>().sharedMaterial.SetColor("_Color", lightColor);
		arrowForw.GetComponent<Renderer>().sharedMaterial.SetColor("_Color", lightColor);
		arrowJumpL.GetComponent<Renderer>().sharedMaterial.SetColor("_Color", lightColor);
		arrowJumpR.GetComponent<Renderer>().sharedMaterial.SetColor("_Color", lightColor);
	}
}
