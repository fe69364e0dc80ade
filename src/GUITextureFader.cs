/*
 * Fades a GUITexture's alpha in steps of 1/frames, paced by real time. It either wraps from 1 back
 * to 0 or bounces between 0 and 1, and runs for a set number of plays or forever.
 */
using UnityEngine;

public class GUITextureFader : MonoBehaviour {
	public float startTransp;
	public int frames=25;
	public bool  pingPong;

	[HideInInspector]
	private	GUITexture	guiTexture;
	
	private float r;
	private float increment;
	private float tmp;
	private float cnt;
	private int fixedFrames;
	private int frameCnt;

	private float lastExecTime;
	
	private int timesToPlay=-1;
		
	void Awake()
	{
		guiTexture				=	GetComponent<GUITexture>();
	}
	
	void Start ()
	{
		// The fixed timesteps cancel out, leaving 1 / frames: with 25 frames each step adds 0.04
		// to the alpha ramp.
		increment = Time.fixedDeltaTime*1.0f/(frames*Time.fixedDeltaTime);
		// A play is one PingPong cycle, up and back down: 2 * frames steps, 50 with 25 frames.
		fixedFrames = frames * 2;
		 
		Reset();
	}
	
	void Reset()
	{
		r = startTransp;
		cnt=0;
		frameCnt=0;
	}
	
	public void PlayFading(int p_timesToPlay)
	{
		Reset();
		
		timesToPlay = p_timesToPlay;
		
		// With zero plays Update never steps, so the texture is made fully transparent here
		// instead.
		if(timesToPlay == 0)
			guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b, 0.0f);
		 
	}
	
	void Update ()
	{
		// Steps at most once per fixed timestep of real time, so pacing ignores Time.timeScale;
		// while the texture is disabled nothing advances.
		if(guiTexture.enabled==true && (Time.realtimeSinceStartup - lastExecTime >= Time.fixedDeltaTime))
		{
			// timesToPlay starts at -1, which loops forever until PlayFading sets a count.
			if(timesToPlay == -1 || cnt < timesToPlay)
			{
				if(pingPong)
					tmp = Mathf.PingPong(r, 1);
				else
					tmp = Mathf.Repeat(r, 1);
				
				
				guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b, tmp);
				
				r += increment;
				
				
				frameCnt++;
				
				if(frameCnt==(fixedFrames-1))
				{
					cnt++;
					frameCnt=0;
				}
				
				lastExecTime = Time.realtimeSinceStartup;
			}
		}
	}
}
