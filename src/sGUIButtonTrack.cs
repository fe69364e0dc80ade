/*
 * Track-select button: Start finds its Track by name, a press loads it, and Show redraws the cup,
 * best time and sheep achievement icons. A locked track gets cup 0, a "-" time, the pressed
 * material and a disabled collider. An unlocked track shows its best cup and time. Start must run
 * before Show or a press, because both read track. Show always hides lockObj.
 */
using UnityEngine;

public class sGUIButtonTrack : sGUIButton {
	
	
	public	string			trackName;
	
	
	private Track			track;
	
	public GameObject		trackNumber;
	public TextMesh			trackTimeTM;
	public GameObject		lockObj;
	
	// subchallenges icons management
	public GameObject		sheepAvoidIcon;	
	public GameObject		sheepKickIcon;
	public GameObject		sheepAvoidIconUnearned;	
	public GameObject		sheepKickIconUnearned;
	private Achievement		sheepAvoidAch;
	private Achievement		sheepKickAch;
	
	
	// Use this for initialization
	protected override void Start () {
		base.Start();
		
		// GameObject.Find needs an active object named exactly trackName; otherwise GetComponent
		// is called on null and throws.
		track = GameObject.Find (trackName).GetComponent<Track>();
	}
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		// load (track) level
		track.Load();

	}
	
	
	public override void Show (){
		base.Show();
		
		GUIButtonIconStars buttIconStars = GetComponent<GUIButtonIconStars>();

		// sheep avoid/kick achievements icons
		SetSheepAchIcons();
		
		if (track.isLocked) {
			locked = true;
			buttIconStars.SetCup (0);
			trackTimeTM.text = "-";
			
			for (i=0; i<activeRenderers.Length; i++) {
				activeRenderers[i].renderer.material = sGUIMgr.Inst.pressedMat;
			}
		} else {
			locked = false;
			buttIconStars.SetCup (track.GetBestCup());
			SetTrackTime();
		}
		
		if (collider) {
			collider.enabled = !track.isLocked;
		}
		
		lockObj.SetActive (false);
	}
	
	
	/// <summary>
	/// Writes the best time string only when a positive best time is stored; zero or less shows
	/// "-".
	/// </summary>
	private void SetTrackTime (){
		
		// update
		if ( track.GetBestTime() > 0 )
		{
			trackTimeTM.text = track.GetBestTimeStr();
		}
		else
		{
			trackTimeTM.text = "-";
		}
	}
	
	
	private void SetSheepAchIcons (){
		// Achievement ids are the track name plus a suffix, e.g. "Track1_ZeroAnimals" and
		// "Track1_AllAnimals".
		sheepAvoidAch = GameMgr.Inst.achievementMgr.GetAchievementByIDNoUnderscore (trackName+"_ZeroAnimals");
		sheepKickAch = GameMgr.Inst.achievementMgr.GetAchievementByIDNoUnderscore (trackName+"_AllAnimals");
		
		// Both unearned icons start shown; the checks below swap in the earned ones.
		sheepAvoidIcon.SetActive(false);
	    sheepKickIcon.SetActive(false);
		sheepAvoidIconUnearned.SetActive(true);
	    sheepKickIconUnearned.SetActive(true);
		
		// Whether the avoid achievement exists decides both icons; sheepKickAch is read in this
		// branch as well.
		if ( sheepAvoidAch ){		// if track has achievement
			if ( sheepAvoidAch.achievementEarned ) {
    	        sheepAvoidIcon.SetActive(true);
				sheepAvoidIconUnearned.SetActive(false);
			}
	        if ( sheepKickAch.achievementEarned ) {
    	        sheepKickIcon.SetActive(true);
				sheepKickIconUnearned.SetActive(false);
			}	
		} else {		// track doesn't have achievements
			// With no achievements, neither the earned nor the unearned icons show.
			sheepAvoidIconUnearned.SetActive(false);
	        sheepKickIconUnearned.SetActive(false);
		}
	}
	
}
