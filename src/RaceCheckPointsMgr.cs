using UnityEngine;

/// <summary>
/// This script controlls the race check points, whose purpose are to divide the track, controll the position of the race, and respawn in case of accident
/// </summary>
public class RaceCheckPointsMgr : MonoBehaviour
{
	public AudioSource enterCheckPointAudio;	
	float numberScale;
    public RaceCheckPoint[] raceCheckPoints;
	
    private SpawnPoint lastSpawnPoint;
    private int remainingCPs;
    private int nextCheckPoint;
    private int i;

	/// <summary>
	/// Sets the initial status of the race check points, numbers and colors
	/// </summary>	
    void Start()
    {
        // Reversal must run before numbering so numbers follow driving order.
        if (TrackMgr.Inst.reverseTrack)
            ReverseCheckPoints();
        remainingCPs = raceCheckPoints.Length;
		// Number size follows the overview camera size; a size of 70 gives a scale of 1, 140 gives
		// 2.
		numberScale = Mathf.Abs(GameMgr.Inst.CameraScrolling.overviewCamera.GetOrthographicSize()) / 70.0f;		
        for (i = 0; i < raceCheckPoints.Length; i++)
        {
            raceCheckPoints[i].SetNumber(i + 1);
			raceCheckPoints[i].SetNumberScale(numberScale);
        }
        HideNumbers();
        UpdateSpawnPoint(TrackMgr.Inst.GetStartSpawnPoint());
        // Every checkpoint starts active; ActivateFirstCheckPoint later narrows this to the first.
        ActivateAllCheckPoints();
    }
	
	/// <summary>
    /// Registers the audio source when initializing the object
    /// </summary>	
	public void OnEnable() {
		if (GameMgr.Inst != null) {
			GameMgr.Inst.sfxMgr.RegisterSource(enterCheckPointAudio);
		}
	}
	
	/// <summary>
	/// Unregisters the audio source when the object is disabled
	/// </summary>
	public void OnDisable() {
		if (GameMgr.Inst) {
			GameMgr.Inst.sfxMgr.UnregisterSource(enterCheckPointAudio);
		}
	}

    /// <summary>
/// Reverses the order of the race check points, used on reversed tracks
/// </summary>
    void ReverseCheckPoints()
    {
        // Swaps mirrored pairs up to the middle; with an odd count the middle one stays put, e.g.
        // 5 points swap 0-4 and 1-3.
        for (i = 0; i <= raceCheckPoints.Length / 2 - 1; i++)
        {
            RaceCheckPoint tmpRCPoint = raceCheckPoints[raceCheckPoints.Length - i - 1];
            raceCheckPoints[raceCheckPoints.Length - i - 1] = raceCheckPoints[i];
            raceCheckPoints[i] = tmpRCPoint;
        }
    }

    /// <summary>
    /// Sets the last spawn point, when the cart enters in a race check point
    /// </summary>
    /// <param name='sp'>
    /// Sp: spawn point to be the last
    /// </param>
    public void UpdateSpawnPoint(SpawnPoint sp)
    {
        lastSpawnPoint = sp;
    }

    /// <summary>
/// Gets a reference to the last spawn point
/// </summary>
/// <returns>
/// The last spawn point
/// </returns>
    public SpawnPoint GetLastSpawnPoint()
    {
        return lastSpawnPoint;
    }

    /// <summary>
/// Enters in a checkpoint, informing all register objects the the check point has been reached. Also prepares the next check point object
/// </summary>
    public void EnterFirstTime()
    {
        //remainingCPs is decreased as the user has entered in a new check point
        remainingCPs--;
		enterCheckPointAudio.Play();
        //if not the first checkpoint
		if (nextCheckPoint > 0)
        {
            //inform all register objects that the previous check point has been reached
			raceCheckPoints[nextCheckPoint - 1].InformRegisteredObjs();
        }
        nextCheckPoint++;
        //if there are CPs to be enetered, activates the next one with animation
        if (remainingCPs > 0)
            raceCheckPoints[nextCheckPoint].ActivateCheckPoint(true);
    }

    /// <summary>
/// Gets the remaining CPs number
/// </summary>
/// <returns>
/// the remaining CPs
/// </returns>
    public int GetRemainingCPs()
    {
        return remainingCPs;
    }

    /// <summary>
/// Resets all check points to the initial state
/// </summary>
    public void ResetCheckPoints()
    {
        for (i = 0; i < raceCheckPoints.Length; i++)
        {
            raceCheckPoints[i].Reset();
        }
        remainingCPs = raceCheckPoints.Length;
        nextCheckPoint = 0;
        // Guards an empty array; with no checkpoints none is activated.
        if (raceCheckPoints.Length > 0)
            raceCheckPoints[nextCheckPoint].ActivateCheckPoint(true);
        //updates the spawn point
        UpdateSpawnPoint(TrackMgr.Inst.GetStartSpawnPoint());
    }

    /// <summary>
/// Hides all CPs numbers
/// </summary>
    public void HideNumbers()
    {
        for (i = 0; i < raceCheckPoints.Length; i++)
        {
            raceCheckPoints[i].HideNumber();
        }
    }

    /// <summary>
/// Enables particle systems for the first race check point, and hides all other check points
/// </summary>
    public void ActivateFirstCheckPoint()
    {
        // Starts at 1 because index 0 is activated below.
        for (i = 1; i < raceCheckPoints.Length; i++)
        {
            raceCheckPoints[i].ActivateCheckPoint(false);
        }
        if (raceCheckPoints.Length > 0)
            raceCheckPoints[0].ActivateCheckPoint(true);
    }

    /// <summary>
/// Activates the gates and the proximity gates for all check points
/// </summary>
    void ActivateAllCheckPoints()
    {
        for (i = 0; i < raceCheckPoints.Length; i++)
        {
            raceCheckPoints[i].ActivateCheckPoint(true);
        }
    }
}
