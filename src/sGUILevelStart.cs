/*
 * Pre-race screen that stops readyGoGUI's tap text and shows the track name and either the best
 * time or a no-record note. It also shows the bronze, silver and gold time limits and the cup
 * already held.
 */
using UnityEngine;

public class sGUILevelStart : sGUIStatic
{
	public TextMeshTransl actualRecordTransl;
	
	public TextMeshTransl bronzeLimitTransl;
	public TextMeshTransl silverLimitTransl;
	public TextMeshTransl goldLimitTransl;
	
	public GameObject actualGoldCup;
	public GameObject actualSilverCup;
	public GameObject actualBronzeCup;
	
	public sGUIButton startButton;
	
	protected void Start()
	{
		base.Start();
		
		AddButton(startButton);
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		GameMgr.Inst.readyGoGUI.StopTapText();

		// The title slot carries the track name instead of a fixed translated heading.
		textTranslTitle.SetText(TrackMgr.Inst.track.GetTrackName());
		
		// Record time
		if(TrackMgr.Inst.track.hasRecordTime)
		{
			// The translated "best time" string is a format template whose {0} receives the best
			// time string.
			actualRecordTransl.SetText(string.Format(TranslationEngine.Instance.Trans["best time"], TrackMgr.Inst.track.GetBestTimeStr()));
		}
		else
		{
			actualRecordTransl.SetText(TranslationEngine.Instance.Trans["no record"]);
		}
		
		
		//Cup limit
		
		bronzeLimitTransl.SetText(CommonStuff.GetStringTimeMinSecHund(TrackMgr.Inst.track.bronzeLimit));
		// Each limit is passed through CommonStuff.GetStringTimeMinSecHund before display.
		silverLimitTransl.SetText(CommonStuff.GetStringTimeMinSecHund(TrackMgr.Inst.track.silverLimit));
		goldLimitTransl.SetText(CommonStuff.GetStringTimeMinSecHund(TrackMgr.Inst.track.goldLimit));
	
		ShowActualCup();
	}
	
	/// <summary>
	/// Same mapping as the level-end screen: 3 bronze, 2 silver, 1 gold; any other value hides all
	/// three icons.
	/// </summary>
	void ShowActualCup()
	{
		if(TrackMgr.Inst.track.GetBestCup() == 3)
		{
			actualBronzeCup.SetActive(true);
			actualSilverCup.SetActive(false);
			actualGoldCup.SetActive(false);
		}
		else if(TrackMgr.Inst.track.GetBestCup() == 2)
		{
			actualBronzeCup.SetActive(false);
			actualSilverCup.SetActive(true);
			actualGoldCup.SetActive(false);
		}
		else if(TrackMgr.Inst.track.GetBestCup() == 1)
		{
			actualBronzeCup.SetActive(false);
			actualSilverCup.SetActive(false);
			actualGoldCup.SetActive(true);
		}
		else
		{
			actualBronzeCup.SetActive(false);
			actualSilverCup.SetActive(false);
			actualGoldCup.SetActive(false);
		}
	}
}
