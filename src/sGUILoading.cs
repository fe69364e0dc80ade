/*
 * Loading screen showing translated loading text and a re-translated logo on each show.
 */
using UnityEngine;

public class sGUILoading : sGUIStatic
{
	public ObjTransl logoTransl;

	public override void ShowGUI()
	{
		base.ShowGUI();
		
		textTransl.SetText(TranslationEngine.Instance.Trans["loading"]);
		
		logoTransl.Translate();
	}
	
}
