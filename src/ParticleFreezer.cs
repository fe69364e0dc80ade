/*
 * Plays the particle system on Start, then pauses it at the end of that frame, so what was emitted
 * in one frame stays still.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class ParticleFreezer : MonoBehaviour {
	[HideInInspector]
	public ParticleSystem particleSystem;
	
	void Start(){
		particleSystem = GetComponent<ParticleSystem>();
		particleSystem.Play();
		StartCoroutine(DelayedStart());
	}
	
	IEnumerator DelayedStart(){
		yield return new WaitForEndOfFrame();
		particleSystem.Pause();
	}
}
