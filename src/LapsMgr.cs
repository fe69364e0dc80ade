using UnityEngine;

public class LapsMgr : MonoBehaviour
{
	int lapId;
	int lapCnt;
	float lastRaceTime;
	public bool lapsEnabled;
	
	// these are indexed so that gameObject1 = timeLap1, gameObject2 = timeLap2 and so on...
	// the gameObjects must also be disposed sequentially at the non used ones
	public GUIText[] lapsTime;
	
	public LapsMgr()
	{
	}
	
	void OnEnable()
	{
        // gen4G devices get font4G, all others font3G; the text is cleared either way.
        if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.gen4G)
        {
            foreach (GUIText lapTime in lapsTime)
			{
				lapTime.font = font4G;
				lapTime.text = string.Empty;
			}
        }
        else
        {
            foreach (GUIText lapTime in lapsTime)
			{
				lapTime.font = font3G;
				lapTime.text = string.Empty;
			}
        }
		lapCnt = 0;
		lapId = 0;
		lastRaceTime = 0;
	}

    /// <summary>
    /// Entries are reused in a ring: after the last GUIText, the next lap writes to the first
    /// again. Each lap time is the race time minus the time at the previous lap.
    /// </summary>
    public void ShowLapsTime()
    {
	    if (lapsEnabled) {
			lapCnt++;
	        lapsTime[lapId].text = "Lap " + lapCnt + ", time: " + CommonStuff.GetStringTimeMinSecHund((GameMgr.Inst.gameTimer.GetRaceTime() - lastRaceTime));
			if (lapId < lapsTime.Length - 1) {
				lapId++;
			}
			else {
				lapId = 0;
			}
			lastRaceTime = GameMgr.Inst.gameTimer.GetRaceTime();
	    }
	}
	
	public void Reset()
	{
		OnEnable();
	}

    public Font font4G;
    public Font font3G;
}
