/*
 * Declares five gravity options: down, up, left, right or centric.
 */
using UnityEngine;

public enum GravityType
{
	down,
	up,
	left,
	right,
	centric
}
