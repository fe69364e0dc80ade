using UnityEngine;
using System.Collections;

/// <summary>
/// This script controls the game masterset of sound fx, defining the volume used to equalize all sound sources
/// </summary>
public class SFXMgr : MonoBehaviour
{
    /// <summary>
    /// AudioWithVolume class, used to associate an audio source with the base volume it requires
    /// </summary>
    private class AudioWithVolume
    {
        public AudioSource audioSource;
        public float baseVolume;

        /// <summary>
        /// Initializes the AudioWithVolume, saving a reference to the audio play object, and it's base volume
        /// </summary>
        /// <param name='audioSource'>
        /// the audio source component to register
        /// </param>
        public AudioWithVolume(AudioSource audioSource)
        {
            this.audioSource = audioSource;
            // The source's volume at registration becomes its base, so the factor always scales
            // that value rather than compounding.
            this.baseVolume = audioSource.volume;
        }
    }
    //the array of registed audio sourves
    public ArrayList audioSources;
	public float actualSFXVolFac;

    /// <summary>
    /// Initializes the audio sources registering class, creates a list of registered audio sources
    /// </summary>
    public void Awake()
    {
        audioSources = new ArrayList();
    }

    /// <summary>
    /// Starts the initialization of the sound fx volume
    /// </summary>
    public void Start()
    {
        StartCoroutine(InitSFXVolume());
    }

/// <summary>
/// Applies the actual sound fx volume factor at the end of the frame
/// </summary>
	IEnumerator InitSFXVolume()
	{
		// Waiting one frame lets sources that register in their own Start be in the list before
		// the saved factor is applied.
		yield return new WaitForEndOfFrame();
		SetSFXVolume(actualSFXVolFac);
	}

    /// <summary>
    /// SetSFXVolume sets the audio volume mult. factor. Used by the volume control on the game options
    /// </summary>
    /// <param name='volumeFac'>
    /// A float multiplicative factor, which will be applied to regist the sources
    /// </param>
    public void SetSFXVolume(float volumeFac)
	{
		actualSFXVolFac = volumeFac;
        SetVolumeFac(volumeFac);
    }

	/// <summary>
	/// Applies the volume factor to every registered audio source
	/// </summary>
	/// <param name='volumeFac'>
	/// A float multiplicative factor applied to the base volumes
	/// </param>
    public void SetVolumeFac(float volumeFac)
    {
        foreach (AudioWithVolume audioSource in audioSources)
        {
            audioSource.audioSource.volume = audioSource.baseVolume * volumeFac;
        }
    }

    /// <summary>
    /// Registers an audio source in the list of registered audio sources
    /// </summary>
    /// <param name='audioSourceToRegister'>
    /// AudioSourceToRegister: The audio source to be registered
    /// </param>
    public void RegisterSource(AudioSource audioSourceToRegister)
    {
        bool found = false;
        foreach (AudioWithVolume audioSource in audioSources)
        {
            // Duplicate registrations are ignored, so the base volume is never recaptured from an
            // already scaled volume.
            if(audioSource.audioSource.Equals(audioSourceToRegister)) //if it finds the object already on the list, it sets found to true
            {
                found = true;
                break;
            }
		}
        if(!found) //if it could not find it, it adds it in the list
        {
            AudioWithVolume auWithVol = new AudioWithVolume(audioSourceToRegister);
            audioSources.Add(auWithVol);
            // New sources get the current factor at once, so late registrations match the rest.
            auWithVol.audioSource.volume =  auWithVol.baseVolume * actualSFXVolFac; //sets up the volume for the adden object
        }
    }

    /// <summary>
    /// Unregisters an audio source, deleting it from the registered audio sources list
    /// </summary>
    /// <param name='audioSourceToUnregister'>
    /// the audio source to remove from the list
    /// </param>
    public void UnregisterSource(AudioSource audioSourceToUnregister)
    {
        foreach (AudioWithVolume audioSource in audioSources)
        {
	        if (audioSource.audioSource.Equals(audioSourceToUnregister)) //if the audio source is registered, it removes it from the list
	        {
	            // The source gets its base volume back, so a later registration captures that again.
	            audioSource.audioSource.volume = audioSource.baseVolume;
	            // Removing inside foreach is allowed only because the loop breaks right after;
	            // continuing would invalidate the enumerator.
	            audioSources.Remove(audioSource);
	            break;
	        }
        }
    }
}
