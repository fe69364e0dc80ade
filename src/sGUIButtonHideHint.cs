using UnityEngine;

/// <summary>
/// Closes the hint; input stays off for a moment after the hint is shown.
/// </summary>
public class sGUIButtonHideHint : sGUIButton {
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		parentGUI.GoBack();
	}
	
	
	public override void Show (){
		// the button apparently scaled up at times, apparently because of some lag in the Push call in HintsMgr
		// we need userinput to be inactive for a short delay
		gameObject.collider.enabled = false;
		// base.Show runs only after the 1.2 second delay, together with turning the collider back
		// on.
		Invoke ( "DelayedShow", 1.2f);
	}
	
	
	private void DelayedShow (){
		gameObject.collider.enabled = true;
		
		base.Show();
	}
	
}
