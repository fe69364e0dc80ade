using UnityEngine;

/// <summary>
/// Sets up the race of the loaded track scene, counts its laps and ends it when time is over.
/// </summary>
public class TrackMgr : MonoBehaviour
{
	private static TrackMgr instance;
	
	[HideInInspector]
	public Track track;
	public GravityType gravityType = GravityType.down;
	public bool reverseTrack;
	public RaceCheckPointsMgr raceCPMgr;
	public SpawnPoint startSpawnPoint;
	public GoalZone goalZone;
	public Light overviewLight;
	public OverviewCamera overviewCamera;
	
	LevelMgr levelMgr;
	LapsMgr lapsMgr;
	int actualLap;
	
	/// <summary>
	/// Lazy lookup; null where the loaded scene has no TrackMgr.
	/// </summary>
	public static TrackMgr Inst
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(TrackMgr)) as TrackMgr;
			}
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
		// The track is the object named after the loaded scene, found as the track buttons find it.
		track = GameObject.Find(Application.loadedLevelName).GetComponent<Track>();
		// Set here, not in Start: the checkpoints and the goal zone size their numbers by the
		// overview camera in their own Start.
		GameMgr.Inst.CameraScrolling.SetOverviewCamera(overviewCamera);
	}
	
	void Start()
	{
		levelMgr = FindObjectOfType(typeof(LevelMgr)) as LevelMgr;
		lapsMgr = FindObjectOfType(typeof(LapsMgr)) as LapsMgr;
		if (lapsMgr)
		{
			lapsMgr.Reset();
		}
		actualLap = 1;
		
		GameMgr.Inst.gravityMgr.SetGravityType(gravityType);
		GameMgr.Inst.gravityMgr.ResetGravitySettings();
		GameMgr.Inst.CameraScrolling.ToOverview(true);
		EnableOverviewLight(true);
		
		GameMgr.Inst.Init();
		// the cart waits at the start, held until ReadyGoMgr reactivates it
		GameMgr.Inst.SpawnCart(GetStartSpawnPoint(), true, false);
		
		GameMgr.Inst.GameTimer.SetTimer();
		GameMgr.Inst.GameTimer.InitTimer();
		GameMgr.Inst.GameTimer.Activate(true);
		
		if (SheepMgr.Inst)
		{
			SheepMgr.Inst.FindAllSheepInScene();
		}
		
		GameMgr.Inst.ActualGameStatus = GameStatus.Ready;
		// its start race button runs ReadyGoMgr: ready, go, Playing
		sGUIMgr.Inst.PushGUI(GameObject.Find("LevelStartGUI").GetComponent<sGUIStatic>());
	}
	
	/// <summary>
	/// GameTimer sets the time over when the countdown ends; GameOver leaves Playing, so it runs
	/// once.
	/// </summary>
	void Update()
	{
		if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing && GameMgr.Inst.GetTimeIsOver())
		{
			GameMgr.Inst.GameOver();
		}
	}
	
	/// <summary>
	/// Called by the goal zone; a lap counts only when every checkpoint of it was passed. The last
	/// lap ends the race.
	/// </summary>
	public void NewLap()
	{
		if (raceCPMgr.GetRemainingCPs() != 0)
		{
			return;
		}
		
		if (lapsMgr)
		{
			lapsMgr.ShowLapsTime();
		}
		
		if (actualLap >= levelMgr.laps)
		{
			GameMgr.Inst.GameEnd();
		}
		else
		{
			actualLap++;
			GameMgr.Inst.PlayNewLapAudio();
			HUDMgr.Inst.lapsInd.Show(actualLap, levelMgr.laps);
			raceCPMgr.ResetCheckPoints();
		}
	}
	
	public SpawnPoint GetStartSpawnPoint()
	{
		return startSpawnPoint;
	}
	
	public void SetGreenGoalZone()
	{
		goalZone.SetGreenLight();
	}
	
	public void EnableOverviewLight(bool status)
	{
		overviewLight.enabled = status;
	}
}
