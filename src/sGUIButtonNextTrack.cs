/*
 * Loads the following track only after a new track was unlocked.
 */
using UnityEngine;

public class sGUIButtonNextTrack : sGUIButton {
	
	private	string	nextTrackToLoad;
	
	
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		if (GameMgr.Inst.newTrackUnlocked) {
			// get the next track to load
			nextTrackToLoad = TrackMgr.Inst.track.trackName.Substring (0, TrackMgr.Inst.track.trackName.Length-1);
			// The name's last character is replaced by trackNumber+1, e.g. "Track3" with number 3
			// becomes "Track4".
			nextTrackToLoad += (TrackMgr.Inst.track.trackNumber+1).ToString();
			
			// load it
			GameMgr.Inst.Load( nextTrackToLoad );
		}
	}
	
}
