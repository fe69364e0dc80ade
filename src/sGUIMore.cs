/*
 * Registers the rate-it button and hides it on show once PlayerPrefs records a rating for this
 * bundle version; back reachability is an inspector flag.
 */
using UnityEngine;

public class sGUIMore : sGUIStatic
{
	public GameObject rateItButton;
	
	public bool isBackReacheable;
	
	public override bool IsBackReacheable()
	{
		return isBackReacheable;
	}
	
	protected void Awake()
	{
		base.Awake();
		AddButton(rateItButton.GetComponent<sGUIButton>());
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		if(PlayerPrefs.GetInt("AppIsRated"+GameMgr.Inst.bundleVersion)==1)
			rateItButton.GetComponent<sGUIButton>().Hide();
	}
}
