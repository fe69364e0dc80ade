using UnityEngine;

/// <summary>
/// One track of a theme: its cup limits, and its lock, best time and best cup, kept in PlayerPrefs
/// under keys made from trackName. Cups are 1 gold, 2 silver, 3 bronze, 0 none.
/// </summary>
public class Track : MonoBehaviour
{
	// the track's scene name, ending in its number
	public string trackName;
	// its place in the theme, from 1
	public int trackNumber;
	public bool available = true;
	// seconds; a bronzeLimit of 0 means the race has no countdown
	public float goldLimit;
	public float silverLimit;
	public float bronzeLimit;
	public float stressSoundLimit;
	public float stressSoundPitchingTime;
	public bool canJumpInAir;
	
	[HideInInspector]
	public Theme theme;
	[HideInInspector]
	public bool newBestTime;
	
	int lastWonCup;
	
	public void SetTheme(Theme newTheme)
	{
		theme = newTheme;
	}
	
	public bool isLocked
	{
		get { return PlayerPrefs.GetInt(trackName + "_unlocked") == 0; }
	}
	
	public bool hasRecordTime
	{
		get { return GetBestTime() > 0; }
	}
	
	public void UnlockTrack()
	{
		PlayerPrefs.SetInt(trackName + "_unlocked", 1);
		PlayerPrefs.Save();
	}
	
	public void ResetStatus()
	{
		PlayerPrefs.SetInt(trackName + "_unlocked", 0);
		PlayerPrefs.SetFloat(trackName + "_bestTime", 0);
		PlayerPrefs.SetInt(trackName + "_bestCup", 0);
	}
	
	public float GetBestTime()
	{
		return PlayerPrefs.GetFloat(trackName + "_bestTime");
	}
	
	public string GetBestTimeStr()
	{
		return CommonStuff.GetStringTimeMinSecHund(GetBestTime());
	}
	
	public int GetBestCup()
	{
		return PlayerPrefs.GetInt(trackName + "_bestCup");
	}
	
	public int GetLastWonCup()
	{
		return lastWonCup;
	}
	
	public string GetTrackName()
	{
		return theme.themeShortName + " " + trackNumber;
	}
	
	/// <summary>
	/// Keeps the time when it beats the record, and the cup won when it is better than the best one;
	/// the cup is saved before the theme counts it, as the bonus check reads the saved cups.
	/// </summary>
	public void SaveRecord(float raceTime)
	{
		lastWonCup = CupForTime(raceTime);
		
		newBestTime = !hasRecordTime || raceTime < GetBestTime();
		if (newBestTime)
		{
			PlayerPrefs.SetFloat(trackName + "_bestTime", raceTime);
		}
		
		int oldCup = GetBestCup();
		if (lastWonCup != 0 && (oldCup == 0 || lastWonCup < oldCup))
		{
			PlayerPrefs.SetInt(trackName + "_bestCup", lastWonCup);
			theme.NewCupWon(this, oldCup, lastWonCup);
		}
	}
	
	/// <summary>
	/// Limits are compared in hundredths, as GameTimer does when a cup is lost.
	/// </summary>
	int CupForTime(float raceTime)
	{
		int time = CommonStuff.ToIntMult100(raceTime);
		if (time <= CommonStuff.ToIntMult100(goldLimit))
		{
			return 1;
		}
		if (time <= CommonStuff.ToIntMult100(silverLimit))
		{
			return 2;
		}
		if (time <= CommonStuff.ToIntMult100(bronzeLimit))
		{
			return 3;
		}
		return 0;
	}
	
	/// <summary>
	/// Unlocks the theme's locked bonus tracks once every base track holds silver or better.
	/// </summary>
	public void CheckBonusTrack()
	{
		if (theme.GetBaseSilverCups() == theme.GetTotTracks())
		{
			foreach (Track bonusTrack in theme.bonusTracks)
			{
				if (bonusTrack.isLocked)
				{
					bonusTrack.UnlockTrack();
				}
			}
		}
	}
	
	public void Load()
	{
		GameMgr.Inst.Load(trackName);
	}
}
