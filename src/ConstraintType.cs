/*
 * Declares two constraint choices, All or None; All is zero.
 */
using UnityEngine;

public enum ConstraintType
{
	All,
	None
}
