/*
 * Time-over screen that registers restart and home buttons, sets translated title and text, and
 * makes cartCtrl's rigidbody kinematic.
 */
using UnityEngine;

public class sGUIGameOver : sGUIStatic
{
	public sGUIButton restartButton;
	
	public sGUIButton homeButton;
	
	
	protected void Start()
	{
		base.Start();
		AddButton(restartButton);
		AddButton(homeButton);
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		textTranslTitle.SetText(TranslationEngine.Instance.Trans["time over title"]);
		textTransl.SetText(TranslationEngine.Instance.Trans["time over text"]);
		
		GameMgr.Inst.cartCtrl.rigidbody.isKinematic=true;
	}
}
