/*
 * Plays a rolling sound for a set of wheels while the game is Playing or Ending and pauses it
 * otherwise. Each frame it averages the wheels' rpm. If any wheel is grounded it eases volume and
 * pitch toward targets that grow with that rpm; otherwise both fall away.
 */
using UnityEngine;

public class WheelSoundController : MonoBehaviour {
	[HideInInspector]
	private AudioSource audio;
	
	private float actualRpm;
	private bool isAWheelGrounded;
	private bool playing;
	
	public float basePitch = 1;
	public float incPitch = .003f;
	public float timePitch = 10f;
	
	public float incVolume = .001f;
	public float timeVolume = 10f;
	
	public WheelController[] wheelCtrls;
	
	private int i;
	
	private void Awake(){
		audio = base.audio;
	}
	
	private void Start(){
		GameMgr.Inst.sfxMgr.RegisterSource(audio);
	}
	
	private void OnEnable(){
		// Each enable starts silent at normal pitch.
		audio.volume = 0;
		audio.pitch = 1;
	}	
	
	private void Update(){		
		if(audio && (GameMgr.Inst.ActualGameStatus == GameStatus.Playing || GameMgr.Inst.ActualGameStatus == GameStatus.Ending)){
			playing = true;
			PlayMoveSound();
		}
		else{
			playing = false;
			audio.Pause();
		}
	}
	
	private void PlayMoveSound(){
		if(!playing){
			audio.volume = 0;
			return;
		}
		
		if(!audio.isPlaying){
			audio.Play();
		}
		
		actualRpm = 0;
		isAWheelGrounded = false;
		for(i = 0; i < wheelCtrls.Length; ++i){
			actualRpm += wheelCtrls[i].GetActualRpm();
			isAWheelGrounded |= wheelCtrls[i].IsGrounded();
		}
		// With an empty wheelCtrls the sum of 0 is divided by 0, which gives NaN.
		actualRpm /= wheelCtrls.Length;
		
		if(isAWheelGrounded){
			if(Mathf.Abs(actualRpm) > 10){
				audio.volume += .7f;
			}
			// The target volume is |rpm| * incVolume; 200 rpm with 0.001 aims for 0.2.
			audio.volume = Mathf.Lerp(audio.volume, Mathf.Abs(actualRpm) * incVolume, Time.deltaTime * timeVolume);
			// The target pitch is basePitch + |rpm| * incPitch; 200 rpm gives 1 + 0.6 = 1.6, and
			// anything above 7 is capped just below.
			audio.pitch = Mathf.Lerp(audio.pitch, basePitch + Mathf.Abs(actualRpm) * incPitch, Time.deltaTime * timePitch);
			if(audio.pitch > 7.0f){
				audio.pitch = 7.0f;
			}
			
			// Scaled after the Lerp, so next frame's Lerp starts from the scaled value.
			audio.volume *= GameMgr.Inst.sfxMgr.actualSFXVolFac;
			
			// While grounded, volume never drops under 0.5 times the sfx factor.
			if(audio.volume <= 0.5f){
				audio.volume = 0.5f * GameMgr.Inst.sfxMgr.actualSFXVolFac;
			}
		}
		else{
			audio.volume -= .4f * Time.deltaTime * GameMgr.Inst.sfxMgr.actualSFXVolFac;
			audio.pitch -= .3f * Time.deltaTime;
		}
		
		// In slow motion the pitch is cut by a fifth after this frame's other changes.
		if(Time.timeScale < 1f){
			audio.pitch *= 0.8f;
		}
			
	}
	
	public void SetWheelSound(AudioClip newWheelSound){
		audio.clip = newWheelSound;
	}
}
