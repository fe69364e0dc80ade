/*
 * Multi button whose ExecuteButton is empty, so executing does nothing, not even releasing.
 */
using UnityEngine;

public class sGUIButtonArrowFader : sGUIButtonMulti {
	public override void ExecuteButton ()
	{
	}
	
	
}
