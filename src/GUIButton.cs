// Custom button class to handle multitouch capability
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(Collider))]
public class GUIButton : MonoBehaviour
{
	private static bool enumeratedButtons;
	private int lastFingerId = -1;
	private static float tapTimeDelta;	// Time allowed between taps
	private int tapCount;				// Number of taps
	private float tapTimeWindow;		// How much time there is left for a tap to occur
	private float fingerDownTime;
	private static	GUIButton[]	buttons = null;
	public	GameObject[]	guiTexs;
	public Collider	buttonCollider;
	private LayerMask	hudMask;
	private Vector2 guiTouchOffset;
	private Vector2 guiCenter;
	private Touch touch;
	public int touchBeganFrame;
	private RaycastHit hit;	
	private bool shouldLatchFinger;
	private int i;
	private int j;
	private int count;
	
	void Awake()
	{
		enabled = true;
		// Raycasts test layer 15 only.
		hudMask = 1 << 15;
		buttonCollider = collider;
	}
	
	void Start()
	{	
		if(!enumeratedButtons)
		{
			// Shared by all buttons and filled once, so only buttons present at that moment get
			// hand-off calls.
			buttons = (GUIButton[]) FindObjectsOfType(typeof(GUIButton));
			enumeratedButtons = true;			
		}
		ShowTex(false);
		StartCoroutine(PostOnEnable());
	}
	
	void OnEnable()
	{
	}
	
	IEnumerator PostOnEnable()
	{		
		yield return new WaitForEndOfFrame();
		gameObject.SetActive(true);
		if(!enumeratedButtons)
		{
			buttons = (GUIButton[]) FindObjectsOfType(typeof(GUIButton));
			enumeratedButtons = true;			
		}
	}

	public void ResetButton()
	{
		lastFingerId = -1;
	}
	
	public void Activate(bool enableButton, bool showTex)
	{
		enabled = enableButton;
		ShowTex(showTex);
	}
	
	public void ShowTex(bool showTex)
	{
		if(guiTexs.Length > 0)
		{
			foreach(GameObject g in guiTexs)
			{
				g.SetActive(showTex);
			}
		}		
	}
	
	private bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}
	
	public bool IsFingerLatched(int fingerId)
	{
		if(lastFingerId == fingerId)
		{
			return true;
		}
		return false;
	}
	
	public void LatchedFinger(int fingerId)
	{
		if(lastFingerId == fingerId)
		{
			ResetButton();
		}
	}

	public bool GetButton(out int count)
	{
		count = tapCount;
		return (lastFingerId != -1);
	}

	public bool GetButtonDown()
	{
		// True on the press frame and the one after, e.g. pressed at frame 100 gives true at 100
		// and 101.
		if((Time.frameCount - touchBeganFrame) < 2)
		{
			return true;
		}
		return false;
	}
	
	void Update()
	{
		count = Input.touchCount;
		
		// Compute tap window info
		if(tapTimeWindow > 0) 
		{
			tapTimeWindow -= Time.deltaTime;
		}
		else 
		{
			// Window expired, so the next tap starts a new count.
			tapCount = 0;
		}
		
		if(count == 0)
		{
			if(Input.GetMouseButton(0) && Physics.Raycast(HUDMgr.Inst.hudCamera.ScreenPointToRay(Input.mousePosition), out hit, 500f, hudMask) && hit.collider && hit.collider==buttonCollider)
			{			
				if(lastFingerId == -1)
				{
					touchBeganFrame = Time.frameCount;
					// With no touches, the mouse acts as finger id 0.
					lastFingerId = 0;
				}
			}
			else
			{
				// No touches and no mouse press on this button frees the latch.
				ResetButton();
			}
		}
		else
		{
			for(i = 0;i < count;i++)
			{
				touch = Input.GetTouch(i);
				// I need to establish if this finger is touching this button
				
				// Here we check if the GUI element is hit by the touch.			
				shouldLatchFinger = false;
				if(Physics.Raycast(HUDMgr.Inst.hudCamera.ScreenPointToRay(touch.position), out hit, 500f, hudMask) && hit.collider && hit.collider==buttonCollider)
				{
					shouldLatchFinger = true;
					if(touch.phase == TouchPhase.Began)
					{
						touchBeganFrame = Time.frameCount;
					}
				}
				
				if(shouldLatchFinger)
				{
					// Only a newly latched finger counts a tap; a finger held across frames leaves
					// tapCount unchanged.
					if(lastFingerId == -1 || lastFingerId != touch.fingerId)
					{
						lastFingerId = touch.fingerId;
						if(tapTimeWindow > 0)
						{
							tapCount ++;
						}
						else
						{
							tapCount = 1;
							tapTimeWindow = tapTimeDelta;
						}
						// Hand the finger off: any other button holding this finger id drops it,
						// so each finger belongs to one button at a time.
						for(j = 0;j < buttons.Length;j++)
						{
							if(buttons[j] != this)
							{
								buttons[j].LatchedFinger(touch.fingerId);
							}
						}
					}
				}
				
				if(lastFingerId == touch.fingerId)
				{
					// Override the tap count with what the iPhone SDK reports if it is greater.
					// This is a workaround, since the iPhone SDK does not currently track taps
					// for multiple touches.	
					if(touch.tapCount > tapCount)
					{	
						tapCount = touch.tapCount;
					}
					// Releasing or cancelling the held finger frees this button.
					if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
					{
						ResetButton();
					}
				}
			}
		}
	}
}
