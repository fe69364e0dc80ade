using UnityEngine;

public class HUDMgr: MonoBehaviour {
		public GameObject banner;//banner which shows up at the very beginning
	
		public HUDIndicator timeInd;//indicator showing actual time
		public HUDIndicator lapsInd;//indicator showing how many laps are left
		public HUDIndicator sheepInd;//indicator showing sheep/animals count
		public QuickMessageMgr quickMsgMgr;//controls quick msgs appearing when new lap starts and such
		public GUIButton pause;//pause button
	
		public GameObject bronzeCup;
		public GameObject silverCup;
		public GameObject goldCup;
		
		public Camera hudCamera;

    private static HUDMgr instance;
	
	/// <summary>
	/// Lazy lookup by the "HUDMgrTag" tag, so callers may use Inst before this object's Awake has
	/// run.
	/// </summary>
	public static HUDMgr Inst {
		get {
			if( instance == null )
            instance = GameObject.FindGameObjectWithTag( "HUDMgrTag" ).GetComponent<HUDMgr>();
			return instance;
		}
	}
	
	void Awake () {
		instance = Inst;
		DontDestroyOnLoad(transform.root.gameObject);
	}

  /// <summary>
  /// Everything starts hidden; the indicators and the cup appear only once the game shows them.
  /// </summary>
  void Start () {
    HideAll();
  }

  public void HideAll () {
    timeInd.Hide();
		lapsInd.Hide();
		sheepInd.Hide();
		pause.ShowTex(false);
		banner.SetActive(false);
		bronzeCup.SetActive(false);
		silverCup.SetActive(false);
		goldCup.SetActive(false);
  }
	
	public void ShowTimeInd( string val ) {
		timeInd.Show(val);
		ShowCup();
	}
	
	/// <summary>
	/// Checks run from worst to best. Once time is over no cup shows. After silverGone the bronze
	/// cup shows, after goldGone the silver one, and otherwise gold.
	/// </summary>
	void ShowCup () {
		if( GameMgr.Inst.GetTimeIsOver() ) {
			bronzeCup.SetActive(false);
			silverCup.SetActive(false);
			goldCup.SetActive(false);
		} else if( GameMgr.Inst.gameTimer.silverGone ) {
			bronzeCup.SetActive(true);
			silverCup.SetActive(false);
			goldCup.SetActive(false);
		} else if( GameMgr.Inst.gameTimer.goldGone ) {
			bronzeCup.SetActive(false);
			silverCup.SetActive(true);
			goldCup.SetActive(false);
		} else {
			bronzeCup.SetActive(false);
			silverCup.SetActive(false);
			goldCup.SetActive(true);
		}
	}
}
