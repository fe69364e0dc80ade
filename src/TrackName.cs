/*
 * Shows a track name in the two text meshes and plays the enter clip. A coroutine waits for the
 * clip's length and then plays the exit clip. InterruptTrackName deactivates the object, which
 * also stops that pending coroutine.
 */
using UnityEngine;
using System.Collections;

public class TrackName : MonoBehaviour
{
	public TextMesh valFG;
    public TextMesh valBG;
	
    public void ShowTrackName(string trackName)
    {
        gameObject.SetActive(true);
        SetText(trackName);

        animation.Play("TrackNameEnter");
        StartCoroutine(HideTrackName());
    }

    private IEnumerator HideTrackName()
    {
        yield return new WaitForSeconds(animation["TrackNameEnter"].length);
        animation.Play("TrackNameExit");
    }

    public void InterruptTrackName()
    {
        gameObject.SetActive(false);
    }

	
    public void SetText(string val)
    {
        valFG.text = val;
		// Copies from valFG, so both meshes show the same string.
		valBG.text = valFG.text;
    }
}
