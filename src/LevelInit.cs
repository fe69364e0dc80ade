/*
 * Splash-screen loader: it survives one scene load, waits displayTime seconds or for a touch end
 * or a mouse click, then loads startSceneName. After that load it disables its audio listener and
 * destroys itself at the end of the frame.
 */
using System.Collections;
using UnityEngine; 

public class LevelInit : MonoBehaviour
{
	public AudioListener			audioListener;
	public string					startSceneName = "StartScene";
	public  float					displayTime = 2.0f;	
	
    public LevelInit()
    {
	}
	
    void Awake()
    {
		Time.timeScale = 1.0f; 
	}
	
    void Start() 
    { 
        DontDestroyOnLoad(this.gameObject);		
    	StartCoroutine("LoadStartScene");
    } 
	
	IEnumerator LoadStartScene() 
	{ 
		yield return new WaitForSeconds(displayTime);
		
		Application.LoadLevel(startSceneName);
	} 
 
    void OnLevelWasLoaded(int level)
    {
 		// Turning off this listener keeps the persisted splash object from adding a second
 		// listener to the new scene.
 		audioListener.enabled = false;
		StartCoroutine(AutoDestroy());
	}
	
	IEnumerator AutoDestroy()
	{
		yield return new WaitForEndOfFrame();
		
		Destroy(this.gameObject);		
	}
	
 	void Update()
    {

		if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended)
		{
			// The string form matches StartCoroutine("LoadStartScene"); disabling the component
			// stops repeated loads on later frames.
			StopCoroutine("LoadStartScene");
			Application.LoadLevel(startSceneName);
			enabled = false;
	    }
		
		if (Input.GetMouseButtonDown(0))
		{
			StopCoroutine("LoadStartScene");
			Application.LoadLevel(startSceneName);
			enabled = false;
		}
	}
}
