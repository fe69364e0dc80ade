/*
 * Central coordinator that persists across scene loads and drives the game's flow, music and
 * leaderboard reporting. On Awake it keeps its root object alive, loads the HUD and GUI scenes
 * additively and sets the status to Paused; Update then waits for the first touch, click or button
 * press to start the GUI and unlock the camera. GameEnd and GameOver set the status to Ending,
 * hide the HUD, play a sound and, two seconds later through Invoke, set Ended and push an end
 * screen. Menu and track music are switched by name-started fade coroutines that share the fade
 * target fields. Scores go to Social only while connectedToGC is set by the authentication
 * callback.
 */
using System;
using UnityEngine;
using System.Collections;

public class GameMgr : MonoBehaviour
{
	/// <summary>
	/// Filled lazily by Inst or in Awake; stays null while no object tagged GameMgrTag exists.
	/// </summary>
	private static GameMgr instance;
	
	public string bundleVersion;
	public ReadyGoMgr readyGoGUI;
	
    public GameObject cartContainer;
    public GameObject cart;
    public CartController cartCtrl;
	[HideInInspector]
	public Collider cartCollider;
	public CharsMgr charsMgr;
	public BgMusicMgr menuBGMusic;
	public BgMusicMgr trackBGMusic;
	public GameObject deathSmokeParticles;
	ParticleEmitter deathSmokePartEmitter;
	public DeathZonesMgr deathZonesMgr;
    public CameraScrolling sideCamera;
    public GameTimer gameTimer;
    public GameStatus actualGameStatus;
    public GravityMgr gravityMgr;
    public PauseMgr pauseMgr;
    [HideInInspector]
    public CmdWrap cmdWrap;
	public Theme[] themes; 
    public SFXMgr sfxMgr;
    public AchievementsMgr achievementMgr;
    public string globalGCLeaderboardID;
	public TranslatorMgr translMgr;
	
	/// <summary>
	/// Shared loop index reused by Start, UnlockNextTrack and ResetThemes; SetGlobalGCLeaderboard
	/// uses j instead.
	/// </summary>
	int i;
	
	public bool connectedToGC;
	bool gameStarted;

    public AnimationCurve curve;

    public Renderer tapToStartRend;
	public AudioSource titleScreenAudio;

    private Color tmpColor;

    public AudioSource newLapSource;
	public AudioSource gameEndAudioSource;
	public AudioClip gameEndGold;
	public AudioClip gameEndSilver;
	public AudioClip gameEndBronze;
	public AudioSource sheepAudioSource;
	AudioClip gameEndClipToPlay;
	
	public bool gameHasPositivelyEnded;
	public bool flashHasBeenShown;
	
	public Vector3 gameEndCameraOffset;

    public bool newKartUnlocked;
	
	public AudioSource gameOverAudioSource;
	
	bool timeIsOver;
	
	[HideInInspector]
	public bool newThemeUnlocked;
	[HideInInspector]
	public bool newTrackUnlocked;
	[HideInInspector]
	public bool lastTrackOfThemeEnded;
	
	public bool doDownloadGCScores;
	public string lastSyncedPlayer;
				   
    public enum iDevice 
    {
        gen3G = 0,
        gen4G,
        gen5G,
		iPad
    }

    private float globalTime;
    private float tmpTime;
	int j;
	
	/// <summary>
	/// While paused, Update forces a garbage collection on every 30th frame.
	/// </summary>
	int frameFreq = 30;

    public bool wideAngle = true;

    public bool screenFlipped;

    public static iDevice deviceGeneration;

    public bool simulate3G;
    public bool simulate4G;
    public bool simulate5G;
    public bool simulateIPad;

    float actualVolFac;
    public float savedVolumeFac;

    private float actualFadeInVolume;
    private float actualFadeOutVolume;
    /// <summary>
    /// Each fade runs 15 steps spaced 0.1 s apart, so about 1.5 s in all.
    /// </summary>
    private int fadeSteps = 15;

    /// <summary>
    /// Seconds added to the global sum for each track with no recorded best time.
    /// </summary>
    private float noRecordTime = 3600f;
	
    [HideInInspector]
    public int startGameFrame;
    [HideInInspector]
    public float startGameTime;
	public bool inAirRotationIsInverted;
	
	bool hudControlsAreOn = true;

    public GameMgr()
    {
		
    }

	public static GameMgr Inst
	{
        get
        {
            // When no tagged object is found, null is returned and instance stays null, so the
            // next call searches again.
            if (instance == null)
            {
                GameObject tmpGameMgr = GameObject.FindGameObjectWithTag("GameMgrTag");
				
                if (tmpGameMgr)
				{
					instance = tmpGameMgr.GetComponent<GameMgr>();
				}
				else
				{
					return null;
				}
            }
			
            return instance;
        }
	}
	
	public void Init()
	{
		gameHasPositivelyEnded = false;
		newThemeUnlocked = false;
		newTrackUnlocked = false;
		lastTrackOfThemeEnded = false;
		timeIsOver = false;
        sideCamera.Init();
        cartCtrl.Init();
	    charsMgr.Init();
	}
	
	void Awake()
	{
		// don't sleep
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
        // gets the cart references
        cartCollider = cart.collider;
		// get ready time scales
        Time.timeScale = 1.0f;
        // set the device generation
        deviceGeneration = GetDeviceGeneration();
        // set the actual game status to paused
        actualGameStatus = GameStatus.Paused;
		
		// If this object carries the GameMgrTag tag, the lookup resolves to this component.
		instance = Inst;
		// Keeps the whole root hierarchy alive across Application.LoadLevel calls made by Load.
		DontDestroyOnLoad(transform.root.gameObject);
		
        // load the HUD scene in parallel
		Application.LoadLevelAdditive("HUD");
        // load the GUI scene in parallel
        Application.LoadLevelAdditive("GUI");
		
		QualitySettings.SetQualityLevel(2);
		
		deathSmokePartEmitter = deathSmokeParticles.GetComponent<ParticleEmitter>();
		
		lastSyncedPlayer = PlayerPrefs.GetString("GCLastSyncedPlayer");
	}
	
	void Start()
	{
		// Invoke by method name delays the menu music by 0.3 s.
		Invoke("PlayMenuMusic", 0.3f);
		
		for (i=0; i<themes.Length; i++)
		{
			themes[i].UnlockTheme();
		}
		
		Inst.sfxMgr.RegisterSource(gameEndAudioSource);
		Inst.sfxMgr.RegisterSource(gameOverAudioSource);
		Inst.sfxMgr.RegisterSource(newLapSource);
		Inst.sfxMgr.RegisterSource(sheepAudioSource);
		
		ConnectToGC();
	}

    public void SetWideAngle(bool status)
    {
		// Before the game starts the value is only stored; Update re-applies it through
		// SetWideAngle(wideAngle) once input starts the game.
		if (gameStarted)
		{
			cartCtrl.sideCamera.SetWideAngle(status);
		}
		wideAngle = status;
    }
	
	void PlayerLoggedOut()
	{
		connectedToGC = false;
	}

	void PlayerFailedToAuthenticate(String msg)
	{
	    connectedToGC = false;
	}

	void PlayerAuthenticated()
	{
		
		connectedToGC = true;
	}
	
	public void ConnectToGC()
	{
		// The result only sets connectedToGC, which gates every score report in
		// UpdateGCLeaderboards.
		Social.localUser.Authenticate(success => { if (success) PlayerAuthenticated(); else PlayerFailedToAuthenticate("authentication failed"); });
	}

    void Update()
    {
		if (ActualGameStatus == GameStatus.Paused && Time.frameCount % frameFreq == 0)
		{
			GC.Collect();
		}
	
		// Input within the first half second after launch is ignored, so the game cannot start
		// instantly.
		if (!gameStarted && Time.time > 0.5f)
		{
			if (Input.touchCount > 0 || Input.GetMouseButtonDown(0) || Input.GetButtonDown("X_Button") || Input.GetButtonDown("Start_Button"))
			{
				gameStarted = true;
				StartCoroutine(sGUIMgr.Inst.StartGUI());
		        this.CameraScrolling.UnlockCamera();
				titleScreenAudio.Play();
				SetWideAngle(wideAngle);
			}
		}
	}

    public GameStatus ActualGameStatus
    {
        get
        {
            return actualGameStatus;
        }
		set
		{
			actualGameStatus = value;
		}
    }

    public CameraScrolling CameraScrolling
    {
        get { return sideCamera; }
    }

    public GameTimer GameTimer
    {
        get { return gameTimer; }
    }
	
	public void OnApplicationQuit()
	{
	}
	
	public void GameEnd()
	{
		gameHasPositivelyEnded = true;
		flashHasBeenShown = false;

        // inform the gameMgr the game is ending
        Inst.actualGameStatus = GameStatus.Ending;
        // Only sets the flag and a PlayerPrefs key; ShowEndGUI later calls PlayerPrefs.Save.
        this.ShowNewKartUnlockedMessage();
        // save the timer
        this.GameTimer.SaveTime(true);
        // a new best time goes to the track's leaderboard and to the global one
        if (TrackMgr.Inst.track.newBestTime)
        {
            // A new best is reported on the track's own leaderboard, keyed by the track name, and
            // the global total is then recomputed.
            UpdateGCLeaderboards(this.GameTimer.GetRaceTime(), TrackMgr.Inst.track.trackName);
            SetGlobalGCLeaderboard();
        }

        // Hides the pause button
        HUDMgr.Inst.pause.enabled = false;
        HUDMgr.Inst.pause.ShowTex(false);

        // hides the controls
        HUDTouchCtrlMgr.Inst.ShowHUDControls(false);

        // resets the stress sound
        this.GameTimer.ResetStressSound();
		
		UnlockNextTrack();
		
		// Cup 1, 2 and 3 select gold, silver and bronze; any other value leaves gameEndClipToPlay
		// as it was from an earlier end.
		switch (TrackMgr.Inst.track.GetLastWonCup())
		{
			case 1:	
				gameEndClipToPlay = gameEndGold;
				break;
			case 2:	
				gameEndClipToPlay = gameEndSilver;
				break;
			case 3:	
				gameEndClipToPlay = gameEndBronze;
				break;
		}
		
		achievementMgr.CheckTrackSpecificAchievements();
		
		trackBGMusic.DecreaseVolume();
		
		gameEndAudioSource.PlayOneShot(gameEndClipToPlay);
		
        // Invokes the Level end GUI
        Invoke("ShowEndGUI", 2);
	}

    void ShowNewKartUnlockedMessage()
    {
        newKartUnlocked = false;

        if (charsMgr.KartWasUnlocked(TrackMgr.Inst.track))
        {
            newKartUnlocked = true;
            PlayerPrefs.SetInt("NewKartUnlocked", 1);
        }
    }
	
	void ShowEndGUI()
	{
		// Undoes the DecreaseVolume call made in GameEnd.
		trackBGMusic.IncreaseVolume();
        Inst.actualGameStatus = GameStatus.Ended;
        // GameObject.Find only returns active objects, so LevelEndGUI must be active in one of the
        // loaded scenes.
        sGUIMgr.Inst.PushGUI(GameObject.Find("LevelEndGUI").GetComponent<sGUIStatic>());
		PlayerPrefs.Save();
	}
	
	public void SetTimeIsOver()
	{
		timeIsOver = true;
		// Drops music to a 0.2 factor; GameOver brings it back to savedVolumeFac through
		// ResetVolumeFac.
		SetMusicVolume(0.2f);
	}
	
	public bool GetTimeIsOver()
	{
		return timeIsOver;
	}
	
	public void GameOver()
	{
		ResetVolumeFac();
		
		// Passing true cancels any running DoFadeOut, so the track music is not faded out while it
		// fades in.
		FadeIn(trackBGMusic, true);
		
		// inform the gameMgr the game is ending
		Inst.actualGameStatus = GameStatus.Ending;
		
		// Hides the pause button
	    HUDMgr.Inst.pause.enabled = false;
	    HUDMgr.Inst.pause.ShowTex(false);

	    // hides the controls
	    HUDTouchCtrlMgr.Inst.ShowHUDControls(false);
		
		gameOverAudioSource.Play();
		
		achievementMgr.CheckTrackSpecificAchievements();

	    // Invokes the Level end GUI
	    Invoke("ShowGameOverGUI", 2);
	}
	
	void ShowGameOverGUI()
	{
	    Inst.actualGameStatus = GameStatus.Ended;
		
	    sGUIMgr.Inst.PushGUI(GameObject.Find("GameOverGUI").GetComponent<sGUIStatic>());
	}
	
	public void UnlockNextTrack()
	{
		newTrackUnlocked = false;
		for (i = 0; i < themes.Length; i++)
		{
			// Result 1 marks a new unlock and stops; -1 moves on to the next theme; -2 stops
			// without an unlock; any other value also moves on.
			int res = themes[i].UnlockNextTrack(Application.loadedLevelName);
			
			if (res == 1)
			{
				newTrackUnlocked = true;
				break;
			}
			if (res == -1)
			{
				continue;
			}
			if (res == -2)
			{
				break;
			}
		}
	}

    public void TestUpdateGC()
    {
		SetGlobalGCLeaderboard();
    }
	
	public void SynchroGCLeaderboards()
	{
	}
	
	public void SetGlobalGCLeaderboard()
	{
		// Reset first, because the sum accumulates into the field across every theme's tracks and
		// bonus tracks.
		globalTime = 0;
		for (j=0; j<themes.Length; j++)
		{
			SumGlobalPackTime(themes[j].tracks);
			SumGlobalPackTime(themes[j].bonusTracks);
		}
		
		UpdateGCLeaderboards(globalTime, globalGCLeaderboardID);
	}
	
	void SumGlobalPackTime(Track[] tracks)
	{
		foreach (Track track in tracks)
		{
	        tmpTime = track.GetBestTime();
			// A best time of zero or less counts as noRecordTime; for example, bests of 62.5 and 0
			// add up to 62.5 + 3600 = 3662.5.
			if (tmpTime > 0.0f)
			{
	            globalTime += tmpTime;
			}
			else
			{
				globalTime += noRecordTime;
			}
		}
	}

    public void UpdateGCLeaderboards(float raceTime, String trackName)
    {
		if (connectedToGC)
		{
			// The time is turned into an integer score by CommonStuff.ToIntMult100 before
			// reporting; no result callback is passed.
			Social.ReportScore(CommonStuff.ToIntMult100(raceTime), trackName, null);
		}
    }
	
    public void SpawnCart(SpawnPoint spawnPoint, bool startGame, bool activateCart)
    {
		// Load deactivates the container, so both objects are re-enabled here before the respawn.
		if (!cartContainer.activeSelf)
		{
        	cart.SetActive(true);
	    	cartContainer.SetActive(true);
		}
	    cartCtrl.RespawnCart(spawnPoint, startGame, activateCart, -1);
    }
	
	public void EmitDeathParticles(Vector3 pos)
	{
        deathSmokeParticles.transform.position = pos;
		deathSmokePartEmitter.Emit();
	}
	
	public void RestartLevel()
	{
		Load(Application.loadedLevelName);
	}
	
    public void Load(string levelName)
    {
        actualGameStatus = GameStatus.Loading;
        // With an empty name only the status changes to Loading; no scene is loaded.
        if (levelName != String.Empty)
        {
            sGUIMgr.Inst.SetMainCamera(false);
            sGUIMgr.Inst.PushGUI(GameObject.Find("LoadingGUI").GetComponent<sGUIStatic>());
            cartContainer.SetActive(false);
            Application.LoadLevel(levelName);
            sGUIMgr.Inst.SetMainCamera(true);
        }
    }

    public iDevice GetDeviceGeneration()
    {
        // Returns gen5G whatever the simulate flags hold.
        return iDevice.gen5G;
    }
	
	public void ClearData()
	{
		// Deletes every saved key, then resets all themes and unlocks themes[0] so the first theme
		// stays open.
		PlayerPrefs.DeleteAll();
		ResetThemes();
	}
	
	void ResetThemes()
	{
		for (i=0; i<themes.Length; i++)
		{
			themes[i].ResetTheme();
		}
		themes[0].UnlockTheme();
	}
	
	public bool HUDControlsAreOn()
	{
		return hudControlsAreOn;
	}
		
	public void SetTouchControls(bool val)
	{
		hudControlsAreOn = val;
	}
	
	public void PlayTrackMusic(AudioClip bgMusicClip, bool doFade)
	{
		// A null clip, as LevelMgr passes, keeps the clip already set on the track music.
		if (bgMusicClip)
		{
			trackBGMusic.SetClip(bgMusicClip);
		}
		// If track music is idle it is started either by a crossfade from the menu music or by a
		// hard switch; if it is already playing it is only faded back up to its base volume.
		if (!trackBGMusic.audio.isPlaying)
		{
			trackBGMusic.SetVolume(actualVolFac);
			if (doFade)
			{
				FadeOut(menuBGMusic);
				FadeIn(trackBGMusic);
			}
			else
			{
				menuBGMusic.audio.Stop();
				trackBGMusic.audio.Play();
			}
		}
		else
		{
			FadeIn(trackBGMusic, true);
		}
	}
	
	public void PlayMenuMusic()
	{
		trackBGMusic.audio.Stop();
		menuBGMusic.SetVolume(actualVolFac);
		ResetVolumeFac();
		FadeIn(menuBGMusic);
	}
	
	public void ResetVolumeFac()
	{
		// savedVolumeFac is the lasting level; actualVolFac can be lowered temporarily through
		// SetMusicVolume.
		actualVolFac = savedVolumeFac;
		trackBGMusic.SetVolume(savedVolumeFac);
		menuBGMusic.SetVolume(savedVolumeFac);
	}
	
	public void SetMusicVolume(float volumeFac)
	{
		actualVolFac = volumeFac;
		trackBGMusic.SetVolume(actualVolFac);
		menuBGMusic.SetVolume(actualVolFac);
	}

    void FadeIn(BgMusicMgr musicMgr, bool stopFadeOut)
    {
		// The target is stored in a shared field that DoFadeIn reads, so a later FadeIn call
		// replaces the target for the running fade.
		actualFadeInVolume = musicMgr.GetActualBaseVolume();
		
        if (!musicMgr.audio.isPlaying)
        {
            // A stopped source starts silent, so the fade rises from zero.
            musicMgr.audio.volume = 0;
            musicMgr.audio.Play();
        }
		
		if (stopFadeOut)
		{
        	StopCoroutine("DoFadeOut");
		}
		// Coroutines started by string can be stopped by the same string, which keeps a single
		// fade-in running.
		StopCoroutine("DoFadeIn");
		StartCoroutine("DoFadeIn", musicMgr);
    }
	
	void FadeIn(BgMusicMgr musicMgr)
	{
		FadeIn(musicMgr, false);
	}

    void FadeOut(BgMusicMgr musicMgr)
    {
		actualFadeOutVolume = musicMgr.GetActualBaseVolume();
		StopCoroutine("DoFadeOut");
		StartCoroutine("DoFadeOut", musicMgr);
    }

    IEnumerator DoFadeIn(BgMusicMgr musicMgr)
    {
        // Step is (target − current) / 15; for example, a target of 0.6 from 0 gives 0.04 per step
        // over 1.5 s. Nothing changes when the current volume is already at or above the target.
        float fadeStep = (actualFadeInVolume - musicMgr.audio.volume) / fadeSteps;

        int fadeStepCnt = 0;
        if (musicMgr.audio.volume < actualFadeInVolume)
        {
            while (fadeStepCnt < fadeSteps)
            {
                musicMgr.audio.volume += fadeStep;
                fadeStepCnt++;
                yield return new WaitForSeconds(0.1f);
            }
			
			// Snaps to the exact target so that float rounding across the 15 steps leaves no
			// drift.
			musicMgr.audio.volume = actualFadeInVolume;
        }

        yield return new WaitForSeconds(0f);
    }

    IEnumerator DoFadeOut(BgMusicMgr musicMgr)
    {
        // Step comes from the base volume captured in FadeOut; for example, 0.6 gives 0.04 per
        // step. The source is set to zero and stopped even when it was already silent.
        float fadeStep = actualFadeOutVolume / fadeSteps;

        int fadeStepCnt = 0;
        if (musicMgr.audio.volume > 0)
        {
            while (fadeStepCnt < fadeSteps)
            {
                musicMgr.audio.volume -= fadeStep;
                fadeStepCnt++;
                yield return new WaitForSeconds(0.1f);
            }
		}
		musicMgr.audio.volume = 0;
        musicMgr.audio.Stop();

        yield return new WaitForSeconds(0f);
    }
	
	public void SetRespawnFrameCount()
	{
        // Records the frame and time of this start or respawn in the public fields.
        this.startGameFrame = Time.frameCount;
        this.startGameTime = Time.time;
	}
	
	public void PlayNewLapAudio()
	{
		newLapSource.Play();
	}
	
	public void InvertInAirRotationControl(bool newState)
	{
		inAirRotationIsInverted = newState;
	}
}
