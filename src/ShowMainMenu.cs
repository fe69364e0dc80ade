/*
 * On start, reopens the screen that is on top of the GUI manager's history.
 */
using UnityEngine;

public class ShowMainMenu : MonoBehaviour
{
    void Start()
    {
        sGUIMgr.Inst.ShowLastGUI();
    }
}
