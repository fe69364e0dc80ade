/*
 * A track-select button for a bonus track. Start finds the Track by name; on press, a locked track
 * pushes a message GUI and an unlocked one loads. Show greys out a locked button, sets its cup and
 * enables the collider only when unlocked.
 */
using UnityEngine;

public class sGUIButtonBonusTrack : sGUIButton {
	
	
	private Track		track;
	public	string		trackName;
	
	public	sGUI		bonusTrackMsgGUI;
	
	
	// Use this for initialization
	protected override void Start () {
		base.Start();
		
		// Show and ExecuteButton both read track, so Start must have run first.
		track = GameObject.Find (trackName).GetComponent<Track>();
	}
	
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		if (track.isLocked) {
			sGUIMgr.Inst.PushGUI (bonusTrackMsgGUI);
		} else {
			track.Load();
		}
		
	}
	
	public override void Show() {
		base.Show();
		
		GUIButtonIconStars buttIconStars = GetComponent<GUIButtonIconStars>();
		
		if (track.isLocked) {
			locked = true;
			buttIconStars.SetCup (0);
			
			for (i=0; i<activeRenderers.Length; i++) {
				activeRenderers[i].renderer.material = sGUIMgr.Inst.pressedMat;
			}
		} else {
			locked = false;
			ActivateLockedButton(false);
			
			buttIconStars.SetCup (track.GetBestCup());
		}
		
		if (collider) {
			collider.enabled = !track.isLocked;
		}
	}
	
}
