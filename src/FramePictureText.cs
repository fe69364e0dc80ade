/*
 * Button whose Show also sets its label to the translation of themeNameID.
 */
using UnityEngine;

public class FramePictureText : sGUIButton {
		
	public string themeNameID;
	
	public override void Show ()
	{
		base.Show ();
		
		buttonTextTransl.SetText(TranslationEngine.Instance.Trans[themeNameID]);
	}
	
}
