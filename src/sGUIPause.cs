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
		
		// Stores the current GUI camera position for later restore, or clears it.
		if(restoreCameraPos)
		{
			sGUIMgr.Inst.SetLastCameraPos(sGUIMgr.Inst.guiCameraScrolling.GetGUICameraPos());
		}
		else
		{
			sGUIMgr.Inst.SetLastCameraPos(null);
		}
		
		if(immediateShow)
			sGUIMgr.Inst.guiCameraScrolling.SetNewGUICameraPosImmediate(cameraPos);
		else
			sGUIMgr.Inst.guiCameraScrolling.SetNewGUICameraPos(cameraPos);
		
		// Turns off the jaggy filming the main menu turns on.
		GameMgr.Inst.CameraScrolling.FilmJaggy(false);
		
		ShowBackButton(true);
	}

}
