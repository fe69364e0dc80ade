/*
 * Declares a single value, Woman, which is also the default zero.
 */
using UnityEngine;

public enum SexType
{
	Woman
}
