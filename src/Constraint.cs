using UnityEngine;

/// <summary>
/// Base for a single condition; subclasses override CheckConstraint and the base always fails.
/// </summary>
public class Constraint : MonoBehaviour {
	
	protected bool constraintPassed = false;  // The value returned from the CheckConstraint method
	
	
	// When inheriting from this class, be sure to override this!
	public virtual bool CheckConstraint(){
		return false;	
	}
	
}
