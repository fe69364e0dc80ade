/*
 * Plays wind noise whose volume follows the cart's speed while the game is Playing and pauses it
 * in any other status. It fades out while the cart controller is disabled or the speed is at most
 * 5.
 */
using UnityEngine;

public class WindSoundController : MonoBehaviour {
	public CartController cartCtrl;

	[HideInInspector]
	private AudioSource audio;
	
	private bool playing;
	
	public float fadeOutRate = 8;
	
	private float attenuator;
	
	private float minVelToPlayWind = 5f;
	
	private float actualVol;
	
	private void Awake(){
		audio = base.audio;
	}
	
	private void Start(){
		GameMgr.Inst.sfxMgr.RegisterSource(audio);
	}
	
	private void OnEnable(){
		audio.volume = 0;
	}	
	
	private void LateUpdate(){		
		if(GameMgr.Inst.ActualGameStatus == GameStatus.Playing){
			playing = true;
			if(!cartCtrl.enabled){
				FadeOut();
				return;
			}
			else{
				PlayWindSound(cartCtrl.GetActualVel());
			}
		}
		else{
			playing = false;
			audio.Pause();
		}
	}
	
	private void PlayWindSound(float actualVel){
		
		if(!playing){
			actualVol = 0;
			return;
		}
		
		if(!audio.isPlaying){
			audio.Play();
		}
		
		if(actualVel > minVelToPlayWind){
			if(cartCtrl.wheelsGrounded > 0){
				// The wind is damped to 0.3 while any wheel is grounded and plays at full level in
				// the air.
				attenuator = 0.3f;
			}
			else{
				attenuator = 1f;
			}
			// The target is speed/100 times the attenuator: speed 50 aims for 0.5 in the air and
			// 0.15 on the ground; actualVol stays unscaled, so the sfx factor is applied only
			// once.
			actualVol = Mathf.Lerp(actualVol, (actualVel/100f) * attenuator, Time.deltaTime * 5f);
			audio.volume = actualVol * GameMgr.Inst.sfxMgr.actualSFXVolFac;
		}
		else{
			FadeOut();
		}
	}
	
	public void FadeOut(){
		// Eases toward silence by deltaTime * fadeOutRate each frame but leaves actualVol alone,
		// so PlayWindSound resumes easing from that older level.
		audio.volume = Mathf.Lerp(audio.volume, 0, Time.deltaTime * fadeOutRate);
	}
	
}
