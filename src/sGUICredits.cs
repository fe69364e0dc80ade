/*
 * Credits screen that sets a title formatted with the bundle version and the credits text, and
 * replays the text animation from its start.
 */
using UnityEngine;

public class sGUICredits : sGUIStatic
{
	public Animation textAnimation; 
	
	public sGUIButton webButton;
	public sGUIButton twitterButton;
	
	protected void Start()
	{
		base.Start();
		AddButton(webButton);
		AddButton(twitterButton);
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		textTranslTitle.SetText(string.Format(TranslationEngine.Instance.Trans["credits title"], GameMgr.Inst.bundleVersion));
		textTransl.SetText(TranslationEngine.Instance.Trans["credits text"]);
		
		// Stopping, rewinding and sampling first puts the clip at frame zero, so every show
		// restarts it.
		textAnimation.wrapMode = WrapMode.Once;
		textAnimation.Stop();
		textAnimation.Rewind();
		textAnimation.Sample();
		textAnimation.Play();
	}
	
	public override void HideGUI()
	{
		textAnimation.Play();	
		textAnimation.Rewind();
		textAnimation.Sample();
		textAnimation.Stop();
	}
}
