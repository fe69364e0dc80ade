/*
 * Kart-select button bound to one character. On press it shows that kart and, if set, refreshes
 * the kart name element.
 */
using UnityEngine;

public class sGUIButtonKart : sGUIButton {
	
	
	public CharsMgr.CharName	charName;
	
	public sGUIElem				kartNameElem;
	
	
	protected override void Start (){
		base.Start();
	}
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		GameMgr.Inst.charsMgr.ShowKart (charName);
		if ( kartNameElem )
		{
			kartNameElem.Show();
		}
	}
	
	
	public override void Show() {
		// locked is set before base.Show so the base display uses it; afterwards a locked button's
		// renderers are deactivated.
		if ( GameMgr.Inst.charsMgr.CharIsAvailable (charName) ) {
			locked = false;
		} else {
			locked = true;
		}
		
		base.Show();
		
		if (locked) {
			for (i=0; i<activeRenderers.Length; i++) {
				activeRenderers[i].SetActive (false);
			}
		}
	}
	
}
