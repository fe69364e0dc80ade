using UnityEngine;
using System.Collections;

/// <summary>
/// This script controlls the showing of 3D quick messages, like 'Ready' and 'Go'
/// </summary>
public class QuickMessageMgr : MonoBehaviour
{
    public TextMeshTransl textTransl;
	public TextMeshTransl textTranslShadow;
    private string tmpNextMsgID;
    private bool tmpAnimate;
    private float tmpShowTime;
    private AudioSource tmpVoiceOver;
    private bool delayedShow;
    private GameObject actualObj;
	bool wasActive;

/// <summary>
/// Stops all running coroutines, when the object is enabled
/// </summary>
void OnEnable()
{
    // Enabling clears any pending hide, so a message left from before the object was disabled
    // cannot hide a new one.
    StopAllCoroutines();
}

    /// <summary>
    /// Show quick message specifying the specifically the parameters of animation
    /// </summary>
    /// <param name='obj'>
    /// the 3d object representing the quick msg
    /// </param>
    /// <param name='animate'>
    /// Animate the msg?
    /// </param>
    /// <param name='showTime'>
    /// Time which the msg will be visible
    /// </param>
    /// <param name='voiceOver'>
    /// audio source to play the voice over
    /// </param>
    public void ShowQuickMsg(GameObject obj, bool animate, float showTime, AudioSource voiceOver)
    {
        ShowQuickMsg(obj, string.Empty, animate, showTime, false, voiceOver);
    }
	
	/// <summary>
    /// Shows a quick message using the message passed as parameter 
    /// </summary>
    /// <param name='msg'>
    /// String containning the content of the msg
    /// </param>
    /// <param name='animate'>
    /// Animates the msg?
    /// </param>
    /// <param name='showTime'>
    /// Amount of time the msg will be visible
    /// </param>
    public void ShowQuickMsg(string msg, bool animate, float showTime)
    {
        ShowQuickMsg(null, msg, animate, showTime, false, null);
    }
    
    /// <summary>
    /// Shows a quick message using the message passed as parameter 
    /// </summary>
    /// <param name='msg'>
    /// String containning the content of the msg
    /// </param>
    /// <param name='animate'>
    /// Animates the msg?
    /// </param>
    /// <param name='showTime'>
    /// Amount of time the msg will be visible
    /// </param>
    /// <param name='voiceOver'>
    /// audio source to play the voice over
    /// </param>
    public void ShowQuickMsg(string msg, bool animate, float showTime, bool waitActual, AudioSource voiceOver)
    {
        ShowQuickMsg(null, msg, animate, showTime, waitActual, voiceOver);
    }    

    /// <summary>
    /// Show quick message, receives a reference to an object and a message, created by the TextMesh Language suport
    /// </summary>
    /// <param name='obj'>
    /// The 3d object representing the quick message
    /// </param>
    /// <param name='msgID'>
    /// The translation code of the message
    /// </param>
    /// <param name='animate'>
    /// Animates the msg?
    /// </param>
    /// <param name='showTime'>
    /// The amount of time the msg will be visible
    /// </param>
    ///   <param name='voiceOver'>
    /// audio source to play the voice over
    /// </param>    
    public void ShowQuickMsg(GameObject obj, string msgID, bool animate, float showTime, bool waitActual, AudioSource voiceOver)
    {
        // Queuing only happens for translated messages when waitActual is set and a text is
        // visible; only one message is held, so a newer one replaces an older queued one.
        if (msgID != string.Empty && waitActual && textTransl.gameObject.activeSelf) //if a message is being displayed...
        {
            tmpNextMsgID = msgID;
            tmpAnimate = animate;
            tmpShowTime = showTime;
            tmpVoiceOver = voiceOver;
            delayedShow = true;
            if (actualObj) //sets the actual obj false if it was a non translated msg
            {
                // The object is hidden and let go, so HideMsg sees no object and shows the queued
                // message.
                actualObj.SetActive(false);
                actualObj = null;
            }
        }
        else
        {
            if(voiceOver)
            {
                voiceOver.Play();
            }
    		animation.Rewind();			
            ActivateMsg(true);
            if (msgID != string.Empty)
            {
                // The translation lookup uses msgID as the key; the object branch below is used
                // only when msgID is empty, and then obj must not be null.
                textTransl.SetText(TranslationEngine.Instance.Trans[msgID]);
				textTranslShadow.SetText(TranslationEngine.Instance.Trans[msgID]);				
                if(actualObj) //sets the actual obj false if it was a non translated msg
                {					
                    actualObj.SetActive(false);
                    actualObj = null;
                }
            }
            else
            {
                textTransl.gameObject.SetActive(false);
				textTranslShadow.gameObject.SetActive(false);
                if(actualObj)
                {					
                    actualObj.SetActive(false);
                }
                actualObj = obj;
                // The object is reparented to this message holder and centered on it.
                actualObj.transform.parent = transform;
                actualObj.transform.localPosition = Vector3.zero;
                actualObj.SetActive(true);
            }
			// Stopping coroutines cancels the hide of any earlier message so its timer cannot hide
			// this one early.
			StopAllCoroutines();
            if (animate)
            {
                animation.Play();
            }
            else
            {
                // Without animation, the clip is jumped to its end so the message appears at its
                // final pose.
                animation["QuickMsg"].time = animation.clip.length;
                animation.Play();                
            }
            StartCoroutine(HideMsg(showTime));
        }
    }

    /// <summary>
    /// Stops the delayed quick message of being showned, when it is unpossible to show the message, because another message is already showing
    /// </summary>
    public void StopDelayedQuickMsg()
    {
        delayedShow = false;
    }
	

    /// <summary>
    /// Hides a message after a specific amount of time
    /// </summary>
    /// <param name='showTime'>
    /// Time in seconds, the message will be hidden after
    /// </param>
    IEnumerator HideMsg(float showTime)
    {
        // A show time of exactly zero means the message stays for the clip's length.
        if (showTime == 0.0f) //if the show time is zero, the message is hidden when the animation finishes
        {
            yield return new WaitForSeconds(animation.clip.length);
        }
        else //if the show time is not zero, the message is hidden in that time
        {
            yield return new WaitForSeconds(showTime);
        }   
        ActivateMsg(false); //hides the message
        // The queued message is shown only while no object message is tracked.
        if (delayedShow && actualObj == null) //if a next message is due to be shown and there's no actual object...
        {
            delayedShow = false;
            ShowQuickMsg(tmpNextMsgID, tmpAnimate, tmpShowTime, false, tmpVoiceOver); //...shows the next message
        }
    }    

    /// <summary>
    /// Activates the quick message
    /// </summary>
    /// <param name='activate'>
    /// A boolean representing if the message is active or not
    /// </param>
    public bool ActivateMsg(bool activate)
	{		
        // Returns whether the message was visible before this call; when an object message is
        // tracked, that object's state decides instead of the text's.
        wasActive = textTransl.gameObject.activeSelf;
        textTransl.gameObject.SetActive(activate);
		textTranslShadow.gameObject.SetActive(activate);
        if (actualObj)
        {
			wasActive = actualObj.activeSelf;
            actualObj.SetActive(activate);
            // The texts are cleared whenever an object is tracked, on show and on hide alike.
            textTransl.SetText(string.Empty);
            textTranslShadow.SetText(string.Empty);
        }
		return wasActive;
    }
}
