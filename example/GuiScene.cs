/*
 * Builds the GUI scene in code: one manager object with its two cameras, then every screen placed
 * on a grid by Page, then the labels, icons and buttons of each screen, wired into the manager's
 * and the screens' fields. Build resets the shared root and row first, and Page, Btn and the other
 * helpers read root or advance row, so they only make sense while Build runs. Btn makes a button
 * with a collider on layer 14, an art placeholder, a bilingual label and an optional pad icon.
 * Opens, Home, Url, Check, Multi, TrackBtn and Kart build on it, and Reg sets the buttons a screen
 * registers.
 */
using UnityEngine;

/// <summary>
/// The "GUI" scene: sGUIMgr (tag GUIMgrTag) with its cameras and every screen. The screens stand in a grid above y 2000,
/// each seen from its cameraPos 200 units in front (the GUI camera looks along -z, the local camera is its child);
/// buttons and their colliders sit on layer 14, which guiMask tests. A screen with a back button is kept off the back
/// stack (sGUIStatic.IsBackReacheable), so the in-game screens hold their home or continue button there: the stack then
/// keeps the main menu for the menu scene's ShowLastGUI.
/// </summary>
public static class GuiScene
{
	// The characters of the StartScene.
	const CharsMgr.CharName Kart1 = CharsMgr.CharName.Jaggy, Kart2 = CharsMgr.CharName.Roxy;
	/// <summary>
	/// Shared by Btn and Multi for every clickable collider, and turned into guiMask as 1 &lt;&lt;
	/// 14 = 16384.
	/// </summary>
	const int Layer = 14;
	/// <summary>
	/// Parent of every screen Page makes; set by Build before any helper runs.
	/// </summary>
	static Transform root;
	/// <summary>
	/// Number of screens placed so far; Page turns it into a grid cell and then increments it.
	/// Build sets it to 0, so a rebuild starts again at cell 0.
	/// </summary>
	static int row;

	public static void Build()
	{
		GameObject go = Kit.Obj("GUIMgr");
		// The tag is set before the manager is added, so the tag is already on the object when the
		// component first runs.
		go.tag = "GUIMgrTag";
		root = go.transform;
		row = 0;
		sGUIMgr mgr = Kit.Add<sGUIMgr>(go);
		mgr.pressedMat = Kit.Mat("pressed");
		mgr.releasedMat = Kit.Mat("released");
		// Only bit 14 is set, so only colliders on Layer can be hit by the GUI's tests.
		mgr.guiMask = 1 << Layer;
		mgr.buttonAudio = Sound(go, "button");
		// The appear sound gets its own child object, separate from the button sound's AudioSource
		// on the manager object.
		mgr.appearAudio = Sound(Kit.Obj("AppearAudio", root), "appear");
		mgr.lastCameraPos = Kit.Obj("LastCameraPos", root).transform;
		GameObject cam = Kit.Obj("GUICamera", root);
		// Yawing 180 degrees makes the camera face -z; each cameraPos sits 200 units toward +z
		// from its screen, so the camera looks back at the screen. It also mirrors x: world +x
		// shows on the left.
		cam.transform.rotation = Quaternion.Euler(0, 180, 0);
		// Depth 2, so the local camera at depth 3 draws after it.
		Kit.Add<Camera>(cam).depth = 2;
		mgr.guiCameraScrolling = Kit.Add<GUICameraScrolling>(cam);
		mgr.swiper = Kit.Add<Swiper>(cam);
		GameObject local = Kit.Obj("GUILocalCamera", cam.transform);
		// The identity local rotation makes the child face the same way as the GUI camera it hangs
		// under.
		local.transform.localRotation = Quaternion.identity;
		mgr.guiLocalCamera = Kit.Add<Camera>(local);
		mgr.guiLocalCamera.depth = 3;

		// Screens first, so each one wakes and starts before its buttons; neighbours in the grid are near each other.
		sGUIMain main = Page<sGUIMain>("MainGUI");
		// Grid cells follow this call order: main is row 0 at (0, 2000), themes row 1 at (400,
		// 2000), and so on.
		sGUIStatic themes = Page<sGUIStatic>("ThemesGUI");
		sGUIOptions options = Page<sGUIOptions>("OptionsGUI");
		sGUIStatic karts = Page<sGUIStatic>("KartsGUI");
		sGUICredits credits = Page<sGUICredits>("CreditsGUI");
		sGUIMore more = Page<sGUIMore>("MoreGUI");
		sGUIRateIt rateIt = Page<sGUIRateIt>("RateItGUI");
		sGUIScores scores = Page<sGUIScores>("ScoresGUI");
		// The help container is not made by Page. It takes no grid cell, leaves row unchanged,
		// sits at (0, 2000) and gets no cameraPos or preview camera here.
		sGUIScrollable help = Kit.Add<sGUIScrollable>(Kit.Obj("HelpGUI", root, 0, 2000));
		// The three pages take the next grid cells. HelpPage3 is row 10, at x 400 * (10 % 5) = 0
		// and y 2000 + 300 * (10 / 5) = 2600.
		help.guis = new sGUIStatic[] { Page<sGUIScrollPage>("HelpPage1"), Page<sGUIScrollPage>("HelpPage2"), Page<sGUIScrollPage>("HelpPage3") };
		sGUILevelStart start = Page<sGUILevelStart>("LevelStartGUI");
		sGUITrackOverview overview = Page<sGUITrackOverview>("TrackOverviewGUI");
		sGUIPause pause = Page<sGUIPause>("PauseGUI");
		sGUILevelEnd end = Page<sGUILevelEnd>("LevelEndGUI");
		sGUIGameOver over = Page<sGUIGameOver>("GameOverGUI");
		sGUILoading loading = Page<sGUILoading>("LoadingGUI");
		// These two screens start inactive.
		sGUIHints hints = Page<sGUIHints>("HintsGUI", false);
		sGUILocalTrackUnlockMsg bonusMsg = Page<sGUILocalTrackUnlockMsg>("BonusTrackMsgGUI", false);
		sGUIOptions pauseOptions = Page<sGUIOptions>("PauseOptionsGUI");
		// Page did not fill this array for help, so it is set here to an empty array.
		help.registeredButtons = new sGUIButton[0];
		help.alwaysShowFirstGUI = true;
		mgr.startGUI = main;
		mgr.helpGUI = help;
		// Main is the first Page, so the scrolling camera starts, and is placed on the next line,
		// at main's cameraPos.
		mgr.guiCameraScrolling.startPos = main.cameraPos;
		cam.transform.position = main.cameraPos.position;

		main.isTopLevelGUI = true;
		// The returned label is not kept; its text is fixed.
		Label("MainTitle", main.transform, "Main menu|Menu principale", 0, 90);
		// Its pad icon listens for "X_Button". The cast on the next line sets the themes screen
		// this button leads to.
		main.playButton = Btn<sGUIButtonPlay>("PlayButton", main, 0, 60, "Play|Gioca", "X_Button");
		((sGUIButtonPlay)main.playButton).themesGUI = themes;
		// Opens returns the button as sGUIButton, so it fits main's typed fields directly.
		main.optionButton = Opens(Btn<sGUIButtonShowGUI>("OptionsButton", main, 0, 35, "Options|Opzioni"), options);
		main.helpButton = Btn<sGUIButtonHowToPlay>("HelpButton", main, 0, 10, "How to play|Come si gioca");
		((sGUIButtonHowToPlay)main.helpButton).tutorialsGUI = help;
		main.kartsButton = Btn<sGUIButtonShowKartSelector>("KartsButton", main, 0, -15, "Karts|Kart");
		((sGUIButtonShowKartSelector)main.kartsButton).calleeGUI = karts;
		main.creditButton = Opens(Btn<sGUIButtonShowGUI>("CreditsButton", main, 0, -40, "Credits|Riconoscimenti"), credits);
		// Only More and Hints go into registeredButtons; main's other buttons are held in its own
		// fields. Reg replaces the whole array, so a second Reg on main would drop these two.
		Reg(main, Opens(Btn<sGUIButtonShowGUI>("MoreButton", main, 70, -80, "More|Altro"), more),
			Opens(Btn<sGUIButtonShowGUI>("HintsButton", main, -70, -80, "Hints|Suggerimenti"), hints));

		Label("ThemesTitle", themes.transform, "Choose a track|Scegli una pista", 0, 90);
		// At x -80 it appears rightmost of the three track buttons, because the view is mirrored.
		// Track 1 at 80 shows on the left.
		sGUIButtonBonusTrack bonus = Btn<sGUIButtonBonusTrack>("BonusTrackButton", themes, -80, 20, "Bonus|Bonus", "X_Button");
		bonus.trackName = Scenes.Bonus;
		bonus.bonusTrackMsgGUI = bonusMsg;
		// The bonus button gets the same star icons as TrackBtn gives the regular tracks.
		Stars(bonus);
		// the track list is stacked (its back is no backButton), so the bonus message's OK returns to it
		Reg(themes, TrackBtn(Scenes.Tracks[0], themes, 80, "Track 1|Pista 1"), TrackBtn(Scenes.Tracks[1], themes, 0, "Track 2|Pista 2"), bonus,
			Btn<sGUIButtonBack>("ThemesBackButton", themes, 0, -80, "Back|Indietro", "O_Button"));

		// The "\n" in each half gives a two-line message in either language.
		Label("BonusMsgText", bonusMsg.transform, "Win silver or better on every track\nto unlock the bonus track|Vinci l'argento o l'oro su ogni pista\nper sbloccare la pista bonus", 0, 20);
		Reg(bonusMsg, Btn<sGUIButtonOk>("BonusMsgOkButton", bonusMsg, 0, -20, "OK|OK", "X_Button"));

		// Labels created with "" carry no fixed text; the screen's component fills them at run
		// time.
		start.textTranslTitle = Label("LevelStartTitle", start.transform, "", 0, 90);
		start.actualRecordTransl = Label("RecordText", start.transform, "", 0, 65);
		start.goldLimitTransl = Label("GoldLimitText", start.transform, "", 60, 35);
		start.silverLimitTransl = Label("SilverLimitText", start.transform, "", 0, 35);
		start.bronzeLimitTransl = Label("BronzeLimitText", start.transform, "", -60, 35);
		start.actualGoldCup = Icon("StartGoldCup", start.transform, 60, 10);
		start.actualSilverCup = Icon("StartSilverCup", start.transform, 0, 10);
		start.actualBronzeCup = Icon("StartBronzeCup", start.transform, -60, 10);
		start.startButton = Btn<sGUIButtonStartRace>("StartButton", start, 0, -30, "Start|Via", "X_Button");
		sGUIButtonShowTrackOverviewGUI toOverview = Btn<sGUIButtonShowTrackOverviewGUI>("OverviewButton", start, 70, -60, "Overview|Panoramica");
		toOverview.calleeGUI = overview;
		Reg(start, toOverview);
		// Home makes a button that loads the menu scene; it becomes the level start's back button.
		start.backButton = Home("LevelStartHomeButton", start, -70, -60);
		// A separate element; it only takes part once it is listed in registeredElems below.
		sGUIElemSheepIcons sheep = Kit.Add<sGUIElemSheepIcons>(Kit.Obj("SheepIcons", start.transform, 0, -90));
		sheep.backgroundPanel = Icon("SheepPanel", sheep.transform, 0, 0);
		sheep.sheepText = Label("SheepText", sheep.transform, "Animal challenges|Sfide animali", -60, 0).gameObject;
		sheep.sheepAvoidIcon = Icon("SheepAvoid", sheep.transform, 40, 0);
		sheep.sheepKickIcon = Icon("SheepKick", sheep.transform, 70, 0);
		sheep.sheepAvoidTex = Kit.Tex("avoid");
		sheep.sheepAvoidUnearnedTex = Kit.Tex("avoidUnearned");
		sheep.sheepKickTex = Kit.Tex("kick");
		sheep.sheepKickUnearnedTex = Kit.Tex("kickUnearned");
		// Replaces the empty array Page gave the screen.
		start.registeredElems = new sGUIElem[] { sheep };

		// The only registered button is then widened from Btn's 50 by 14 box to 300 by 120, so a
		// tap almost anywhere on the screen starts the race. The cast needs Kit.Box to have added
		// a BoxCollider.
		Reg(overview, Btn<sGUIButtonStartRace>("OverviewStartButton", overview, 0, -20, "Tap to start|Tocca per iniziare", "X_Button"));
		((BoxCollider)overview.registeredButtons[0].collider).size = new Vector3(300, 120, 2);
		// The back button opens the level start screen instead of using sGUIButtonBack.
		overview.backButton = Opens(Btn<sGUIButtonShowGUI>("OverviewBackButton", overview, 0, 90, "Back|Indietro", "O_Button"), start);

		pause.textTranslTitle = Label("PauseTitle", pause.transform, "", 0, 90);
		pause.backButton = Btn<sGUIButtonBackToGame>("ContinueButton", pause, 0, 60, "Continue|Continua", "O_Button");
		pause.restartButton = Btn<sGUIButtonRestart>("PauseRestartButton", pause, 0, 35, "Restart|Ricomincia");
		// The pause leads to its own options copy, pauseOptions, and not to the menu's options
		// screen.
		pause.optionsButton = Opens(Btn<sGUIButtonShowGUI>("PauseOptionsButton", pause, 0, 10, "Options|Opzioni"), pauseOptions);
		pause.tracksButton = Opens(Btn<sGUIButtonShowGUI>("PauseTracksButton", pause, 0, -15, "Tracks|Piste"), themes);
		pause.homeButton = Home("PauseHomeButton", pause, 0, -40);

		end.textTranslTitle = Label("LevelEndTitle", end.transform, "", 0, 95);
		end.trackNameTransl = Label("LevelEndTrackName", end.transform, "", 0, 80);
		end.raceTimeTransl = Label("RaceTimeText", end.transform, "", 60, 55);
		end.oldRecordTransl = Label("OldRecordText", end.transform, "", -60, 55);
		end.unlockedKartTransl = Label("NewKartText", end.transform, "", 0, 30);
		end.goldCup = Icon("WonGoldCup", end.transform, 60, 5);
		end.silverCup = Icon("WonSilverCup", end.transform, 0, 5);
		end.bronzeCup = Icon("WonBronzeCup", end.transform, -60, 5);
		end.actualGoldCup = Icon("RecordGoldCup", end.transform, -40, 40);
		end.actualSilverCup = Icon("RecordSilverCup", end.transform, -60, 40);
		end.actualBronzeCup = Icon("RecordBronzeCup", end.transform, -80, 40);
		// Next and Tracks share the spot (0, -30).
		end.nextButton = Btn<sGUIButtonNextTrack>("NextButton", end, 0, -30, "Next track|Pista successiva", "X_Button");
		end.tracksButton = Opens(Btn<sGUIButtonShowGUI>("LevelEndTracksButton", end, 0, -30, "Tracks|Piste"), themes);
		end.restartButton = Btn<sGUIButtonRestart>("LevelEndRestartButton", end, 70, -60, "Restart|Ricomincia");
		end.backButton = Home("LevelEndHomeButton", end, -70, -60);
		end.kartsButton = Btn<sGUIButtonShowKartSelector>("LevelEndKartsButton", end, 0, -85, "Karts|Kart");
		((sGUIButtonShowKartSelector)end.kartsButton).calleeGUI = karts;
		// The karts button gets a "blink" clip added to a new Animation on its object.
		Kit.Add<Animation>(end.kartsButton.gameObject).AddClip(Kit.Anim("blink"), "blink");
		GameObject fireworks = Kit.Obj("Fireworks", end.transform);
		Kit.Add<ParticleEmitter>(fireworks);
		Kit.Add<ParticleRenderer>(fireworks);
		Sound(fireworks, "firework");
		// The same array is handed to mainFireworks below, so both refer to one set of clips.
		end.fireworksSounds = new AudioClip[] { Kit.Clip("firework1"), Kit.Clip("firework2") };
		end.mainFireworks = Kit.Add<FireworksEmitter>(fireworks);
		end.mainFireworks.fireworksSounds = end.fireworksSounds;
		GameObject sheepAch = Kit.Obj("SheepAchievements", end.transform, 100, 5);
		end.sheepAchAnim = Kit.Add<Animation>(sheepAch);
		end.sheepAchAnim.AddClip(Kit.Anim("bounce"), "bounce");
		// Sound returns the AudioSource, which is kept for the sheep achievement moment.
		end.sheepSound = Sound(sheepAch, "sheep");
		end.sheepAvoidIcon = Icon("SheepAvoidEarned", sheepAch.transform, 0, 10);
		end.sheepKickIcon = Icon("SheepKickEarned", sheepAch.transform, 0, -10);
		end.flash = Icon("Flash", end.transform, 0, 0);
		// The flash's sound is added but not kept in any field.
		Sound(end.flash, "flash");

		over.textTranslTitle = Label("GameOverTitle", over.transform, "", 0, 80);
		over.textTransl = Label("GameOverText", over.transform, "", 0, 40);
		over.restartButton = Btn<sGUIButtonRestart>("GameOverRestartButton", over, 0, -20, "Restart|Ricomincia", "X_Button");
		over.backButton = Home("GameOverHomeButton", over, 0, -50);

		loading.textTransl = Label("LoadingText", loading.transform, "", 0, -40);
		loading.logoTransl = Kit.Add<ObjTransl>(Kit.Obj("LoadingLogo", loading.transform, 0, 30));
		// One placeholder icon per language key, named after the key, under the logo's ObjTransl.
		foreach (string lang in TranslationEngine.Instance.Trans.Languages.GetKeys())
			Icon(lang, loading.logoTransl.transform, 0, 0);
		loading.backButton = Btn<sGUIButtonBack>("LoadingBackButton", loading, 0, -80, "Back|Indietro");

		options.textTranslTitle = Label("OptionsTitle", options.transform, "", 0, 95);
		// Registers the two five-step volume rows, five checkboxes and reset. Pro mode and
		// language are built after this and held only in their own fields.
		Reg(options, Multi<sGUIButtonVolume>("Volume", options, 70, "music"), Multi<sGUIButtonSFXVolume>("SFXVolume", options, 45, "sfx"),
			Check<sGUICheckButtonFixedCamera>("EasyCameraButton", options, 60, 15, "easy camera", false),
			Check<sGUICheckButtonWideAngle>("WideAngleButton", options, -60, 15, "wide angle", true),
			Check<sGUICheckButtonTouchControls>("TouchControlsButton", options, 60, -10, "touch controls", false),
			Check<sGUICheckButtonInvertRotation>("InvertRotationButton", options, -60, -10, "Invert rotation|Inverti rotazione", false),
			Check<sGUICheckButtonHints>("HintsCheckButton", options, 60, -35, "Hints|Suggerimenti", true),
			Btn<sGUIButtonResetData>("ResetDataButton", options, -60, -60, "Reset data|Azzera dati"));
		sGUICheckButtonAutoRotate proMode = Check<sGUICheckButtonAutoRotate>("ProModeButton", options, -60, -35, "pro mode", false);
		// The note label hangs under the pro mode button, 9 units below it.
		proMode.buttonNoteTransl = Label("ProModeNote", proMode.transform, "", 0, -9);
		options.proModeButton = proMode;
		options.langButton = Btn<sGUIButtonChangeLang>("LanguageButton", options, 60, -60, "");
		options.backButton = Btn<sGUIButtonBack>("OptionsBackButton", options, 0, -90, "Back|Indietro", "O_Button");
		// The pause's options, off the stack as the pause is: the same place and buttons, and a second button on the back
		// button's object that shows the pause again. A pad icon presses the first button on its parent, so the pause's
		// O sits under a child that shows the pause too.
		pauseOptions.cameraPos.position = options.cameraPos.position;
		pauseOptions.textTranslTitle = options.textTranslTitle;
		// This is the same array instance as options uses. A later Reg on options assigns a new
		// array, and pauseOptions would keep the old one.
		pauseOptions.registeredButtons = options.registeredButtons;
		pauseOptions.langButton = options.langButton;
		pauseOptions.proModeButton = proMode;
		// The second component sits on the same object as options' back button and borrows its
		// renderers and label. It is the back button pauseOptions uses.
		sGUIButtonShowGUI toPause = Kit.Add<sGUIButtonShowGUI>(options.backButton.gameObject);
		toPause.activeRenderers = options.backButton.activeRenderers;
		toPause.buttonTextTransl = options.backButton.buttonTextTransl;
		pauseOptions.backButton = Opens(toPause, pause);
		sGUIButtonShowGUI padToPause = Kit.Add<sGUIButtonShowGUI>(Kit.Obj("OptionsBackToPause", toPause.transform));
		// An empty renderer list, so padToPause has no art of its own.
		padToPause.activeRenderers = new GameObject[0];
		toPause.vitaButtonIcon = Kit.Add<sGUIPhysButton>(Icon("OptionsBackToPausePad", padToPause.transform, 30, 0));
		toPause.vitaButtonIcon.buttonNames = new string[] { "O_Button" };
		// The return value is dropped; only calleeGUI is set.
		Opens(padToPause, pause);

		Label("KartsTitle", karts.transform, "Karts|Kart", 0, 90);
		sGUIElemKartName kartName = Kit.Add<sGUIElemKartName>(Kit.Obj("KartName", karts.transform));
		kartName.kartNamePlaceHolder = Kit.Obj("KartNamePlace", karts.transform, 0, 60);
		karts.registeredElems = new sGUIElem[] { kartName };
		// The button is given the kart name element's object as its label.
		sGUIButtonChangeChar nextKart = Btn<sGUIButtonChangeChar>("NextKartButton", karts, 0, -30, "Next kart|Kart successivo", "X_Button");
		nextKart.label = kartName.gameObject;
		// The two kart buttons sit at x 60 and -60 and share the one kartName element.
		Reg(karts, Kart(Kart1, karts, 60, kartName), Kart(Kart2, karts, -60, kartName), nextKart);
		karts.backButton = Btn<sGUIButtonBack>("KartsBackButton", karts, 0, -80, "Back|Indietro", "O_Button");

		credits.textTranslTitle = Label("CreditsTitle", credits.transform, "", 0, 90);
		credits.textTransl = Label("CreditsText", credits.transform, "", 0, 40);
		credits.textAnimation = Kit.Add<Animation>(credits.textTransl.gameObject);
		// The scroll clip is added to an Animation on the credits text itself.
		credits.textAnimation.AddClip(Kit.Anim("scroll", 20f), "scroll");
		// Url puts both link buttons at y -40, mirrored left and right.
		credits.webButton = Url("WebButton", credits, 60, "https://example.com/", "Web site|Sito web");
		credits.twitterButton = Url("NewsButton", credits, -60, "https://example.com/news", "News|Notizie");
		credits.backButton = Btn<sGUIButtonBack>("CreditsBackButton", credits, 0, -80, "Back|Indietro", "O_Button");

		// Set explicitly here; no other screen in this scene sets it.
		more.isBackReacheable = true;
		Label("MoreTitle", more.transform, "More|Altro", 0, 90);
		sGUIButtonShowGUIRateIt rate = Btn<sGUIButtonShowGUIRateIt>("RateItButton", more, 0, 50, "Rate it|Valutaci");
		rate.calleeGUI = rateIt;
		// The screen keeps the button's GameObject, not the button component.
		more.rateItButton = rate.gameObject;
		Reg(more, Btn<sGUIButtonGCAchievements>("AchievementsButton", more, 60, 20, "Achievements|Obiettivi"),
			Btn<sGUIButtonGCLeaderBoards>("LeaderboardsButton", more, -60, 20, "Leaderboards|Classifiche"),
			Btn<sGUIButtonConnectToGC>("ConnectButton", more, 60, -10, "Sign in|Accedi"),
			Opens(Btn<sGUIButtonShowGUI>("ScoresButton", more, -60, -10, "Scores|Punteggi"), scores));
		more.backButton = Btn<sGUIButtonBack>("MoreBackButton", more, 0, -80, "Back|Indietro", "O_Button");

		Label("RateItTitle", rateIt.transform, "Do you like the game?|Ti piace il gioco?", 0, 90);
		// A plain Kit.Text, not a TextMeshTransl, filled by the screen.
		rateIt.text = Kit.Text("RateItText", rateIt.transform, "", 0, 40);
		Reg(rateIt, Btn<sGUIButtonRateIt>("RateNowButton", rateIt, 60, -40, "Rate it|Valutaci", "X_Button"),
			Btn<sGUIButtonDontRateIt>("DontRateButton", rateIt, -60, -40, "No thanks|No grazie", "O_Button"));

		scores.text = Kit.Text("ScoresText", scores.transform, "", 0, 40);
		Reg(scores, Btn<sGUIButtonGCSpecificLeaderBoard>("GlobalTimeButton", scores, 0, -40, "Global time|Tempo globale"));
		scores.backButton = Btn<sGUIButtonBack>("ScoresBackButton", scores, 0, -80, "Back|Indietro", "O_Button");

		string[] pages = { "Hold right to go forward, left to go back.|Tieni destra per avanzare, sinistra per tornare indietro.",
			"Tap jump while in the air to turn.|Tocca salto in aria per girare.", "Beat the clock to win a cup!|Batti il tempo per vincere una coppa!" };
		// The 3 here must match help.guis and pages, which also have 3 entries; adding a page
		// means changing all three.
		for (int i = 0; i < 3; i++) {
			sGUIScrollPage page = (sGUIScrollPage)help.guis[i];
			page.scrollGUI = help;
			// For page 1 this gives "How to play 1/3|Come si gioca 1/3".
			Label("HelpTitle" + (i + 1), page.transform, "How to play " + (i + 1) + "/3|Come si gioca " + (i + 1) + "/3", 0, 90);
			page.textTransl = Label("HelpText" + (i + 1), page.transform, pages[i], 0, 40);
			// Prev sits at x +100, which the mirrored view shows on the left, matching its
			// "Left_Button" pad. Next at -100 shows on the right.
			page.prevButton = Btn<sGUIButtonPrev>("HelpPrev" + (i + 1), page, 100, -40, "Prev|Precedente", "Left_Button");
			page.nextButton = Btn<sGUIButtonNext>("HelpNext" + (i + 1), page, -100, -40, "Next|Avanti", "Right_Button");
			page.backButton = Btn<sGUIButtonBack>("HelpBack" + (i + 1), page, 0, -80, "Back|Indietro", "O_Button");
		}
		// Only the last page gets the "Play now" button, between prev and next at y -40. It is the
		// only button Reg registers for that page.
		sGUIButtonTutorialEnd done = Btn<sGUIButtonTutorialEnd>("HelpDoneButton", help.guis[2], 0, -40, "Play now|Gioca ora", "X_Button");
		done.mainGUI = main;
		done.calleeGUI = themes;
		Reg(help.guis[2], done);

		Label("HintTitle", hints.transform, "Hint|Suggerimento", 0, 40);
		hints.bgRenderer = Icon("HintImage", hints.transform, 0, 0).renderer;
		// Three hint materials for the hint image's renderer.
		hints.hintsMats = new Material[] { Kit.Mat("hint1"), Kit.Mat("hint2"), Kit.Mat("hint3") };
		Reg(hints, Btn<sGUIButtonHideHint>("HideHintButton", hints, 40, -40, "OK|OK", "X_Button"),
			Btn<sGUIButtonHideHints>("HideHintsButton", hints, -40, -40, "Don't show again|Non mostrare più"));
	}

	// A screen at the next place of a grid five wide, with its cameraPos (and the preview camera sGUI.Awake expects under it).
	static T Page<T>(string name, bool active = true) where T : sGUIStatic
	{
		// Five cells a row, 400 apart in x and 300 apart in y. For example, row 7 gives x 400 * 2
		// = 800 and y 2000 + 300 * 1 = 2300.
		GameObject go = Kit.Obj(name, root, 400 * (row % 5), 2000 + 300 * (row / 5));
		row++;
		T gui = Kit.Add<T>(go);
		// Only sGUILocal screens get the half-second "appear" clip.
		if (gui is sGUILocal)
			Kit.Add<Animation>(go).AddClip(Kit.Anim("appear", 0.5f), "appear");
		// 200 units toward +z, where the GUI camera, looking along -z, sees the screen.
		gui.cameraPos = Kit.Obj("CameraPos", go.transform, 0, 0, 200).transform;
		Kit.Add<Camera>(Kit.Obj("Preview", gui.cameraPos));
		// Empty arrays so that every screen has both lists even before Reg or registeredElems set
		// them.
		gui.registeredButtons = new sGUIButton[0];
		gui.registeredElems = new sGUIElem[0];
		// Activation comes last, after every field is filled. Inactive screens such as hints stay
		// hidden until shown.
		go.SetActive(active);
		return gui;
	}

	static void Reg(sGUIStatic gui, params sGUIButton[] buttons)
	{
		// Overwrites the array rather than appending to it.
		gui.registeredButtons = buttons;
	}

	// A button with its collider, its art (a child placeholder, name + "Art") and label ("English|Italiano", or a table key,
	// or "" for a label set by code), bound to a pad button when one is named.
	static T Btn<T>(string name, sGUI gui, float x, float y, string label, string pad = null) where T : sGUIButton
	{
		GameObject go = Kit.Obj(name, gui.transform, x, y);
		go.layer = Layer;
		// A 50 by 14 by 2 box on layer 14, where guiMask finds it.
		Kit.Box(go, 50, 14, 2);
		T b = Kit.Add<T>(go);
		b.activeRenderers = new GameObject[] { Icon(name + "Art", go.transform, 0, 0) };
		// The label's name is the button's name plus "Text"; Label parses the "English|Italiano"
		// form.
		b.buttonTextTransl = Label(name + "Text", go.transform, label);
		if (pad != null) {
			// The pad icon sits 30 units to +x of the button, the left side in the mirrored view,
			// and is bound to that one pad button name.
			b.vitaButtonIcon = Kit.Add<sGUIPhysButton>(Icon(name + "Pad", go.transform, 30, 0));
			b.vitaButtonIcon.buttonNames = new string[] { pad };
		}
		return b;
	}

	static sGUIButton Opens(sGUIButtonShowGUI b, sGUI callee)
	{
		// Returns the button itself, so a call can be wrapped around Btn or passed straight to
		// Reg.
		b.calleeGUI = callee;
		return b;
	}

	static sGUIButton Home(string name, sGUI gui, float x, float y)
	{
		sGUIButtonLoad b = Btn<sGUIButtonLoad>(name, gui, x, y, "Home|Menu");
		// Scenes.Menu is "Menu", so every home button loads the menu scene.
		b.sceneName = Scenes.Menu;
		return b;
	}

	static sGUIButton Url(string name, sGUI gui, float x, string url, string label)
	{
		// Every link button is placed at y -40; only x varies.
		sGUIButtonOpenURL b = Btn<sGUIButtonOpenURL>(name, gui, x, -40, label);
		b.url = url;
		return b;
	}

	static T Check<T>(string name, sGUI gui, float x, float y, string label, bool initial) where T : sGUICheckButton
	{
		T b = Btn<T>(name, gui, x, y, label);
		// Both fields are set on every checkbox: its state is saved to prefs, starting from the
		// given initial value.
		b.doSaveToPrefs = true;
		b.initialState = initial;
		return b;
	}

	// A row of five sub-buttons (the value), saved as "Options" + name; the label shows the table's key.
	static T Multi<T>(string name, sGUI gui, float y, string key) where T : sGUIButtonMulti
	{
		// The holder is not on Layer and has no box; only the five sub-buttons can be hit.
		GameObject go = Kit.Obj(name, gui.transform, -30, y);
		T b = Kit.Add<T>(go);
		b.activeRenderers = new GameObject[0];
		// The label sits 100 units to +x, which shows to the left of the row.
		b.buttonTextTransl = Label(name + "Text", go.transform, key, 100, 0);
		b.doSaveToPrefs = true;
		// The start value is 4 for every Multi made here.
		b.initialVal = 4;
		b.subButtons = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Sub-buttons run from x 40 (i = 0) to x -40 (i = 4), 20 apart, so index 0 shows
			// leftmost.
			b.subButtons[i] = Icon(name + i, go.transform, 40 - 20 * i, 0);
			b.subButtons[i].layer = Layer;
			Kit.Box(b.subButtons[i], 16, 12, 2);
		}
		return b;
	}

	static sGUIButton TrackBtn(string track, sGUI gui, float x, string label)
	{
		// Every track button is at y 20. The object is named track + "Button", for example
		// "Track1Button".
		sGUIButtonTrack b = Btn<sGUIButtonTrack>(track + "Button", gui, x, 20, label);
		b.trackName = track;
		// The time text starts as "-".
		b.trackTimeTM = Kit.Text(track + "Time", b.transform, "-", 0, -12);
		b.lockObj = Icon(track + "Lock", b.transform, 0, 0);
		b.sheepAvoidIcon = Icon(track + "SheepAvoid", b.transform, -15, -24);
		b.sheepKickIcon = Icon(track + "SheepKick", b.transform, 15, -24);
		// The earned and unearned icons share positions (-15 and 15, at y -24).
		b.sheepAvoidIconUnearned = Icon(track + "SheepAvoidUnearned", b.transform, -15, -24);
		b.sheepKickIconUnearned = Icon(track + "SheepKickUnearned", b.transform, 15, -24);
		Stars(b);
		return b;
	}

	static void Stars(sGUIButton b)
	{
		GUIButtonIconStars stars = Kit.Add<GUIButtonIconStars>(b.gameObject);
		// The three star icons share one spot 12 units above the button.
		stars.oneStar = Icon(b.name + "OneStar", b.transform, 0, 12);
		stars.twoStars = Icon(b.name + "TwoStars", b.transform, 0, 12);
		stars.threeStars = Icon(b.name + "ThreeStars", b.transform, 0, 12);
	}

	static sGUIButton Kart(CharsMgr.CharName charName, sGUI gui, float x, sGUIElem kartName)
	{
		// The name goes in both halves, so "Jaggy|Jaggy" shows the same name in every language.
		sGUIButtonKart b = Btn<sGUIButtonKart>(charName + "KartButton", gui, x, 20, charName + "|" + charName);
		b.charName = charName;
		b.kartNameElem = kartName;
		return b;
	}

	// A TextMeshTransl: "English|Italiano" fills its language children, any other text is the table key it shows.
	static TextMeshTransl Label(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		// For "Play|Gioca" this gives two parts: the label is made with key "", then it-IT items
		// get "Gioca" and every other language gets "Play". With no '|', for example "music" or
		// "", the single part is passed as the key. Any part after the second is ignored.
		string[] texts = text.Split('|');
		TextMeshTransl t = Kit.Transl(name, parent, texts.Length > 1 ? "" : text, x, y);
		if (texts.Length > 1)
			foreach (TextMeshTransl.Translatable item in t.items)
				item.textMesh.text = item.language == "it-IT" ? texts[1] : texts[0];
		return t;
	}

	// A placeholder for art: an object with a renderer.
	static GameObject Icon(string name, Transform parent, float x, float y)
	{
		GameObject go = Kit.Obj(name, parent, x, y);
		// Only a MeshRenderer is added, so the object is a renderer without a mesh.
		Kit.Add<MeshRenderer>(go);
		return go;
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = Kit.Add<AudioSource>(go);
		// The clip is only assigned; nothing here plays it.
		source.clip = Kit.Clip(clip);
		return source;
	}
}
