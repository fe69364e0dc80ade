/*
 * Options screen that registers language and pro-mode buttons in Start, sets its translated title
 * on show, and reports back reachability from an inspector flag.
 */
using UnityEngine;

public class sGUIOptions : sGUIStatic
{		
	public bool isBackReacheable;
	
	public sGUIButton langButton;
	
	public sGUICheckButton proModeButton;

	protected void Start()
	{
		base.Start();
		AddButton(langButton);
		AddButton(proModeButton);
	}
	
	public override bool IsBackReacheable()
	{
		return isBackReacheable;
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		textTranslTitle.SetText(TranslationEngine.Instance.Trans["options title"]);
	}
}
