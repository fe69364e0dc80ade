using UnityEngine;

/// <summary>
/// State and helpers shared by many scripts: the gravity in force, the developer switch and the
/// time strings.
/// </summary>
public static class CommonStuff
{
	// Starts as GravityMgr's down gravity.
	public static Vector3 mainGravity = new Vector3(0, -15.81f, 0);
	public static bool DEV;
	
	/// <summary>
	/// The time in whole hundredths, rounded, so 75.5 s gives 7550; the time strings show the same
	/// hundredths.
	/// </summary>
	public static int ToIntMult100(float seconds)
	{
		return Mathf.RoundToInt(seconds * 100f);
	}
	
	/// <summary>
	/// Minutes and seconds, two digits each: 75 s gives "01:15".
	/// </summary>
	public static string GetStringTimeMinSec(float seconds)
	{
		int secs = ToIntMult100(seconds) / 100;
		return (secs / 60).ToString("00") + ":" + (secs % 60).ToString("00");
	}
	
	/// <summary>
	/// Minutes, seconds and hundredths: 75.5 s gives "01:15.50".
	/// </summary>
	public static string GetStringTimeMinSecHund(float seconds)
	{
		return GetStringTimeMinSec(seconds) + "." + (ToIntMult100(seconds) % 100).ToString("00");
	}
	
	/// <summary>
	/// On an iPad narrows the element's width by the factor GUIStretcher uses; elsewhere leaves it.
	/// </summary>
	public static void iPadStretchElem(Transform elem)
	{
		if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad)
		{
			elem.localScale = new Vector3(elem.localScale.x * 0.89f, elem.localScale.y, elem.localScale.z);
		}
	}
}
