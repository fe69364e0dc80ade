/*
 * Shows only the current character's name texture and moves it onto the placeholder's position.
 */
using UnityEngine;

public class sGUIElemKartName : sGUIElem {

	public	GameObject	kartNamePlaceHolder;
	
	
	public override void Show() {
		GameMgr.Inst.charsMgr.HideAllNameTex();
		GameMgr.Inst.charsMgr.actualChar.ShowNameTex();
		
		// place name texture
		GameMgr.Inst.charsMgr.actualChar.nameTex.transform.position = kartNamePlaceHolder.transform.position;
	}
	
}
