/*
 * Registers every scene by name with EngineHost and builds each scene in code. The builders are
 * the splash, the start scene with GameMgr and its managers, the HUD, the GUI from GuiScene, the
 * menu, and one TrackScene shared by all three tracks. The track and bonus names are both scene
 * names and Track object names in the start scene, so one constant keeps them matched. Small
 * helpers make placeholder objects: Shown adds a mesh and a material named after the object, and
 * Sound adds an AudioSource with a clip named after it. The start scene's cart height, the track's
 * spawn points and the checkpoints' spawn points all work out to y 1.62, so a respawned cart
 * stands where it started.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with the project's components and the field values a scene
/// would hold. Blank placeholders stand for art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registered to SplashScene in RegisterAll.
	/// </summary>
	public const string First = "Init";
	/// <summary>
	/// Also the scene loaded by GuiScene's home buttons.
	/// </summary>
	public const string Menu = "Menu";
	// Track scenes; each has a Track object of the same name in the start scene.
	public static readonly string[] Tracks = { "Track1", "Track2" };
	/// <summary>
	/// Used for the bonus scene and for the bonus Track object in the start scene.
	/// </summary>
	public const string Bonus = "Bonus1";
	// The layer the ground boxes sit on (GravityMgr.trackMask), and the HUD buttons' layer (GUIButton).
	public const int TrackLayer = 9;
	/// <summary>
	/// Given to HudButton colliders.
	/// </summary>
	public const int HudLayer = 15;

	public static void RegisterAll()
	{
		EngineHost.RegisterScene(First, SplashScene);
		EngineHost.RegisterScene("StartScene", StartScene);
		EngineHost.RegisterScene("HUD", HudScene);
		EngineHost.RegisterScene("GUI", GuiScene.Build);
		EngineHost.RegisterScene(Menu, MenuScene);
		// Each lambda passes its lap count: two laps for Track1, one for Track2 and one for Bonus.
		EngineHost.RegisterScene(Tracks[0], () => TrackScene(2));
		EngineHost.RegisterScene(Tracks[1], () => TrackScene(1));
		EngineHost.RegisterScene(Bonus, () => TrackScene(1));
	}

	/// <summary>
	/// The object and its clip share the name. The volume defaults to 1, and Music passes 0.6.
	/// </summary>
	static AudioSource Sound(string name, Transform parent, float volume = 1f)
	{
		AudioSource source = Kit.Add<AudioSource>(Kit.Obj(name, parent));
		source.clip = Kit.Clip(name);
		source.volume = volume;
		return source;
	}

	static GameObject Shown(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Kit.Obj(name, parent, x, y, z);
		Kit.Add<MeshFilter>(go);
		// The material is looked up by the object's own name.
		Kit.Add<MeshRenderer>(go).material = Kit.Mat(name);
		return go;
	}

	// An orthographic overview camera, off until the game switches to it.
	static OverviewCamera Overview(string name, Transform parent, float x, float y)
	{
		// At z -100 looking at the track; an orthographic size of 70 is the half height, so the
		// view spans 140 units vertically.
		Camera cam = Kit.Add<Camera>(Kit.Obj(name, parent, x, y, -100));
		cam.orthographic = true;
		cam.orthographicSize = 70;
		cam.enabled = false;
		OverviewCamera overview = Kit.Add<OverviewCamera>(cam.gameObject);
		overview.overviewCamera = cam;
		return overview;
	}

	/// <summary>
	/// Holds the LevelInit with its AudioListener, and a camera 10 units back from the title text.
	/// </summary>
	static void SplashScene()
	{
		LevelInit init = Kit.Add<LevelInit>(Kit.Obj("LevelInit"));
		init.audioListener = Kit.Add<AudioListener>(init.gameObject);
		GameObject splash = Kit.Obj("Splash");
		Kit.Add<Camera>(Kit.Obj("SplashCamera", splash.transform, 0, 0, -10));
		Kit.Text("Title", splash.transform, "CART RACE");
	}

	static void StartScene()
	{
		GameObject root = Kit.Obj("GameMgr");
		// Tagged so other code can find the manager by tag.
		root.tag = "GameMgrTag";
		GameMgr gm = Kit.Add<GameMgr>(root);
		Transform r = root.transform;
		gm.bundleVersion = "1.0";
		gm.globalGCLeaderboardID = "global_time";
		gm.savedVolumeFac = 1f;
		gm.wideAngle = true;

		// the cart, with its wheels, hooks and sounds
		gm.cartContainer = Kit.Obj("CartContainer", r);
		// At y 1.62, the same height as TrackScene's start spawn point.
		GameObject cart = Kit.Obj("Cart", gm.cartContainer.transform, 0, 1.62f, 0);
		cart.tag = "CartTag";
		Rigidbody body = Kit.Add<Rigidbody>(cart);
		// Kinematic, so physics does not move the body.
		body.isKinematic = true;
		body.mass = 4f;
		Kit.Box(cart, 2.4f, 1f, 1.2f);
		CartController cc = Kit.Add<CartController>(cart);
		gm.cart = cart;
		gm.cartCtrl = cc;
		cc.cartTree = Kit.Obj("CartTree", cart.transform);
		cc.turboStartSnd = Sound("TurboStartSound", cart.transform);
		cc.jumpSnd = Sound("JumpSound", cart.transform);
		// Back wheel at x -1, front wheel at x +1.
		cc.wheelCtrls = new WheelController[] { Wheel("BackWheel", cart.transform, -1f), Wheel("FrontWheel", cart.transform, 1f) };
		GameObject wheelSound = Kit.Obj("WheelSound", cart.transform);
		Kit.Add<AudioSource>(wheelSound);
		WheelSoundController wsc = Kit.Add<WheelSoundController>(wheelSound);
		// The same array instance the cart uses, so both see the same wheels.
		wsc.wheelCtrls = cc.wheelCtrls;

		// the cameras: the side camera (main camera) follows the cart
		GameObject side = Kit.Obj("SideCamera", r, 0, 2, -15);
		// The MainCamera tag makes it Unity's Camera.main.
		side.tag = "MainCamera";
		Kit.Add<Camera>(side);
		Kit.Add<AudioListener>(side);
		CameraScrolling cs = Kit.Add<CameraScrolling>(side);
		cs.target = cart.transform;
		// The offset matches the camera's start position, 15 units behind along z.
		cs.cameraOffset = new Vector3(0, 0, -15);
		cs.overviewCamera = Overview("StartOverviewCamera", r, 0, 20);
		cs.textCamera = Kit.Add<Camera>(Kit.Obj("TextCamera", side.transform));
		cs.textCamera.orthographic = true;
		// The text camera starts inactive.
		cs.textCamera.gameObject.SetActive(false);
		gm.sideCamera = cs;
		cc.sideCamera = cs;

		// the characters: one always available, one unlocked by a cup on the first track
		Theme theme = Kit.Add<Theme>(Kit.Obj("Theme", r));
		GameObject chars = Kit.Obj("Chars", r);
		Kit.Add<AudioSource>(chars);
		Kit.Add<jAggyMood>(chars);
		CharsMgr cm = Kit.Add<CharsMgr>(chars);
		cm.wheelSoundController = wsc;
		cm.appearEffect = Kit.Obj("AppearEffect", chars.transform);
		Kit.Add<ParticleSystem>(cm.appearEffect);
		// The hooks hang on the cart, so the character parts placed on them move with it.
		cm.headHook = Kit.Obj("HeadHook", cart.transform, 0, 1, 0);
		cm.kartHook = Kit.Obj("KartHook", cart.transform);
		cm.smokeHook = Kit.Obj("SmokeHook", cart.transform, -1.5f, 0, 0);
		cm.backWheelsHook = Kit.Obj("BackWheelsHook", cart.transform, -1, -1.2f, 0);
		cm.frontWheelsHook = Kit.Obj("FrontWheelsHook", cart.transform, 1, -1.2f, 0);
		cm.characters = new Character[] {
			Char("Jaggy", CharsMgr.CharName.Jaggy, chars.transform, null),
			Char("Roxy", CharsMgr.CharName.Roxy, chars.transform, theme) };
		// Jaggy, the first entry, is the character at start.
		cm.actualChar = cm.characters[0];
		gm.charsMgr = cm;

		// Both music players play at volume 0.6.
		gm.menuBGMusic = Music("MenuMusic", r);
		gm.trackBGMusic = Music("TrackMusic", r);
		gm.deathSmokeParticles = Kit.Obj("DeathSmoke", r);
		Kit.Add<ParticleEmitter>(gm.deathSmokeParticles);

		DeathZonesMgr dzm = Kit.Add<DeathZonesMgr>(Kit.Obj("DeathZonesMgr", r));
		Kit.Add<AudioSource>(dzm.gameObject);
		dzm.defaultAudio = Kit.Clip("DeathDefault");
		dzm.bladeAudio = Kit.Clip("DeathBlade");
		dzm.laserAudio = Kit.Clip("DeathLaser");
		gm.deathZonesMgr = dzm;

		GameTimer timer = Kit.Add<GameTimer>(Kit.Obj("GameTimer", r));
		timer.stressSound = Sound("StressSound", timer.transform);
		timer.timeIsOverSnd = Sound("TimeIsOverSound", timer.transform);
		timer.cupGoneSnd = Sound("CupGoneSound", timer.transform);
		gm.gameTimer = timer;

		GravityMgr grav = Kit.Add<GravityMgr>(Kit.Obj("GravityMgr", r));
		grav.enterZoneAudio = Sound("EnterZoneSound", grav.transform);
		grav.exitZoneAudio = Sound("ExitZoneSound", grav.transform);
		grav.actualGravity = Kit.Obj("ActualGravity", grav.transform).transform;
		// Only bit 9 is set, giving 512, the layer TrackScene puts the ground and walls on.
		grav.trackMask = 1 << TrackLayer;
		gm.gravityMgr = grav;

		gm.pauseMgr = Kit.Add<PauseMgr>(Kit.Obj("PauseMgr", r));
		// It must equal the GUI scene's Page name "PauseGUI".
		gm.pauseMgr.pauseGUIName = "PauseGUI";
		gm.sfxMgr = Kit.Add<SFXMgr>(Kit.Obj("SFXMgr", r));
		gm.sfxMgr.actualSFXVolFac = 1f;

		TranslatorMgr transl = Kit.Add<TranslatorMgr>(Kit.Obj("TranslatorMgr", r));
		// One font entry per language key, each with the material "font " plus the key.
		string[] langs = TranslationEngine.Instance.Trans.Languages.GetKeys();
		transl.fonts = new TranslatorMgr.TranslaFonts[langs.Length];
		for (int i = 0; i < langs.Length; i++) {
			transl.fonts[i] = new TranslatorMgr.TranslaFonts();
			transl.fonts[i].language = langs[i];
			transl.fonts[i].font = Kit.Font();
			transl.fonts[i].fontMat = Kit.Mat("font " + langs[i]);
		}
		gm.translMgr = transl;

		ReadyGoMgr readyGo = Kit.Add<ReadyGoMgr>(Kit.Obj("ReadyGo", r));
		readyGo.readySound = Sound("ReadySound", readyGo.transform);
		readyGo.goSound = Sound("GoSound", readyGo.transform);
		gm.readyGoGUI = readyGo;

		gm.titleScreenAudio = Sound("TitleAudio", r);
		gm.newLapSource = Sound("NewLapSound", r);
		gm.gameEndAudioSource = Sound("GameEndSound", r);
		gm.gameOverAudioSource = Sound("GameOverSound", r);
		gm.sheepAudioSource = Sound("SheepSound", r);
		gm.gameEndGold = Kit.Clip("GameEndGold", 2f);
		gm.gameEndSilver = Kit.Clip("GameEndSilver", 2f);
		gm.gameEndBronze = Kit.Clip("GameEndBronze", 2f);

		// one theme: two tracks (the first counts up, the second down) and a bonus track
		theme.themeShortName = "Hills";
		theme.baseBGMusic = Kit.Clip("HillsMusic", 60f);
		// Stress limits follow from the bronze value. Track2, with bronze 15, gets 15 * 0.6 = 9
		// and 15 * 0.8 = 12. Track1, with bronze 0, gets 0 for both.
		theme.tracks = new Track[] {
			TrackObj(Tracks[0], 1, theme.transform, 20, 30, 0),
			TrackObj(Tracks[1], 2, theme.transform, 8, 12, 15) };
		// Bonus track number 3, with stress limits 24 and 32 from bronze 40.
		theme.bonusTracks = new Track[] { TrackObj(Bonus, 3, theme.transform, 20, 30, 40) };
		gm.themes = new Theme[] { theme };

		// achievements: the first track's sheep pair, a cumulative one and one for gold cups
		AchievementsMgr achMgr = Kit.Add<AchievementsMgr>(Kit.Obj("AchievementsMgr", r));
		// Both sheep achievements are tied to Track1's name; the next two pass "" because they
		// belong to no track.
		AnimalsAchievement zero = Ach<AnimalsAchievement>("Track_1_ZeroAnimals", Tracks[0], achMgr.transform);
		zero.constraintType = ConstraintType.None;
		AnimalsAchievement all = Ach<AnimalsAchievement>("Track_1_AllAnimals", Tracks[0], achMgr.transform);
		all.constraintType = ConstraintType.All;
		Ach<DeathsAchievement>("Die_3_Times", "", achMgr.transform).deathsThatMustBeReached = 3;
		GoldCupsAchievement gold = Ach<GoldCupsAchievement>("Gold_2_Cups", "", achMgr.transform);
		gold.minGoldCups = 2;
		// The gold cup count covers the themes array set just above.
		gold.relatedThemes = gm.themes;
		gm.achievementMgr = achMgr;

		// the title screen's "tap to start"
		TextMeshTransl tap = Kit.Transl("TapToStart", Kit.Obj("Title").transform, "tap to start");
		gm.tapToStartRend = tap.items[0].textMesh.renderer;
	}

	static WheelController Wheel(string name, Transform cart, float x)
	{
		// At y -1.12 with radius 0.5, a wheel's bottom is 1.62 - 1.12 - 0.5 = 0, the top of
		// TrackScene's ground (10 high, centred at y -5).
		WheelController wheel = Kit.Add<WheelController>(Kit.Obj(name, cart, x, -1.12f, 0));
		wheel.radius = 0.5f;
		wheel.wheelRend = Kit.Obj(name + "Rend", wheel.transform).transform;
		// the collider's forward points along the track (+x), as the wheels turn that way
		GameObject coll = Kit.Obj(name + "Coll", wheel.transform);
		coll.transform.localRotation = Quaternion.Euler(0, 90, 0);
		wheel.wheelColl = Kit.Add<WheelCollider>(coll);
		// Copies the wheel's 0.5 radius so the collider matches it.
		wheel.wheelColl.radius = wheel.radius;
		return wheel;
	}

	static Character Char(string name, CharsMgr.CharName charName, Transform parent, Theme theme)
	{
		Character ch = Kit.Add<Character>(Kit.Obj(name, parent));
		ch.charName = charName;
		ch.theme = theme;
		// Both characters get unlockerTrack 0.
		ch.unlockerTrack = 0;
		ch.head = Shown(name + "Head", ch.transform);
		Animation anim = Kit.Add<Animation>(ch.head);
		// Each head gets two half-second clips under these names.
		anim.AddClip(Kit.Anim("jAggyLookForwBack", 0.5f), "jAggyLookForwBack");
		anim.AddClip(Kit.Anim("jAggyLookInCamera", 0.5f), "jAggyLookInCamera");
		ch.kart = Shown(name + "Kart", ch.transform);
		ch.nameTex = Kit.Obj(name + "NameTex", ch.transform);
		ch.nameTextTransl = Kit.Transl(name + "Name", ch.nameTex.transform, name);
		// The name holder starts hidden.
		ch.nameTex.SetActive(false);
		ch.smoke = Kit.Obj(name + "Smoke", ch.transform);
		Kit.Add<ParticleSystem>(ch.smoke);
		ch.backWheels = Shown(name + "BackWheels", ch.transform);
		ch.frontWheels = Shown(name + "FrontWheels", ch.transform);
		ch.wheelSound = Kit.Clip(name + "Wheels");
		return ch;
	}

	static BgMusicMgr Music(string name, Transform parent)
	{
		AudioSource source = Sound(name, parent, 0.6f);
		// Replaces the clip Sound loaded under the same name with a 60-second one.
		source.clip = Kit.Clip(name, 60f);
		return Kit.Add<BgMusicMgr>(source.gameObject);
	}

	static Track TrackObj(string name, int number, Transform parent, float gold, float silver, float bronze)
	{
		Track track = Kit.Add<Track>(Kit.Obj(name, parent));
		track.trackName = name;
		track.trackNumber = number;
		track.goldLimit = gold;
		track.silverLimit = silver;
		track.bronzeLimit = bronze;
		// Both stress values scale with the bronze limit: 0.6 and 0.8 of it.
		track.stressSoundLimit = bronze * 0.6f;
		track.stressSoundPitchingTime = bronze * 0.8f;
		return track;
	}

	static T Ach<T>(string id, string trackSpecific, Transform parent) where T : Achievement
	{
		T ach = Kit.Add<T>(Kit.Obj(id, parent));
		// The id is also the title, the object name and the texture name. Constraints start empty.
		ach.achievementID = id;
		ach.title = id;
		ach.trackSpecific = trackSpecific;
		ach.constraints = new Constraint[0];
		ach.img = Kit.Tex(id);
		return ach;
	}

	static void HudScene()
	{
		// Far from the tracks; its camera looks at the buttons on layer 15.
		GameObject root = Kit.Obj("HUD", null, 2000, 0, 0);
		root.tag = "HUDMgrTag";
		HUDMgr hud = Kit.Add<HUDMgr>(root);
		Transform r = root.transform;
		hud.hudCamera = Kit.Add<Camera>(Kit.Obj("HUDCamera", r, 0, 0, -10));
		hud.hudCamera.orthographic = true;
		hud.hudCamera.orthographicSize = 5;
		hud.banner = Shown("Banner", r, 0, 4);
		hud.timeInd = Indicator("Time", r, -5, 4);
		hud.lapsInd = Indicator("Laps", r, -2, 4);
		hud.sheepInd = Indicator("Sheep", r, 1, 4);
		// The three HUD cups share one spot.
		hud.bronzeCup = Shown("HUDBronzeCup", r, 4, 4);
		hud.silverCup = Shown("HUDSilverCup", r, 4, 4);
		hud.goldCup = Shown("HUDGoldCup", r, 4, 4);
		hud.pause = HudButton("PauseButton", r, 6.5f, 4);

		QuickMessageMgr quick = Kit.Add<QuickMessageMgr>(Kit.Obj("QuickMsg", r));
		Animation anim = Kit.Add<Animation>(quick.gameObject);
		// The quick message's animation has a one-second clip of the same name.
		anim.AddClip(Kit.Anim("QuickMsg", 1f), "QuickMsg");
		quick.textTransl = Kit.Transl("QuickMsgText", quick.transform, "");
		quick.textTranslShadow = Kit.Transl("QuickMsgShadow", quick.transform, "");
		// hidden while no message shows: a message that may wait queues behind a shown text
		quick.textTransl.gameObject.SetActive(false);
		quick.textTranslShadow.gameObject.SetActive(false);
		hud.quickMsgMgr = quick;

		GameObject touchRoot = Kit.Obj("HUDTouchCtrl", r);
		// Tagged so the touch manager can be found by tag.
		touchRoot.tag = "HUDTouchMgrTag";
		HUDTouchCtrlMgr touch = Kit.Add<HUDTouchCtrlMgr>(touchRoot);
		Transform t = touchRoot.transform;
		touch.pushBack = HudButton("PushBackButton", t, -6, -4);
		touch.pushForw = HudButton("PushForwButton", t, -3.5f, -4);
		touch.jump = HudButton("JumpButton", t, 6, -4);
		// Each arrow sits at z -1, in front of its button at z 0, at the button's x or beside it
		// for jump.
		touch.arrowBack = Shown("ArrowBack", t, -6, -4, -1);
		Kit.Add<HUDBackArrowTransform>(touch.arrowBack);
		touch.arrowForw = Shown("ArrowForw", t, -3.5f, -4, -1);
		Kit.Add<HUDForwArrowTransform>(touch.arrowForw);
		touch.arrowJumpL = Shown("ArrowJumpL", t, 5.5f, -4, -1);
		Kit.Add<HUDJumpArrowLeftTransform>(touch.arrowJumpL);
		touch.arrowJumpR = Shown("ArrowJumpR", t, 6.5f, -4, -1);
		Kit.Add<HUDJumpArrowRightTransform>(touch.arrowJumpR);
	}

	static HUDIndicator Indicator(string name, Transform parent, float x, float y)
	{
		HUDIndicator ind = Kit.Add<HUDIndicator>(Kit.Obj(name + "Ind", parent, x, y));
		ind.icon = Shown(name + "Icon", ind.transform);
		// The value text sits 0.5 to the right of its icon.
		ind.valTransl = Kit.Transl(name + "Val", ind.transform, "", 0.5f, 0);
		return ind;
	}

	static GUIButton HudButton(string name, Transform parent, float x, float y)
	{
		GameObject go = Kit.Obj(name, parent, x, y);
		go.layer = HudLayer;
		// A 2 by 2 by 1 box on layer 15.
		Kit.Box(go, 2, 2, 1, true);
		GUIButton button = Kit.Add<GUIButton>(go);
		button.guiTexs = new GameObject[] { Shown(name + "Tex", go.transform) };
		return button;
	}

	static void MenuScene()
	{
		GameObject menu = Kit.Obj("MenuScene");
		// The menu scene only adds these two components; the GUI screens come from GuiScene.
		Kit.Add<ShowMainMenu>(menu);
		Kit.Add<MenuLoader>(menu);
	}

	/// <summary>
	/// A track along +x: start at 0, a spring, a coin, the first checkpoint, two sheep, a death zone
	/// below, the second checkpoint, a gravity zone and the goal; ground under all of it, a wall at each end.
	/// </summary>
	static void TrackScene(int laps)
	{
		// One TrackScene builder for every track; only laps differs.
		GameObject root = Kit.Obj("TrackMgr");
		TrackMgr tm = Kit.Add<TrackMgr>(root);
		Transform r = root.transform;
		tm.gravityType = GravityType.down;
		// At y 1.62, matching the cart's start height in the start scene.
		tm.startSpawnPoint = Kit.Add<SpawnPoint>(Kit.Obj("StartSpawnPoint", r, 0, 1.62f, 0));
		tm.overviewLight = Kit.Add<Light>(Kit.Obj("OverviewLight", r, 45, 30, -20));
		// At x 45, the middle of the ground, which is centred at x 45 and 200 wide.
		tm.overviewCamera = Overview("OverviewCamera", r, 45, 10);

		LevelMgr level = Kit.Add<LevelMgr>(Kit.Obj("LevelMgr", r));
		level.cartMode = CartMode.Race;
		level.laps = laps;
		// one lap time text a lap, at the top left of the screen
		LapsMgr lapsMgr = Kit.Add<LapsMgr>(Kit.Obj("LapsMgr", r));
		lapsMgr.lapsEnabled = true;
		lapsMgr.font3G = lapsMgr.font4G = Kit.Font();
		// One GUIText per lap. In viewport units, lap 1 is at (0.05, 0.8) and lap 2 at (0.05,
		// 0.75).
		lapsMgr.lapsTime = new GUIText[laps];
		for (int i = 0; i < laps; i++)
			lapsMgr.lapsTime[i] = Kit.Add<GUIText>(Kit.Obj("LapTime" + (i + 1), lapsMgr.transform, 0.05f, 0.8f - 0.05f * i));

		GameObject ground = Kit.Obj("Ground", r, 45, -5, 0);
		// On TrackLayer, which GravityMgr's trackMask and Sheep's collidingMask test.
		ground.layer = TrackLayer;
		Kit.Box(ground, 200, 10, 10);
		// a wall at each end keeps the cart on the ground
		Kit.Box(Kit.Obj("BackWall", r, -10, 10, 0), 2, 20, 10).gameObject.layer = TrackLayer;
		Kit.Box(Kit.Obj("EndWall", r, 140, 10, 0), 2, 20, 10).gameObject.layer = TrackLayer;

		RaceCheckPointsMgr cpMgr = Kit.Add<RaceCheckPointsMgr>(Kit.Obj("RaceCheckPointsMgr", r));
		cpMgr.enterCheckPointAudio = Sound("CheckPointSound", cpMgr.transform);
		// Checkpoints at x 30 and 60, before the gravity zone at 75 and the goal at 90.
		cpMgr.raceCheckPoints = new RaceCheckPoint[] { CheckPoint("CheckPoint1", r, 30), CheckPoint("CheckPoint2", r, 60) };
		tm.raceCPMgr = cpMgr;

		GoalZone goal = Kit.Add<GoalZone>(Kit.Obj("Goal", r, 90, 2, 0));
		Kit.Box(goal.gameObject, 2, 10, 10, true);
		// Empty meshes stand in for the light meshes.
		goal.greenLight = new Mesh();
		goal.redLight = new Mesh();
		goal.number = Kit.Text("GoalNumber", goal.transform, "", 0, 6);
		goal.numberBG = Kit.Text("GoalNumberBG", goal.transform, "", 0, 6);
		goal.leftLightRed = Shown("LeftLightRed", goal.transform, -1, 5);
		goal.rightLightRed = Shown("RightLightRed", goal.transform, 1, 5);
		goal.leftLightGreen = Shown("LeftLightGreen", goal.transform, -1, 5);
		goal.rightLightGreen = Shown("RightLightGreen", goal.transform, 1, 5);
		tm.goalZone = goal;

		// 15 units below the ground's centre at y -5, as wide as the ground.
		DeathZone death = Kit.Add<DeathZone>(Kit.Obj("DeathZone", r, 45, -20, 0));
		Kit.Box(death.gameObject, 200, 10, 10, true);

		GravityZone gz = Kit.Add<GravityZone>(Kit.Obj("GravityZone", r, 75, 5, 0));
		Kit.Box(gz.gameObject, 10, 10, 10, true);
		gz.gravityType = GravityType.left;
		// The zone is rotated -90 degrees about z and set to GravityType.left.
		gz.transform.rotation = Quaternion.Euler(0, 0, -90);

		Spring spring = Kit.Add<Spring>(Kit.Obj("Spring", r, 15, 0.5f, 0));
		Kit.Box(spring.gameObject, 1, 1, 1, true);
		Kit.Add<AudioSource>(spring.gameObject).clip = Kit.Clip("Spring");
		Animation springAnim = Kit.Add<Animation>(spring.gameObject);
		springAnim.AddClip(Kit.Anim("SpringOut", 0.3f), "SpringOut");
		springAnim.AddClip(Kit.Anim("SpringBack", 0.3f), "SpringBack");
		// The throw direction is an unrotated child of the spring.
		spring.throwDirection = Kit.Obj("ThrowDirection", spring.transform).transform;

		GameObject coin = Shown("Coin", r, 22, 2, 0);
		Kit.Box(coin, 1, 1, 1, true);
		Kit.Add<AudioSource>(coin).clip = Kit.Clip("Coin");
		Kit.Add<Coin>(coin);

		GameObject sheepRoot = Kit.Obj("SheepMgr", r);
		// Tagged "SheepMgr" so the manager can be found by tag.
		sheepRoot.tag = "SheepMgr";
		SheepMgr sheepMgr = Kit.Add<SheepMgr>(sheepRoot);
		sheepMgr.sheepSounds = new AudioClip[] { Kit.Clip("Baa") };
		// Sheep at x 35 and 40, between checkpoint 1 at 30 and checkpoint 2 at 60.
		sheepMgr.allSheep = new Sheep[] { SheepObj("Sheep1", r, 35), SheepObj("Sheep2", r, 40) };

		Kit.Add<MenuLoader>(Kit.Obj("MenuLoader", r));
	}

	static RaceCheckPoint CheckPoint(string name, Transform parent, float x)
	{
		RaceCheckPoint cp = Kit.Add<RaceCheckPoint>(Kit.Obj(name, parent, x, 2, 0));
		Kit.Box(cp.gameObject, 2, 10, 10, true);
		cp.container = Kit.Obj(name + "Container", cp.transform);
		// At y 2 - 0.38 = 1.62 in world space, the start spawn height.
		cp.spawnPoint = Kit.Add<SpawnPoint>(Kit.Obj(name + "SpawnPoint", cp.transform, 0, -0.38f, 0));
		cp.blueLight = Shown(name + "BlueLight", cp.transform, 0, 5);
		cp.redLight = Shown(name + "RedLight", cp.transform, 0, 5);
		cp.number = Kit.Text(name + "Number", cp.transform, "", 0, 6);
		cp.numberBG = Kit.Text(name + "NumberBG", cp.transform, "", 0, 6);
		// Empty sign lists, so the checkpoint has no signs to toggle.
		cp.signs = new InterObjToggle[0];
		cp.reverseSigns = new InterObjToggle[0];
		return cp;
	}

	static Sheep SheepObj(string name, Transform parent, float x)
	{
		// At y 0.5 with a 1-unit box, the sheep rests on the ground top at 0.
		GameObject go = Shown(name, parent, x, 0.5f, 0);
		Kit.Box(go, 1, 1, 1);
		Kit.Add<AudioSource>(go);
		// The puff's particles last half a second.
		Kit.Add<ParticleSystem>(Kit.Obj(name + "Puff", go.transform)).startLifetime = 0.5f;
		Sheep sheep = Kit.Add<Sheep>(go);
		sheep.animalSounds = new AudioClip[] { Kit.Clip(name + "Baa") };
		// 1 << 9, the same 512 mask GravityMgr uses.
		sheep.collidingMask = 1 << TrackLayer;
		return sheep;
	}
}
