/*
 * Options screen that registers the iPad control-position button and hides it when shown on any
 * non-iPad device.
 */
using UnityEngine;

public class sGUIControlsOptions : sGUIStatic
{
	public sGUIButton iPadControlPositionButton;
	
	protected void Awake()
	{
		base.Awake();		
		AddButton(iPadControlPositionButton);
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		if(GameMgr.Inst.GetDeviceGeneration()!=GameMgr.iDevice.iPad)
			iPadControlPositionButton.gameObject.SetActive(false);
	}
}
