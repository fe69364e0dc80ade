/*
 * On press, opens the configured url with Application.OpenURL.
 */
using UnityEngine;

public class sGUIButtonOpenURL : sGUIButton {


	public	string	url;


	public override void ExecuteButton () {
		base.ExecuteButton();
		
		Application.OpenURL (url);
	}

}
