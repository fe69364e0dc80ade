/*
 * Race-end screen. On show it plays a white flash once, picks the next or tracks button and shows
 * the race time against the stored record. It also shows the previous best cup and the cup just
 * won, launches fireworks and lights sheep achievement icons. If a kart was unlocked, it offers
 * the karts button. Cup numbers map 1 to gold, 2 to silver and 3 to bronze; any other value shows
 * none. The flash fades through a chain of coroutines that share the alpha field.
 */
using UnityEngine;
using System.Collections;

public class sGUILevelEnd : sGUIStatic
{
	public TextMeshTransl raceTimeTransl;
	public TextMeshTransl oldRecordTransl;
	public TextMeshTransl unlockedKartTransl;
	public TextMeshTransl trackNameTransl;
	
	public GameObject goldCup;
	public GameObject silverCup;
	public GameObject bronzeCup;
	public Animation cupAnimation;
	
	public GameObject actualGoldCup;
	public GameObject actualSilverCup;
	public GameObject actualBronzeCup;
	
	public sGUIButton nextButton;
	public sGUIButton tracksButton;
	public sGUIButton restartButton;
	public sGUIButton homeButton;
	
	public sGUIButton kartsButton;
	
	public FireworksEmitter mainFireworks;
	public FireworksEmitter volcanoFireworks;
	
	public AudioClip[] fireworksSounds;
	
	private string raceTimeStr;
	private string actualRecordStr;
	
	public Animation sheepAchAnim;
	public GameObject sheepAvoidIcon;
	public GameObject sheepKickIcon;
	public AudioSource sheepSound;
	private Achievement sheepAvoidAch;
	private Achievement sheepKickAch;
	
	public GameObject flash;
	
	float alpha;
	
	protected void Awake()
	{
		base.Awake();
		
		// The flash object stays active; ShowFlash and FadeFlash hide and show it through its
		// material alpha.
		flash.SetActive(true);
		
		bronzeCup.SetActive(false);
		silverCup.SetActive(false);
		goldCup.SetActive(false);
		
		
		AddButton(nextButton);
		AddButton(tracksButton);
		AddButton(restartButton);
		AddButton(homeButton);
		AddButton(kartsButton);
	}
	

	protected void Start()
	{
		base.Start();
		
		GameMgr.Inst.sfxMgr.RegisterSource(flash.audio);
		GameMgr.Inst.sfxMgr.RegisterSource(sheepSound);
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		// The flash plays only while GameMgr's flashHasBeenShown is false, so showing this screen
		// again does not flash until that flag is cleared.
		ShowFlash();
		
		
		ShowNextTracksButton();
		
		textTranslTitle.SetText(TranslationEngine.Instance.Trans["you win"]);
		
		trackNameTransl.SetText(TrackMgr.Inst.track.GetTrackName());
		
		raceTimeStr = TranslationEngine.Instance.Trans["your time"];
		actualRecordStr = TranslationEngine.Instance.Trans["actual record"];
		
		// A new best time swaps the label to the new-record string and hides both the old-record
		// text and every previous-cup icon.
		if(TrackMgr.Inst.track.newBestTime)
		{
			raceTimeStr = TranslationEngine.Instance.Trans["new record"];
			oldRecordTransl.gameObject.SetActive(false);
		
			actualBronzeCup.SetActive(false);
			actualSilverCup.SetActive(false);
			actualGoldCup.SetActive(false);
		
		}
		else
		{
			// Here the old record is shown as its label, a newline, then the stored best time
			// string.
			oldRecordTransl.gameObject.SetActive(true);

			oldRecordTransl.SetText(actualRecordStr+"\n"+TrackMgr.Inst.track.GetBestTimeStr());
			
			// Show actual cup achieved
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

		raceTimeTransl.SetText(raceTimeStr+"\n"+GameMgr.Inst.GameTimer.GetTimeStr());		
		
		
		// Show won cup, if any
		if(TrackMgr.Inst.track.GetLastWonCup() == 3)
		{
			bronzeCup.SetActive(true);
			silverCup.SetActive(false);
			goldCup.SetActive(false);
		}
		else if(TrackMgr.Inst.track.GetLastWonCup() == 2)
		{
			bronzeCup.SetActive(false);
			silverCup.SetActive(true);
			goldCup.SetActive(false);
		}
		else if(TrackMgr.Inst.track.GetLastWonCup() == 1)
		{
			bronzeCup.SetActive(false);
			silverCup.SetActive(false);
			goldCup.SetActive(true);
		}
		else
		{
			bronzeCup.SetActive(false);
			silverCup.SetActive(false);
			goldCup.SetActive(false);
		}
		
		// The fireworks coroutine is started on this screen, so it stops if this object is
		// deactivated.
		StartCoroutine(mainFireworks.ShowFireworks(this, true));
		
		
		SetSheepAchIcons();
	
		ShowNewKartUnlocked();
		
	}
	
	void ShowNewKartUnlocked()
	{
		// Both unlock widgets are hidden first, so an earlier unlock never lingers when no kart
		// was unlocked.
		unlockedKartTransl.gameObject.SetActive(false);
		kartsButton.gameObject.SetActive(false);
		
		if(GameMgr.Inst.newKartUnlocked)
		{
			unlockedKartTransl.gameObject.SetActive(true);
			unlockedKartTransl.SetText( TranslationEngine.Instance.Trans["new kart"]);
			kartsButton.gameObject.SetActive(true);
			kartsButton.gameObject.animation.Play();
		}
	}
	
	void SetSheepAchIcons()
	{
		// Achievement IDs are the loaded scene name plus a suffix: a scene named Track1 gives
		// Track1_ZeroAnimals and Track1_AllAnimals.
		sheepAvoidAch = GameMgr.Inst.achievementMgr.GetAchievementByIDNoUnderscore(Application.loadedLevelName+"_ZeroAnimals");
		sheepKickAch = GameMgr.Inst.achievementMgr.GetAchievementByIDNoUnderscore(Application.loadedLevelName+"_AllAnimals");
		
		sheepAvoidIcon.SetActive(false);
		sheepKickIcon.SetActive(false);

		// Both icon checks sit inside this test, so no icon shows when the avoid achievement is
		// missing. Earning both calls the animation and sound Play twice.
		if(sheepAvoidAch)
		{
			if(sheepAvoidAch.achEarnedForThisGame)
			{
				sheepAvoidIcon.SetActive(true);
				
				sheepAchAnim.Play();
				sheepSound.Play();
			}
			if(sheepKickAch.achEarnedForThisGame)
			{
				sheepKickIcon.SetActive(true);

				sheepAchAnim.Play();
				sheepSound.Play();
			}
		}
	}
	
	
	void ShowNextTracksButton()
	{
		// Next level handling
		if(GameMgr.Inst.newTrackUnlocked)
		{
			nextButton.gameObject.SetActive(true);
			tracksButton.gameObject.SetActive(false);
		}
		else
		{
			nextButton.gameObject.SetActive(false);
			tracksButton.gameObject.SetActive(true);
		}	
	}
	
	void ShowFlash()
	{
		if(!GameMgr.Inst.flashHasBeenShown)
		{
			GameMgr.Inst.flashHasBeenShown = true;

			flash.audio.Play();
			
			// The flash starts as opaque white and holds for 0.05 s in ShowWhiteFlash before
			// FadeFlash begins.
			alpha = 1.0f;
			flash.renderer.material.color = new Color(1, 1, 1, alpha);
			
			StartCoroutine(ShowWhiteFlash());
		}
	}
	
	IEnumerator ShowWhiteFlash()
	{
		yield return new WaitForSeconds(0.05f);
		
		StartCoroutine(FadeFlash());
	}

	/// <summary>
	/// Each pass writes the alpha, lowers it by 0.1 and, after a zero-second wait, starts a new
	/// coroutine for the next pass. From 1.0 this takes about ten passes, and the final pass writes
	/// an exact 0.
	/// </summary>
	IEnumerator FadeFlash()
	{
		if(alpha > 0f)
		{
			flash.renderer.material.color = new Color(1, 1, 1, alpha);
			alpha -= 0.1f;
			
			yield return new WaitForSeconds(0.0f);
			StartCoroutine(FadeFlash());
		}
		else
			flash.renderer.material.color = new Color(1, 1, 1, 0.0f);
	}



}
