/*
 * Rating prompt screen whose text is filled once in Awake with a fixed English message.
 */
using UnityEngine;

public class sGUIRateIt : sGUIStatic
{
	protected void Awake()
	{
		base.Awake();
		
		text.text = "If yes, please rate it 5 stars\non the App Store!\n\nThat helps us keeping AeroDrift\ncontinuosly improved!\n\nThank you so much!!";
	}
}
