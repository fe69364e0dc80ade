/*
 * Abstract base for the game's menu screens. Subclasses implement input hit tests, show, hide,
 * reset and back navigation. Awake hides the screen's camera and its touch-mode elements, and
 * turns psmElem on.
 */
using UnityEngine;

public abstract class sGUI : MonoBehaviour
{
	public bool isTopLevelGUI = false;
	public Transform cameraPos;
	public bool immediateShow=false;
	public bool restoreCameraPos;
	public Material pressedMat;
	public Material releasedMat;
	
	public GameObject psmElem;
	public GameObject touchOnlyElem;
	public GameObject touchAndKeyElem;
	
	public sGUIButton[] registeredButtons;
	
	int k;

	public abstract bool CheckMousePos(Collider coll);
	public abstract bool CheckTouch(Collider coll, Touch actualTouch);
	public abstract void ShowGUI();
	public abstract void HideGUI();
	public abstract void ResetGUI();
	public abstract void GoBack();
	public abstract bool IsBackReacheable();
	
	protected void Awake()
	{
		if(cameraPos)
		{
			// The Camera is searched on cameraPos and its children, so cameraPos must carry one or
			// Awake throws.
			Camera tmp = cameraPos.GetComponentInChildren<Camera>();
			tmp.gameObject.SetActive(false);
		}
		
		if(touchOnlyElem)
			touchOnlyElem.SetActive(false);
		
		if(touchAndKeyElem)
			touchAndKeyElem.SetActive(false);
	
		if(psmElem)
			psmElem.SetActive(true);
	}
	
	protected void Start()
	{
		
	}
	
	// Some rare guis may require to react to input as soon as they are instantiated
	public virtual void CheckPhysicalButtons()
	{
		// Polls every registered button in array order, using the shared field k as the index.
		for(k=0; k<registeredButtons.Length; k++)
			registeredButtons[k].CheckPhysButton();
	}
}
