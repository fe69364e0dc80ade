using UnityEngine;

/// <summary>
/// This script loads the game start scene, if the game have been started from an incorrect scene
/// </summary>
public class LoadStartScene : MonoBehaviour
{
    /// <summary>
    /// Loads the start scene, using a unity engine static command
    /// </summary>	
    void Start()
    {
        // Unconditional: any scene holding this component immediately hands over to StartScene.
        Application.LoadLevel("StartScene");
    }
}
