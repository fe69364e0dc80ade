/*
 * Manages the selectable kart characters. Awake restores the saved choice, and SetChar hides the
 * old character, saves the new name to PlayerPrefs and attaches the new parts to shared hook
 * objects at the end of the frame. The kart's smoke emission follows the cart's velocity. The head
 * plays turn animations depending on the cart's direction. Timestamps throttle both character
 * switching and head turns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharsMgr : MonoBehaviour {

	public enum CharName {Jaggy,Roxy,Stella,Cosmo,Zero,Shido,Hellvetia,Teskio};
	
	#region names
	private const string charNameJaggy = "Jaggy";
	private const string charNameRoxy = "Roxy";
	private const string charNameStella = "Stella";
	private const string charNameCosmo = "Cosmo";
	private const string charNameZero = "Zero";
	private const string charNameShido = "Shido";
	private const string charNameHellvetia = "Hellvetia";
	private const string charNameTeskio = "Teskio";
	
	/// <summary>
	/// Values outside the eight named cases give an empty string.
	/// </summary>
	public static string GetCharacterName(CharName character){
		switch(character){
		case(CharName.Jaggy): return charNameJaggy;	
		case(CharName.Roxy): return charNameRoxy;
		case(CharName.Stella): return charNameStella;
		case(CharName.Cosmo): return charNameCosmo;
		case(CharName.Zero): return charNameZero;
		case(CharName.Shido): return charNameShido;
		case(CharName.Hellvetia): return charNameHellvetia;
		case(CharName.Teskio): return charNameTeskio;
		default : return string.Empty;
		}
	}
	
	/// <summary>
	/// Any name that matches none of the eight constants falls back to Jaggy.
	/// </summary>
	public static CharName GetCharacterByName(string name){
		if(name == charNameJaggy)
			return CharName.Jaggy;
		if(name == charNameRoxy)
			return CharName.Roxy;
		if(name == charNameStella)
			return CharName.Stella;
		if(name == charNameCosmo)
			return CharName.Cosmo;
		if(name == charNameZero)
			return CharName.Zero;
		if(name == charNameShido)
			return CharName.Shido;
		if(name == charNameHellvetia)
			return CharName.Hellvetia;
		if(name == charNameTeskio)
			return CharName.Teskio;
		
		return CharName.Jaggy; //default
		
	}
	#endregion
	
	public Character[] characters;
	public GameObject appearEffect;
	public Character actualChar;
	private int actualCharId;
	
	public GameObject headHook;
	public GameObject kartHook;
	public GameObject smokeHook;
	public GameObject backWheelsHook;
	public GameObject frontWheelsHook;
	
	public WheelSoundController wheelSoundController;
	
	private jAggyMood mood;	
	
	private int i;
	
	[HideInInspector]private AudioSource audio;
	
	/// <summary>
	/// True only if some entry has this name and also reports itself available.
	/// </summary>
	public bool CharIsAvailable(CharName charName){		
		foreach(Character ch in characters)
			if((ch.charName == charName) && ch.IsAvailable())
				return true;
		
		return false;
	}
		
	void Awake () {
		audio = base.audio;
		// The mood must be fetched before SetChar, because SetChar calls mood.ResetMood.
		mood = GetComponent<jAggyMood>();
		SetChar(GetCharacterByName(PlayerPrefs.GetString("ChoosenChar")));
	}
	
	void Start(){
		GameMgr.Inst.sfxMgr.RegisterSource(audio);
		Init();
		// After 1.8 seconds, forces the head into its look-back animation.
		Invoke("LookBackAtStart",1.8f);
	}
	
	void LookBackAtStart(){
		LookBack(true);
	}
		
	public void Init() {
		// Resets the smoke to zero emission and normal size, then restarts it with emission taken
		// from the current velocity.
		if(smokePartSys){
			smokePartSys.Clear();
			smokePartSys.emissionRate = 0;
			smokePartSys.startSize = particleStartSize;
			smokePartSys.Stop();
			EmitParticles();
		}
	}	
	
	private void SetChar(CharName charName) {
		
		// This must run before actualChar is reassigned, since TurnOffSmoke and UnSetCharGraphic
		// act on the current character.
		TurnOffSmoke(); //if one smoke is on at the moment, turns it off
		
		UnSetCharGraphic();
		
		mood.ResetMood();
		
		// If no entry matches, actualChar keeps the previous character.
		for(i = 0; i < characters.Length; i++) {
			if(characters[i].charName == charName) {			
				actualChar = characters[i];
								
				actualCharId = i;
				break;
			}			
		}
		
		//Saving the char
		PlayerPrefs.SetString("ChoosenChar", GetCharacterName(charName));	//saving
		PlayerPrefs.Save();
		
		wheelSoundController.SetWheelSound(actualChar.wheelSound); 
		
		// Later particle calls such as UpdateParticles act on this character's smoke system.
		smokePartSys = actualChar.smoke.GetComponent<ParticleSystem>();
		
		// Attaching the graphics is deferred to the end of the frame.
		StartCoroutine(SetCharGraphic());		
	}
	
	float minTimeToChange = 0.3f;
	public void ShowKart(CharName charName){
		// Switches at most once per 0.3 seconds. Picking the current character only refreshes the
		// timestamp.
		if(CharIsAvailable(charName)
			&& (Time.time - timeLastChange > minTimeToChange)){
			timeLastChange = Time.time;
			if(actualChar.charName != charName){ //so it doesn't change if it's the same kart
				ShowAppearEffect();
				SetChar(charName);	
				// Clears the new-kart flag once a kart has been shown.
				PlayerPrefs.SetInt("NewKartUnlocked",0);	//once shown the new kart anymore
			}
		}
	}
	
	private float timeLastChange;
	private Character charTmp;
	private int charIdTmp;
	public void ShowNextChar(){
		if(Time.time - timeLastChange > minTimeToChange){
			timeLastChange = Time.time;	//check to avoid multiple effects on double click
			charIdTmp = actualCharId;
			// Walks the list cyclically to the next available character. With 8 characters and
			// index 7, the next one checked is index 0. If only the current one is available, the
			// loop returns to it and nothing changes.
			do{
				actualCharId = (actualCharId + 1)%characters.Length;
				charTmp = characters[actualCharId];
			}while(!charTmp.IsAvailable());
			
			if(charIdTmp != actualCharId){
				ShowAppearEffect();
				SetChar(charTmp.charName);	
			}
		}
	}
	
	//a method that checks if a character has been unlocked, or is still to be unlocked
	public bool KartWasUnlocked(Track track){
		
		// True when a not-yet-available character of the track's theme is unlocked by the
		// preceding track; for track 3 that means unlockerTrack 2.
		for(i = 0; i < characters.Length; i++)
			if((characters[i].theme == track.theme)
				&& !(characters[i].IsAvailable())
				&& (characters[i].unlockerTrack == track.trackNumber-1))
				return true;
		
		return false;
	}
	
	public bool AtLeastOneCharIsUnlocked(){
		
		// Runs the same cyclic search as ShowNextChar, then restores actualCharId. The result is
		// true when some other character is available.
		charIdTmp = actualCharId;
			do{
				actualCharId = (actualCharId + 1)%characters.Length;
				charTmp = characters[actualCharId];
			}while(!charTmp.IsAvailable());
		
		if(charIdTmp != actualCharId){
			actualCharId = charIdTmp;
			return true;
		}else{
			actualCharId = charIdTmp;
			return false;
		}
	}
	
	private void ShowAppearEffect() {		
		appearEffect.transform.parent = GameMgr.Inst.cart.transform;
		// Places the effect 2 units back along the cart's local forward axis.
		appearEffect.transform.localPosition = -Vector3.forward * 2;
		appearEffect.GetComponent<ParticleSystem>().Play();
		
		audio.Play();
	}
	
	private IEnumerator SetCharGraphic() {
		// Setting a parent keeps the world position, so each part is zeroed in local space
		// afterwards to take on its hook's pose.
		yield return new WaitForEndOfFrame();
		
		if(actualChar){
			
			actualChar.head.SetActive(true);
			actualChar.kart.SetActive(true);
			actualChar.backWheels.SetActive(true);
			actualChar.frontWheels.SetActive(true);
			
			actualChar.kart.transform.parent = kartHook.transform;
			actualChar.kart.transform.localPosition = Vector3.zero;
			actualChar.kart.transform.localRotation = Quaternion.identity;		
			actualChar.kart.transform.localScale = Vector3.one;
			
			actualChar.head.transform.parent = headHook.transform;
			actualChar.head.transform.localPosition = Vector3.zero;
			actualChar.head.transform.localRotation = Quaternion.identity;		
			actualChar.head.transform.localScale = Vector3.one;
			
			actualChar.backWheels.transform.parent = backWheelsHook.transform;
			actualChar.backWheels.transform.localPosition = Vector3.zero;
			actualChar.backWheels.transform.localRotation = Quaternion.identity;		
			actualChar.backWheels.transform.localScale = Vector3.one;
			
			actualChar.frontWheels.transform.parent = frontWheelsHook.transform;
			actualChar.frontWheels.transform.localPosition = Vector3.zero;
			actualChar.frontWheels.transform.localRotation = Quaternion.identity;		
			actualChar.frontWheels.transform.localScale = Vector3.one;
			
			// Kart and head move up to their hook's parent, keeping the pose just set but no
			// longer following the hook itself.
			actualChar.kart.transform.parent = kartHook.transform.parent;
			actualChar.head.transform.parent = headHook.transform.parent;
			
			actualChar.smoke.transform.localPosition = Vector3.zero;
			
			// Replays look-back on the new head so it matches the state of the previous one.
			if(isLookingBack)
				LookBack(true);
			
			TurnOnSmoke();
		}
	}

	private void UnSetCharGraphic() {
		if(actualChar){
			// Kart, head and smoke go back under the character's own object. The wheels are only
			// deactivated and stay under their hooks.
			actualChar.kart.transform.parent = actualChar.transform;
			actualChar.head.transform.parent = actualChar.transform;
			actualChar.smoke.transform.parent = actualChar.transform;
			actualChar.head.SetActive(false);
			actualChar.kart.SetActive(false);
			actualChar.backWheels.SetActive(false);
			actualChar.frontWheels.SetActive(false);
			actualChar.smoke.SetActive(false);
		}
	}
	
	public void Show() {
		if(actualChar){
			actualChar.head.SetActive(true);
			actualChar.kart.SetActive(true);
			actualChar.backWheels.SetActive(true);
			actualChar.frontWheels.SetActive(true);
		}
	}

	public void Hide() {
		actualChar.head.SetActive(false);
		actualChar.kart.SetActive(false);
		actualChar.backWheels.SetActive(false);
		actualChar.frontWheels.SetActive(false);
	}
	
	private void TurnOffSmoke(){
		if(actualChar){
			actualChar.smoke.SetActive(false);
			actualChar.smoke.GetComponent<ParticleSystem>().Stop();
		}
	}
	
	private void TurnOnSmoke(){
		actualChar.smoke.SetActive(true);
		// Zeroing the position after reparenting puts the smoke exactly on smokeHook.
		actualChar.smoke.transform.parent = smokeHook.transform;
		actualChar.smoke.transform.localPosition = Vector3.zero;
	}
	
	private ParticleEmitter smokePartEmit;
	private ParticleSystem smokePartSys;
	
	private float turboParticleStartSize = 8.5f;
	private float particleStartSize = 1.9f;
	
	public void UpdateParticles(){
		// Emission is half the velocity plus one, so a velocity of 10 gives 6 particles per
		// second.
		smokePartSys.emissionRate = GameMgr.Inst.cartCtrl.GetActualVel() * 0.5f + 1;
	}
	
	private float partEmitNormalMaxEmission = 1f;
	
	public void EmitParticles() {
		smokePartSys.Play();
		UpdateParticles();	//so it replaces values before updateparticle frequency 
	}
	
	public void ReduceParticles() {
		StopTurbo();
		// Turbo size is removed and the emission rate drops to 1.
		smokePartSys.emissionRate = partEmitNormalMaxEmission;
	}
	
	public void StopEmitParticles() {
		smokePartSys.Stop();
	}
	
	public void StopTurbo(){
		smokePartSys.startSize = particleStartSize;
	}
	
	public void StartTurbo(){
		// Particles grow from 1.9 to 8.5.
		smokePartSys.startSize = turboParticleStartSize;
	}
	
	private bool isLookingBack;
	private float lookChangedTime;
	private float lookChangedMinTime = 1;
	
	public void LookBack(bool force) {
		// Unless forced, the head turns only when facing forward and more than one second after
		// the last turn.
		if(force || ((!isLookingBack) && (Time.time - lookChangedTime > lookChangedMinTime))){
			lookChangedTime = Time.time;
			isLookingBack = true;
			actualChar.head.animation["jAggyLookForwBack"].speed = 1;
			actualChar.head.animation.Play();
		}
	}
 
	public void LookForw (bool force) {	
		if(force || (isLookingBack && (Time.time - lookChangedTime > lookChangedMinTime))){
			lookChangedTime = Time.time;
			isLookingBack = false;
			// Plays the same clip backward from its end, so the head returns to facing forward.
			actualChar.head.animation["jAggyLookForwBack"].speed = -1;
			actualChar.head.animation["jAggyLookForwBack"].normalizedTime =1f;
			actualChar.head.animation.Play();
		}
	}
	 
	public void LookInCamera (bool force) {	
		// Counts as facing forward, so a later LookBack is allowed. It is throttled by the same
		// timer but not by direction.
		if(force || (Time.time - lookChangedTime > lookChangedMinTime)){
			lookChangedTime = Time.time;
			isLookingBack = false;
			actualChar.head.animation["jAggyLookInCamera"].speed = 1;
			actualChar.head.animation.Play("jAggyLookInCamera");
		}
		
	}
	
	void Update() {
		if(GameMgr.Inst.ActualGameStatus == GameStatus.Playing) {
			// While playing, the head faces forward when the cart moves forward or nearly stops
			// (below 0.1), and looks back when it moves backward.
			if(GameMgr.Inst.cartCtrl.isMovingForward || GameMgr.Inst.cartCtrl.GetActualVel() < 0.1f) {
				LookForw(false);
			} else if(GameMgr.Inst.cartCtrl.isMovingBackward) {
				LookBack(false);
			}
			
		}	
	}
	
	public void HideAllNameTex(){
		for(i = 0; i < characters.Length; i++)
			characters[i].HideNameTex();
	}	
	
}
