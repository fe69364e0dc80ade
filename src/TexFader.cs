/*
 * Pulses the alpha of the renderer's material between minTransp and 1 along a looping curve, but
 * only while fading is on and the game status is Paused.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class TexFader : MonoBehaviour {
	[HideInInspector]
	public Renderer renderer;
	
	bool doFade;

	public AnimationCurve curve;
	
	Color tmpColor;
	
	Keyframe[] keys = new Keyframe[3];
	
	public float minTransp = 0.5f;
	
	public float timeMult = 0.5f;
	
	void Awake(){
		
		renderer = base.renderer;
		
		// The keys make a one-unit cycle: minTransp at 0 and 1 and full opacity at 0.5, with flat
		// tangents; minTransp is read only here.
		keys[0] = new Keyframe(0.0f,minTransp);
		keys[0].outTangent = 0f;
		keys[1] = new Keyframe(0.5f,1);
		keys[1].inTangent = 0.0f;
		keys[1].outTangent = 0f;
		keys[2] = new Keyframe(1.0f,minTransp);
		keys[2].outTangent = 0f;

		// Built in Awake, so this replaces any curve set in the inspector.
		curve = new AnimationCurve(keys);
		curve.postWrapMode = WrapMode.Loop;
		curve.preWrapMode = WrapMode.Loop;
		
		StartFade();
	}	
	
	void Update () {
		if(doFade && GameMgr.Inst.ActualGameStatus == GameStatus.Paused){
			 tmpColor = renderer.material.color;
			 // With timeMult 0.5 one cycle takes two seconds; at Time.time 1 the curve input is
			 // 0.5, which gives alpha 1.
			 tmpColor.a = curve.Evaluate(Time.time * timeMult);
			 renderer.material.color = tmpColor;
		}
		
	}
	
	public void StartFade(){
		doFade = true;
	}
	
	public void StopFade(){
		doFade = false;
	}
	
}
