using UnityEngine;

/// <summary>
/// This script holds the tracks of a theme and counts the cups won on them
/// </summary>
public class Theme : MonoBehaviour
{
	public string themeShortName;
	//the base background music of the theme
    public AudioClip baseBGMusic;
	//an array containing all the tracks available from the theme
	public Track[] tracks;
	public Track[] bonusTracks;	
	[HideInInspector]public bool available = true;
	
	int goldCups, silverCups, bronzeCups;
	int i;
	int tmpCupsCnt;
	int tracksCnt;
	
	void Start()
	{
		// Only available, unlocked tracks add to the counts; cup IDs are 1 gold, 2 silver, 3
		// bronze and other values are not counted.
		for (i = tracks.Length - 1; i >= 0; i--)
		{
			tracks[i].SetTheme(this);
			if (tracks[i].available && tracks[i].isLocked == false)
			{
				UpdateCups(tracks[i].GetBestCup());
			}
		}		
		for (i = 0; i < bonusTracks.Length; i++)
		{
			bonusTracks[i].SetTheme(this);
			if (bonusTracks[i].available && bonusTracks[i].isLocked == false)
			{
				UpdateCups(bonusTracks[i].GetBestCup());
			}
		}
		CheckTracksToBeUnlocked();
	}
	
	void UpdateCups(int cupID)
	{
		switch (cupID)
		{
			case 1:
			goldCups++;
			break;
			
			case 2:
			silverCups++;
			break;
			
			case 3:
			bronzeCups++;
			break;
		}
	}
	
	void CheckBonusTrack()
	{
		for (int i = 0; i < bonusTracks.Length; i++)
		{
			if (bonusTracks[i].isLocked)
			{
				bonusTracks[i].CheckBonusTrack();
			}
		}
	}
	
	public void NewCupWon (Track track, int oldCup, int newCup)
	{
		// Counts change only for a first cup or a better one, since a lower ID is better; an old
		// gold is never decremented because no better cup exists.
		if (oldCup == 0 || (oldCup > newCup))
		{
			switch (oldCup)
			{
				case 3:
				bronzeCups--;
				break;
				
				case 2:
				silverCups--;
				break;
			}
			UpdateCups(newCup);
			CheckBonusTrack();
		}
	}
	
	public int GetTotTracks ()
	{
		return tracks.Length;
	}
	
	/// <summary>
	/// Gets the number of cups except the cups of the bonus track(s)
	/// </summary>
	/// <returns>
	/// The base cups.
	/// </returns>
	public int GetBaseCups ()
	{
		// The counters hold the bonus cups too, so they are subtracted once here.
		return goldCups + silverCups + bronzeCups - GetBonusCups();
	}
	
	/// <summary>
	/// Gets all the cups (including Bonus Track cups)
	/// </summary>
	/// <returns>
	/// The number of the cups in the theme (Including Bonus Track)
	/// </returns>
	public int GetAllCups ()
	{
		return goldCups + silverCups + bronzeCups;
	}

	public int GetBaseGoldCups ()
	{
		return (goldCups - GetBonusGoldCups()) ;
	}
	
	public int GetBaseSilverCups ()
	{
		tmpCupsCnt = 0;
		for (int i = 0; i < tracks.Length; i++)
		{
			// Counts base tracks with silver or better, so gold tracks are included, unlike the
			// silver counter.
			if (tracks[i].GetBestCup() == 2 || tracks[i].GetBestCup() == 1)
			{
				tmpCupsCnt++;
			}
		}
		return tmpCupsCnt;
	}
	
	int GetBonusGoldCups ()
	{
		tmpCupsCnt = 0;
		for (int i = 0; i < bonusTracks.Length; i++)
		{
			if (bonusTracks[i].GetBestCup() == 1)
			{
				tmpCupsCnt++;
			}
		}
		return tmpCupsCnt;
	}
	
	/// <summary>
	/// Gets all the cups of "gold" color (including Bonus Track cups)
	/// </summary>
	/// <returns>
	/// The number of the cups (Including Bonus Track)
	/// </returns>
	public int GetAllGoldCups ()
	{
		return goldCups;
	}
	
	public int GetAllSilverCups ()
	{
		return silverCups;
	}
	
	public int GetAllBronzeCups ()
	{
		return bronzeCups;
	}
	
	
	/// <summary>
	/// Gets the cups of the Bonus Track(s)
	/// </summary>
	/// <returns>
	/// The bonus cups.
	/// </returns>
	public int GetBonusCups()
	{   		
		tmpCupsCnt = 0;
		for (int i = 0; i < bonusTracks.Length; i++)
		{
			if (bonusTracks[i].GetBestCup() > 0)
			{
				tmpCupsCnt++;
			}
		}
		return tmpCupsCnt;
	}
	
	/// <summary>
	/// Checks if the first track of the theme is available, and if so, unlocks it. This method is used on the theme selection screen
	/// </summary>
	public void UnlockTheme()
	{
		if(available)
		{
			// Requires at least one track in the theme.
			tracks[0].UnlockTrack();
		}
	}
	
	/// <summary>
	/// Resets all the tracks in the theme, according to the track order
	/// </summary>
	public void ResetTheme()
	{
		for (int i = 0; i < tracks.Length; i++)
		{
			tracks[i].ResetStatus();
		}
	}
	
	/// <summary>
	/// Unlocks the next track, according to the parameter passed
	/// </summary>
	/// <returns>
	/// 1(route unlocked)
	/// 0(it was the last route)
	///	-1(route not finded)
	///	-2(route alreaady unlocked)
	/// </returns>
	/// <param name='trackName'>
	/// Track name of the route
	/// </param>
	public int UnlockNextTrack(string trackName)
	{
		for (int i = 0; i < tracks.Length; i++)
		{
			if (tracks[i].trackName == trackName)
			{
				// Return codes: 1 unlocked, 0 last track, -1 name not found, -2 next already
				// unlocked.
				if (i < tracks.Length - 1) //if it is not the last available track...
				{
					if (tracks[i + 1].isLocked == false) //... and if the next track is already unlocked...
					{
						return -2; //... return -2 (already unlocked)
					}
					else
					{
						tracks[i + 1].UnlockTrack(); //unlocks the track in index i + 1
						return 1;
					}
				}
				else
				{
					return 0; //return 0 if it was the last route
				}
			}
		}
		return - 1; //return -1 if it could not find the track
	}	
	
	/// <summary>
	/// Unlocks the next track, according to the parameter passed
	/// </summary>
	/// <returns>
	/// 1(route unlocked)
	/// 0(it was the last route)
	///	-1(route not finded)
	///	-2(route already unlocked)
	/// </returns>
	/// <param name='trackName'>
	/// Track name of the route
	/// </param>
	public int GCSyncroUnlockTrack(string trackName)
	{
		for (tracksCnt = 0; tracksCnt < tracks.Length; tracksCnt++)
		{
			if (tracks[tracksCnt].trackName == trackName)
			{
				if (tracksCnt < tracks.Length - 1) 
				{
					if(tracks[tracksCnt + 1].isLocked == false)
					{
						return -2; 
					}
					else
					{
						tracks[tracksCnt + 1].UnlockTrack();
						return 1;
					}
				}
				else
				{
					return 0;
				}
			}
		}
		return - 1;
	}
	
	/// <summary>
	/// Checks the tracks, starting in the last, which should be unlocked, if the penultimate route is already unlocked
	/// </summary>
	private void CheckTracksToBeUnlocked()
	{
		// A track unlocks only when the previous one is unlocked and has a cup; going backwards,
		// each unlock is based on the state read at load.
		for (int i = tracks.Length - 1; i > 0; i--)
		{
			if (tracks[i - 1].isLocked == false && tracks[i].isLocked  && tracks[i - 1].GetBestCup() != 0)
			{
				tracks[i].UnlockTrack();
			}
		}
		// Requires at least one track in the theme.
		tracks[tracks.Length - 1].CheckBonusTrack();
	}	
}
