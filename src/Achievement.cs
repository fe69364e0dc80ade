using UnityEngine;

/// <summary>
/// Base for one achievement: loads whether it was earned for the current player and keeps one
/// running total under a prefs key prefixed with the player id.
/// </summary>
public class Achievement : MonoBehaviour {
	
	public Constraint[] constraints;  // The constraints that are set into the Inspector
	
	public string achievementID;
	[HideInInspector]public string achievementIDNoUnderscore;
	public Texture2D img;
	public string title;
	public string trackSpecific; //if the epxloration has to be specifically done over one track
	
	[HideInInspector] public bool achievementPosted = false; 	// If the achievement got already posted to GameCenter
	[HideInInspector] public bool achievementEarned = false;	// If the achievement earned already in ane of the games
	protected bool inGameConstraintPassed = false;   // If the achievement constraints passed for this game (saved on prefs until game has positively ended)
	private static bool dataLoaded = false; //whether the previously saved totals have been recalled yet
	
	protected enum AchType {intType, floatType};
	
	protected bool achievementPassed = false;              // Whethr the achievement is completed
	[HideInInspector] public bool markedToBeShown = false;		// Whether the achievement must be added to the list of achievements to be shown
	protected int i;                                      // For working with for cycles
	protected float data;	
	public float limitToReach; // the value to be reached in the single exploration (or better the distance)
	
	[HideInInspector] public bool achEarnedForThisGame;
	
	protected void Start () {		
				
		// Prefs key is player id + achievementID + "achievementEarned"; a missing key reads as 0,
		// so not earned.
		if(PlayerPrefs.GetInt(GameMgr.Inst.lastSyncedPlayer+achievementID+"achievementEarned") == 1)
			achievementEarned = true;
		else
			achievementEarned = false;
		
		// Rebuilds the id with its first two parts joined directly and the rest separated by
		// underscores, then trims the trailing underscore; "a_b_c" becomes "ab_c". An id with no
		// underscore stays as it is.
		string[] splitString = achievementID.Split('_');		
		achievementIDNoUnderscore = splitString[0];		
		for(i=1;i<splitString.Length;i++)
			achievementIDNoUnderscore+=splitString[i]+"_";
		if(splitString.Length > 1)
			achievementIDNoUnderscore = achievementIDNoUnderscore.Substring(0,achievementIDNoUnderscore.Length-1); //removing of the last underscore
		
	}
	
	//checks the type of the variable, and saves correspondenly
	private string dataName;
	private AchType achType;
	private void StoreData(string dataName){
		switch(achType){
			case (AchType.floatType): 
				PlayerPrefs.SetFloat(dataName, dataFloat);
				PlayerPrefs.Save();
				break;
			case AchType.intType : 
				PlayerPrefs.SetInt(dataName, dataInt);
				PlayerPrefs.Save();
				break;
		}
	}
	
	//checks the type of the variable, and loads correspondenly
	protected int dataInt;
	protected float dataFloat;
	private void LoadData(string dataName){
		switch(achType){
			case (AchType.floatType):
				dataFloat = PlayerPrefs.GetFloat(dataName);
				break;
			case AchType.intType :
				dataInt = PlayerPrefs.GetInt(dataName);
				break;			
		}
	}
	
	//achievement init
	protected void Init(string dataName, AchType achType, out float data){
		Init(dataName, achType);
		data = dataFloat;
	}
	
	//achievement init
	protected void Init(string dataName, AchType achType, out int data){
		Init(dataName, achType);
		data = dataInt;
	}
	
	protected void Init(string dataName, AchType achType){
		this.achType = achType;
		this.dataName = dataName;
		LoadData(GameMgr.Inst.lastSyncedPlayer + dataName);
	}
	
	// Called from the AchievementsMgr, to centrally the checks
	public void CheckAchievement()
	{		
		achEarnedForThisGame = false;
		// The constraints are checked on every call, but the earned flag is saved only when the
		// game has ended positively.
		inGameConstraintPassed = CheckConstraints();
		
		// saves earned achievements only if the game has positively ended
		if(inGameConstraintPassed && GameMgr.Inst.gameHasPositivelyEnded){
			achEarnedForThisGame = true;
			SaveAchievementEarned();
		}
		
	}
	
	//general function
	private void SaveAchievementEarned(){
		achievementEarned = true;
				
		GameMgr.Inst.achievementMgr.ReportAchievement(this, 100f);
		
		PlayerPrefs.SetInt(GameMgr.Inst.lastSyncedPlayer+achievementID+"achievementEarned", 1);
		PlayerPrefs.Save();		
	}
		
	protected virtual bool CheckConstraints()	//modified locally
	{		
		return false;		
	}
	
	//saves the data with a filter
	protected void SaveToPrefs(int data){
		if(data != 0){
			this.dataInt = data;
			SaveToPrefs();
		}
	}
	
	//saves the data with a filter
	protected void SaveToPrefs(float data){
		if(data != 0){
			this.dataFloat = data;
			SaveToPrefs();
		}
	}
	
	//saves the data corresponding to the specific player
	private void SaveToPrefs(){
		StoreData(GameMgr.Inst.lastSyncedPlayer + dataName);
	}
}
