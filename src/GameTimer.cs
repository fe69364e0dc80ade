/*
 * Keeps the race time for the current track and shows it on the HUD each frame while the status is
 * Playing and time is not over. When the track's bronzeLimit is non-zero, SetTimer switches to a
 * countdown from that limit, which drives the stress sound, the lost-cup sounds and the time-over
 * message; otherwise elapsed time is shown. The component starts disabled in Awake and runs only
 * after Activate(true).
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
    public string hurryUpGUIName;
    public string failedGUIName;
	
	public AudioSource stressSound;
	public AudioSource timeIsOverSnd;
	public AudioSource cupGoneSnd;
	
    private float time;
	float raceTime;
	float countDownTime;
	bool isCountDown;
	float baseVolume;
	float basePitch;
	
	public bool goldGone;
	public bool silverGone;
	
	bool stressSoundIsPlaying;
	bool stressSoundPitched;
	float prevTime;
	
	bool stressSoundPaused;

    public GameTimer()
    {
    }
	
	void Awake()
	{
        enabled = false;
		// Stored so that InitTimer can undo the volume and pitch changes made by PitchStressSound.
		baseVolume = stressSound.volume;
		basePitch = stressSound.pitch;
	}
	
	void Start()
	{
		GameMgr.Inst.sfxMgr.RegisterSource(stressSound);
		GameMgr.Inst.sfxMgr.RegisterSource(timeIsOverSnd);
		GameMgr.Inst.sfxMgr.RegisterSource(cupGoneSnd);
	}
	
    public void InitTimer()
    {
		goldGone = false;
		silverGone = false;
		
		stressSound.volume = baseVolume;
		stressSound.pitch = basePitch;
		prevTime = 0;
		
		raceTime = 0;
		
		ResetStressSound();
    }

    void Update()
    {
		
        if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing && !GameMgr.Inst.GetTimeIsOver())
        {
			raceTime += Time.deltaTime;
            if (isCountDown)
            {
                countDownTime -= Time.deltaTime;
				time = countDownTime;
				
				// Because of the else-if, pitching can only happen on a later frame than the one
				// that starts the sound.
				if (!stressSoundIsPlaying && raceTime > TrackMgr.Inst.track.stressSoundLimit)
				{
					stressSound.Play();
					stressSoundIsPlaying = true;
				}
				else if (!stressSoundPitched && raceTime > TrackMgr.Inst.track.stressSoundPitchingTime)
				{
					PitchStressSound();
				}
				// Both sides go through ToIntMult100 before comparing; the else-if means gold and
				// silver cannot both be lost on the same frame.
				if (CommonStuff.ToIntMult100(raceTime) > CommonStuff.ToIntMult100(TrackMgr.Inst.track.goldLimit) && !goldGone)
				{
					goldGone = true;
					ShowTime();
					cupGoneSnd.Play();
				}
				else if (CommonStuff.ToIntMult100(raceTime) > CommonStuff.ToIntMult100(TrackMgr.Inst.track.silverLimit) && !silverGone)
				{
					silverGone = true;
					ShowTime();
					cupGoneSnd.Play();
				}
				
                // SetTimeIsOver makes GetTimeIsOver true, which stops all further ticking in
                // Update.
                if (countDownTime <= 0)
                {
                    countDownTime = 0;
					ResetStressSound();
					
					GameMgr.Inst.SetTimeIsOver();
					
					ShowTime();
					
					HUDMgr.Inst.quickMsgMgr.ShowQuickMsg("time over", true, 0, true, timeIsOverSnd);
                }
            }
            else
            {
                time = raceTime;
            }
			
			ShowTime();
        }
    }

    private void EcoShowTime()
    {
        // Refreshes at most once per elapsed second; for example, raceTime 3.7 with prevTime 2
        // shows the time and sets prevTime to 3.
        if (raceTime - prevTime >= 1.0f)
        {
			prevTime = Mathf.Floor(raceTime);
			ShowTime();
		}
    }
	
	public void ShowTime()
	{
        // Rounds up, so 4.2 s left shows as 5 s.
        HUDMgr.Inst.ShowTimeInd(CommonStuff.GetStringTimeMinSec(Mathf.Ceil(time)));
	}
	

    public string GetTimeStr()
    {
        
        return CommonStuff.GetStringTimeMinSecHund(raceTime);
    }
	
	public float GetRaceTime()
	{
		return raceTime;
	}

    public void Activate(bool status)
    {
        enabled = status;
    }

    public void SaveTime(bool lowestBest)
    {
        // In count-up mode every time is saved; in countdown mode only a time within the bronze
        // limit, compared after ToIntMult100.
        if (!isCountDown || CommonStuff.ToIntMult100(raceTime) <= CommonStuff.ToIntMult100(TrackMgr.Inst.track.bronzeLimit)) {
            TrackMgr.Inst.track.SaveRecord(raceTime);
        }
    }
	
	public void SetTimer()
	{
		// A bronzeLimit of 0 marks a track without a countdown.
		if (TrackMgr.Inst.track.bronzeLimit == 0)
		{
			isCountDown = false;
		}
		else
		{
			isCountDown = true;
		}
		
		countDownTime = TrackMgr.Inst.track.bronzeLimit;
		time = TrackMgr.Inst.track.bronzeLimit;
	}
	
    public void Pause()
    {
		stressSoundPaused = true;
		// A countdown at or below bronzeLimit − stressSoundLimit means the race time is past
		// stressSoundLimit, where Update starts the sound; for example, bronze 60 and limit 45
		// gives 15 s or less left.
		if (countDownTime <= TrackMgr.Inst.track.bronzeLimit - TrackMgr.Inst.track.stressSoundLimit)
		{
       		stressSound.Stop();
		}
		if (countDownTime <= 0)
		{
			stressSoundPaused = false;
		}
    }
	
	public void UnPause()
	{
		if (countDownTime <= TrackMgr.Inst.track.bronzeLimit - TrackMgr.Inst.track.stressSoundLimit)
		{
       		stressSound.Play();
		}
        // A countdown that reached zero clears stressSoundPaused in Pause, so the sound just
        // restarted is stopped again here.
        if (!stressSoundPaused)
        {
			stressSound.Stop();
        }
	}
	
	public void ResetStressSound()
	{
		stressSound.Stop();
		stressSoundIsPlaying = false;
		stressSoundPitched = false;
	}
	
	void PitchStressSound()
	{
		stressSoundPitched = true;
		stressSound.volume = stressSound.volume * 1.3f;
		stressSound.pitch = 1.04f;
	}
}
