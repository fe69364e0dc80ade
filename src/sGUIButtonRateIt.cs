using UnityEngine;

/// <summary>
/// Sets the rated flag per bundle version and opens the store review page.
/// </summary>
public class sGUIButtonRateIt : sGUIButton {
	
	
	private int		appRated;
	
	
	/// <summary>
	/// Sets the flag to 0 only when the key does not exist yet; base Awake is not called.
	/// </summary>
	protected override void Awake (){
		if ( !PlayerPrefs.HasKey ("AppIsRated"+GameMgr.Inst.bundleVersion) ) {
			PlayerPrefs.SetInt ("AppIsRated"+GameMgr.Inst.bundleVersion, 0);
			PlayerPrefs.Save();
		}
	}
	
	// this function is called when the button is released and touch is within boundaries
	public override void ExecuteButton () {
		base.ExecuteButton();
		
		PlayerPrefs.SetInt ("AppIsRated"+GameMgr.Inst.bundleVersion, 1);
		PlayerPrefs.Save();

		Application.OpenURL ("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=%20YOUR_APP_ID");
		
		// go back to the caller GUI
		parentGUI.GoBack();
	}
}
