/*
 * Pause screen that registers five buttons in Awake. On show it sets the translated title, calls
 * FilmJaggy(false) on the scrolling camera and shows the back button.
 */
using UnityEngine;

public class sGUIPause : sGUIStatic
{
	public TextMesh title;
	
	public sGUIButton continueButton;
	public sGUIButton restartButton;
	public sGUIButton optionsButton;
	public sGUIButton homeButton;
	public sGUIButton tracksButton;
	
	protected void Awake()
	{
		base.Awake();
		AddButton(continueButton);
		AddButton(restartButton);
		AddButton(optionsButton);
		AddButton(homeButton);
		AddButton(tracksButton);
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		textTranslTitle.SetText(TranslationEngine.Instance.Trans["pause title"]);
		
		GameMgr.Inst.CameraScrolling.FilmJaggy(false);
		
		ShowBackButton(true);
	}

}
