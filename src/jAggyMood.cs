/*
 * Every 4–10 seconds, makes the current character's head show the other half of its texture,
 * returning to the normal offset after 0.2 seconds. Each ChangeMood starts the next before
 * finishing, so one repeating chain runs, and the character is looked up again on every change.
 */
using UnityEngine;
using System.Collections;

public class jAggyMood : MonoBehaviour {

	float moodTime;
	float changedMoodTime;

	Vector2 normalTexOffset = new Vector2 (0.0f, 0.0f);
	Vector2 hitTexOffset = new Vector2 (0.5f, 0.0f);
	float minTimeChangeMood = 4.0f;
	float maxTimeChangeMood = 10.0f;
	
	// Use this for initialization
	void Start (){
		GameMgr.Inst.charsMgr.actualChar.head.renderer.material.SetTextureOffset ("_MainTex", normalTexOffset);
		StartMood ();
	}

	void StartMood(){
		StartCoroutine (ChangeMood ());
	}

	IEnumerator ChangeMood() {
		yield return new WaitForSeconds(Random.Range (minTimeChangeMood, maxTimeChangeMood));
		GameMgr.Inst.charsMgr.actualChar.head.renderer.material.SetTextureOffset ("_MainTex", hitTexOffset);
		StartCoroutine (BackToNormalMood ());
		StartCoroutine (ChangeMood ());
	}

	IEnumerator BackToNormalMood(){
		yield return new WaitForSeconds(0.2f);
		OpenEyes();
	}

	void OpenEyes(){
		GameMgr.Inst.charsMgr.actualChar.head.renderer.material.SetTextureOffset ("_MainTex", normalTexOffset);
	}

	/// <summary>
	/// Only restores the normal offset; the running coroutines keep going.
	/// </summary>
	public void ResetMood(){
		OpenEyes ();

	}
}
