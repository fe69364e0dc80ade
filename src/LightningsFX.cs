using UnityEngine;
using System.Collections;

/// <summary>
/// This script controls the lightnings effect, including camera and sky light color, thunder sound, etc
/// </summary>
public class LightningsFX : MonoBehaviour
{
    private int i; //executions counter
    private int rndCycle; //random number of cycles per burst
    public float darkAmbLightIntensity = 0.2362f; //the darkest state of the ambient light
	public float midDarkAmbLightIntensity = 0.3f; //the a bit clearer state of the ambient light
    public float lightAmbLightIntensity = 1.2f;	//the lightest state of the ambient light
    public float darkSkyLightIntensity = 0.2f; //the darkest state of the sky light
	public float midDarkSkyLightIntensity = 0.55f; //the a bit clearer state of the sky light
    public float lightSkyLightIntensity = 3; //the lightest state of the sky light
    public float burstTimeMin = 4; //the minimum time waited between each burst completes
    public float burstTimeMax = 7; //the maximum time waited between each burst completes
    public float cycleBTimeMin = 0.3f; //the minimum time spent between light flashes
    public float cycleBTimeMax = 0.5f; //the maximum time spent between light flashes
    public float lightDurationMin = 0.3f; //the minimum time a light flash lasts
    public float lightDurationMax = 0.6f; //the maximum time a light flash lasts
    public int cycleBExecMin = 4; //the minimum number of light flashes per burst
    public int cycleBExecMax = 7; //the maximum number of light flashes per burst
    public AudioClip[] thunderSounds; //feeds the source object audio component
    public float intensityFadeStep = 0.02f; //the fading to dark steps
    public float skyLightFadeStep = 0.04f; //the fading to dark steps
    bool fadeToDark; //indicates if the screen are fading to dark color
    public Light skyLight;
    public Light ambientLight;

/// <summary>
/// On awake, the lights are turned to their darkest state
/// </summary>
void Awake()
{
    ambientLight.intensity = darkAmbLightIntensity;
    skyLight.intensity = darkSkyLightIntensity;    
}

	/// <summary>
    /// Start lightnings on GameLap level begin
    /// </summary>	
	void Start ()
    {            
        // The short delay lets other objects finish Start before the first burst is scheduled.
        Invoke("StartLightnings", 0.2f);
    }

/// <summary>
    /// Registers the audio source when initializing the object
    /// </summary>	
void OnEnable() {
    // This assumes GameMgr.Inst exists on enable, unlike OnDisable, which checks it because the
    // manager may already be gone on shutdown.
    GameMgr.Inst.sfxMgr.RegisterSource(audio);
}

/// <summary>
/// Unregisters the audio source when the object is disabled
/// </summary>
void OnDisable() {
    if (GameMgr.Inst) {
        GameMgr.Inst.sfxMgr.UnregisterSource(audio);
    }
}

/// <summary>
/// Activates lightnings burst
/// </summary>
void StartLightnings()
{
	StartCoroutine(ActivateLightningsBurst());
}

 /// <summary>
 /// Lightnings burst coroutine
 /// </summary>
 	IEnumerator ActivateLightningsBurst()
    {
        //waits a random time, plays the lightning sound and burst coroutine
        yield return new WaitForSeconds(Random.Range(burstTimeMin, burstTimeMax));
        PlayThunderSound();
        StartCoroutine(ActivateLightnings());
    }	
	
 /// <summary>
 /// Lightnings coroutine
 /// </summary> 	
	IEnumerator ActivateLightnings()
    {
        //executes a random number of cycles
        i = 0;
        // Random.Range with ints excludes the upper bound, so a burst has cycleBExecMin to
        // cycleBExecMax - 1 flashes; with 4 and 7 that is 4, 5 or 6.
        rndCycle = Random.Range(cycleBExecMin, cycleBExecMax);
        while (i < rndCycle)
        {
            i += 1;
            // Each flash runs as its own coroutine, so a flash whose duration outlasts the gap to
            // the next one overlaps it and resets the lights to their lightest state.
            StartCoroutine(SetLightSky());
            yield return new WaitForSeconds(Random.Range(cycleBTimeMin, cycleBTimeMax));
        }
        // Fading starts only after the last flash is started; the last flash's SetDarkSky sees i
        // equal to rndCycle and leaves the lights bright, so Update fades them from full
        // brightness.
        fadeToDark = true;
        StartCoroutine(EndFadeToDark());
    }

 /// <summary>
/// Ends lightnings, triggers fade to dark, waits for next burst
/// </summary> 
    IEnumerator EndFadeToDark()
    {
        // The fade runs for 3 seconds before the next burst is scheduled, so the cycle is a random
        // wait, the flashes, then this fixed fade.
        yield return new WaitForSeconds(3);
        fadeToDark = false;
        StartCoroutine(ActivateLightningsBurst());
    }

 /// <summary>
/// Sets the lights to their lightest state, then darkens the sky after a random time
/// </summary> 
    IEnumerator SetLightSky()
    {
		ambientLight.intensity = lightAmbLightIntensity;
        skyLight.intensity = lightSkyLightIntensity;
        yield return new WaitForSeconds(Random.Range(lightDurationMin, lightDurationMax));
        SetDarkSky();
    }

/// <summary>
/// Set clearer sky
/// </summary> 	
void SetDarkSky()
{
	//if not on the last cycle, the sky is made a bit clearer
    if (i < rndCycle)
    {
        ambientLight.intensity = midDarkAmbLightIntensity;
		skyLight.intensity = midDarkSkyLightIntensity;			
    }
}

/// <summary>
/// Process fading to dark
/// </summary> 
    void Update()
    {
        if (fadeToDark)
        {
            // The steps are per frame, not per second, so fade speed depends on frame rate;
            // intensity can end up to one step below the dark value.
            if (ambientLight.intensity > darkAmbLightIntensity)
                ambientLight.intensity -= intensityFadeStep;
            if (skyLight.intensity > darkSkyLightIntensity)
                skyLight.intensity -= skyLightFadeStep;
        }
    }
	
	/// <summary>
/// Plays a random thunder sound
/// </summary> 
    void PlayThunderSound()
    {
        //plays a random thunder sound, if there are thunder sounds available
        if (thunderSounds.Length > 0)
            audio.PlayOneShot(thunderSounds[Random.Range(0, thunderSounds.Length)]);
    }
}
