/*
 * Main menu that registers its five buttons. On show it sets the game status to Paused, resets
 * Time.timeScale to 1 and calls FilmJaggy(true) on the scrolling camera.
 */
using UnityEngine;

public class sGUIMain : sGUIStatic
{
	public sGUIButton playButton;
	public sGUIButton optionButton;
	public sGUIButton helpButton;
	
	public sGUIButton kartsButton;
	public sGUIButton creditButton;
	
	protected void Start()
	{
		base.Start();
		
		GameMgr.Inst.CameraScrolling.FilmJaggy(true);
		
		AddButton(playButton);
		AddButton(optionButton);
		AddButton(helpButton);
		
		AddButton(kartsButton);
		AddButton(creditButton);
		
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		GameMgr.Inst.ActualGameStatus = GameStatus.Paused;
		Time.timeScale = 1;
		
		GameMgr.Inst.CameraScrolling.FilmJaggy(true);
	}
}
