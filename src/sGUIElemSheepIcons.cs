/*
 * Shows the sheep-achievement panel for the loaded level. It moves itself to the actual GUI's
 * position and looks up the level's ZeroAnimals and AllAnimals achievements. If they exist, it
 * shows the panel with an earned or unearned texture on each icon; otherwise it hides the panel,
 * text and icons.
 */
using UnityEngine;

public class sGUIElemSheepIcons : sGUIElem {
	
	public GameObject	backgroundPanel;
	public GameObject	sheepText;
	public GameObject	sheepAvoidIcon;
	public GameObject	sheepKickIcon;
	public Texture		sheepAvoidTex;
	public Texture		sheepAvoidUnearnedTex;
	public Texture		sheepKickTex;
	public Texture		sheepKickUnearnedTex;
	private Achievement	sheepAvoidAch;
	private Achievement sheepKickAch;
	
	
	public override void Show() {
		// position (standar only)
		transform.position = sGUIMgr.Inst.actualGUI.transform.position;
		
		// Ids are the loaded level name plus a suffix, e.g. level "Track1" looks up
		// "Track1_ZeroAnimals".
		sheepAvoidAch = GameMgr.Inst.achievementMgr.GetAchievementByIDNoUnderscore (Application.loadedLevelName+"_ZeroAnimals");
		sheepKickAch = GameMgr.Inst.achievementMgr.GetAchievementByIDNoUnderscore (Application.loadedLevelName+"_AllAnimals");
		
		// Whether the avoid achievement exists alone decides if the panel shows; sheepKickAch is
		// read only in this branch.
		if ( sheepAvoidAch ) {		// if track has achievement
			backgroundPanel.SetActive(true);
			sheepText.SetActive(true);
			sheepAvoidIcon.SetActive(true);
		    sheepKickIcon.SetActive(true);
			
			// Accessing renderer.material sets the texture on that renderer's own material
			// instance, not on a shared one.
			if ( sheepAvoidAch.achievementEarned ) 
				sheepAvoidIcon.renderer.material.SetTexture ("_MainTex", sheepAvoidTex);
			else
				sheepAvoidIcon.renderer.material.SetTexture ("_MainTex", sheepAvoidUnearnedTex);
			
			if ( sheepKickAch.achievementEarned ) 
				sheepKickIcon.renderer.material.SetTexture ("_MainTex", sheepKickTex);
			else
				sheepKickIcon.renderer.material.SetTexture ("_MainTex", sheepKickUnearnedTex);
		} else {
			// For levels without achievements, the panel, text and both icons are hidden.
			backgroundPanel.SetActive(false);
			sheepAvoidIcon.SetActive(false);
			sheepKickIcon.SetActive(false);
			sheepText.SetActive(false);
		}
	}
	
}
