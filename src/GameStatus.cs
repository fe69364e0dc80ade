using UnityEngine;

/// <summary>
/// Phases of a race.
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
