/*
 * Popup shown in front of the local GUI camera. ShowGUI reparents it under that camera 150 units
 * ahead, plays its animation and shows its buttons and elements. HideGUI restores the saved
 * parent, deactivates it, disables the camera and calls PopGUI.
 */
using UnityEngine;

public class sGUILocal : sGUIStatic
{
	Animation animation;
	Transform parentTmp;
	
	protected void Awake()
	{
		base.Awake();
		
		animation = GetComponent<Animation>();
	}
	
	protected void Start()
	{
		// Missing button materials fall back to the shared pair on sGUIMgr.
		if(!pressedMat)
			pressedMat = sGUIMgr.Inst.pressedMat;
		if(!releasedMat)
			releasedMat = sGUIMgr.Inst.releasedMat;
	}
	
	public override void HideGUI()
	{
		// parentTmp is only set in ShowGUI, so hiding is meant to follow a show.
		transform.parent = parentTmp;
		gameObject.SetActive(false);
		sGUIMgr.Inst.guiLocalCamera.enabled = false;
		
		sGUIMgr.Inst.PopGUI();
	}
	
	public override void ShowGUI()
	{
		parentTmp = transform.parent;
		transform.parent = sGUIMgr.Inst.guiLocalCamera.transform;
		
		transform.localPosition = Vector3.forward*150f;
		
		gameObject.SetActive(true);
		
		sGUIMgr.Inst.guiLocalCamera.gameObject.SetActive(true);
		cameraPos.gameObject.SetActive(false);
		
		animation.Play();
		
		sGUIMgr.Inst.guiLocalCamera.enabled = true;
		
		ShowButtons();
	
		for(i=0; i< registeredElems.Length; i++)
		{
			registeredElems[i].Show();
		}
	}
	
	
	public override void ResetGUI()
	{
	}
	
	public override void GoBack()
	{
		HideGUI();
	}
	
	public override bool IsBackReacheable()
	{
		return false;
	}
	
	
}
