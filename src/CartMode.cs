/*
 * Declares one cart mode, Race, which is also the default zero.
 */
using UnityEngine;

public enum CartMode
{
	Race
}
