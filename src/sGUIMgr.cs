/*
 * Singleton that owns the menu GUI. It keeps a stack of visited screens, sends touch, mouse and
 * physical-button input to the current screen each frame, and switches the GUI camera on and off.
 * Every screen change here ends in PushGUI. ExitGUI disables the manager until the next push
 * re-enables it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sGUIMgr : MonoBehaviour
{
    private static sGUIMgr instance = null;
	
	public sGUIStatic startGUI;
	[HideInInspector]
    public Camera guiCamera;
	public GUICameraScrolling guiCameraScrolling;
	public Camera guiLocalCamera;
	public sGUI helpGUI;
	public Swiper swiper;
	
	public Transform lastCameraPos;
    public AudioSource buttonAudio;
    public AudioSource appearAudio;
	
	public Material pressedMat;
    public Material releasedMat;
	
	private Stack guiStack;
	[HideInInspector]
	public sGUITouchMgr guiTouchMgr;
    private GameObject mainCamera;
	public sGUI actualGUI = null;
    public LayerMask guiMask;
    private bool touchLocked;
    private sGUI tmpGUI;
	
    public static sGUIMgr Inst
    {
        get
        {
            // Resolved lazily through the object tagged GUIMgrTag, so callers can reach it before
            // this Awake runs, provided that object exists.
            if (instance == null)
                instance = GameObject.FindGameObjectWithTag("GUIMgrTag").GetComponent<sGUIMgr>();

            return instance;

        }
    }

    /* PUBLIC */

    protected void Awake()
    {
		// Adds the touch handler at runtime and keeps the reference that Swiper and the screens
		// use through guiTouchMgr.
		gameObject.AddComponent<sGUITouchMgr>();
		guiTouchMgr = GetComponent<sGUITouchMgr>();
		guiCamera = guiCameraScrolling.GetComponent<Camera>();
		// The GUI camera stays off until the first PushGUI.
		guiCamera.gameObject.SetActive(false);
		guiLocalCamera.enabled = false;
		instance = Inst;
		// Keeping the root alive across scenes keeps the stack as well; OnLevelWasLoaded then
		// trims it.
		DontDestroyOnLoad(transform.root.gameObject);
		guiStack = new Stack(10);
		
        
	}
	
    void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        GameMgr.Inst.sfxMgr.RegisterSource(buttonAudio);
    }
	
    public IEnumerator StartGUI()
    {
        // WaitForSeconds uses scaled time, so the start screen and its sound appear 2.2 game
        // seconds later.
        yield return new WaitForSeconds(2.2f);
        appearAudio.Play();
        PushGUI(startGUI);
    }

	void OnLevelWasLoaded(int levelId)
	{
		// A new scene keeps only the first screen of the GUI history, which the menu reopens.
		while (guiStack.Count > 1)
			guiStack.Pop();
	}

    public void LockTouch(bool doLock)
    {
        touchLocked = doLock;
    }

    private void Update()
    {
        // Input is skipped while the stack is empty or LockTouch(true) is in effect.
        if (guiStack.Count > 0 && !touchLocked)
        {
			guiTouchMgr.CheckTwoTouch(actualGUI, guiCamera, guiMask);
			guiTouchMgr.CheckMouseInput(actualGUI, guiCamera, guiMask);
			actualGUI.CheckPhysicalButtons();
        }
    }
    


    public void PushGUI(sGUI gui)
    {
        guiCamera.gameObject.SetActive(true);
		
		// A zero position means no camera pose was saved (see SetLastCameraPos).
		if (lastCameraPos.position != Vector3.zero)
			guiCameraScrolling.SetNewGUICameraPosImmediate(lastCameraPos);
		
		if (HUDMgr.Inst)
			HUDMgr.Inst.HideAll();
		
		// A top-level screen starts a fresh history.
		if (gui.isTopLevelGUI)
			guiStack.Clear();

        // Screens that are not back-reachable are shown but not recorded unless the stack is
        // empty, so a page with a back button leaves the stack unchanged.
        if (guiStack.Count == 0 || gui.IsBackReacheable())
		    guiStack.Push(gui);

		actualGUI = gui;
		gui.ShowGUI(); // non va fatto nel costruttore in quanto ogni gui potrebbe fare delle cose prima di quello di default

		if (!enabled)
			enabled = true;
    }

    public void PopGUI()
    {		
		// The popped screen goes back on the stack only if it is back-reachable or the stack is
		// now empty.
		actualGUI = (sGUI)guiStack.Pop();
        PushGUI(actualGUI);
    }
	
	public void ShowPrevGUI()
	{
        // hide che va prima di showprev
        // questo avviene nel caso in cui ci sia una sola gui
		actualGUI.HideGUI();
		// With stack [A, B] and B showing, B is popped and matches, so A is popped and shown,
		// leaving [A]. If the current screen C was never recorded, B is popped and shown instead.
		tmpGUI = (sGUI)guiStack.Pop();
		
		if (tmpGUI.Equals(actualGUI))
			PushGUI((sGUI)guiStack.Pop());
		else
			PushGUI(tmpGUI);
	}
	
	public void ExitGUI()
	{
		guiCamera.gameObject.SetActive(false);
		SetMainCamera(true);
		enabled = false;
	}
	
	public void ShowLastGUI()
	{
		// The top entry must be an sGUIStatic, because another screen type fails the cast; an
		// empty stack throws on Pop.
		actualGUI = (sGUIStatic)guiStack.Pop();
		PushGUI(actualGUI);
	}
	
	public void ShowHelpGUI()
	{
		PushGUI(helpGUI);
	}
	
	public void SetMainCamera(bool activate)
	{
		if (mainCamera)
			mainCamera.GetComponent<Camera>().enabled = activate;
	}
	
	/* UTILITIES   */
	
	public void PlayButtonAudio()
	{
        // Random.value + 0.4 spans 0.4 to 1.4, so only the top is capped: any draw above 0.8 plays
        // at pitch 1.2.
        buttonAudio.pitch = Mathf.Clamp(Random.value+.4f, .4f, 1.2f);
		buttonAudio.Play();
	}
	
	public void SetLastCameraPos(Transform pos)
	{
		if (pos)
		{
			// Copies the pose into the manager's own transform. On null, only the position is
			// zeroed and the rotation is left as it was.
			lastCameraPos.position = pos.position;
			lastCameraPos.rotation = pos.rotation;
		}
		else
			lastCameraPos.position = Vector3.zero;
	}
}
