using UnityEngine;
using System.Collections;

/// <summary>
/// This script is responsable for loading a game session, if no GameMgr object is found
/// </summary>
public class MenuLoader : MonoBehaviour
{
    void Awake()
    {
        StartCoroutine("DeferredLoad");
    }
    	/// <summary>
    /// Waits for the end of the frame, then checkes for the existence of a GameMgr object and if not finded, loads the game session again
    /// </summary>		
	IEnumerator DeferredLoad()
	{
        // Waiting for the end of the frame gives a GameMgr carried over from another scene time to
        // appear before the check.
        yield return new WaitForEndOfFrame();
		GameMgr gMgr = FindObjectOfType(typeof(GameMgr)) as GameMgr;
		if (gMgr == null)
		{
            Application.LoadLevel("StartScene");
		}
	}
}
