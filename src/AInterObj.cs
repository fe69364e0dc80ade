using UnityEngine;

/// <summary>
/// Base class for objects that an ActivatorTrigger or a RaceCheckPoint can trigger and later reset.
/// </summary>
public abstract class AInterObj : MonoBehaviour {
	
	public abstract void ExecuteAction ();	//action triggered by an activator
	
	public abstract void Reset ();	//back to initial state
}
