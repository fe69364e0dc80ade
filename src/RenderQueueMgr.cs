using UnityEngine;

/// <summary>
/// This script controlls the render queue of mobile materiais, used in order to load the materials faster, before the game begins
/// </summary>
public class RenderQueueMgr : MonoBehaviour
{
    /// <summary>
    /// This class has no behaviour; its constructor and Start are empty.
    /// </summary>
    public RenderQueueMgr()
    {
    }

    void Start()
    {
    }
}
