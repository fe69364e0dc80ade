using UnityEngine;

/// <summary>
/// Phases of a race; Ready must stay first (0), as ReadyGoMgr.ShowGo tests that value.
/// </summary>
public enum GameStatus
{
	Ready,
	Playing,
	Paused,
	Ending,
	Ended,
	Loading
}
