/*
 * Drives the game end to end, one xUnit test per feature, by feeding Game short command lines such
 * as click, press, hold, enter, hit, touch, tap, wait and show, and asserting on the text that Run
 * or Show return, whose lines read "screen X", "status Y" or "text Name: value". Helpers such as
 * Game.Menu, Choose, Race and WinFirstTrack reach a starting point, and Game.Lines joins single
 * commands with command arrays. Some checks go past the text to global state through
 * GameObject.Find, HUDMgr.Inst, EngineHost.SetButton and PlayerPrefs. Restart is used to check
 * that records, options, language, achievements and flags outlive a new start.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, each driven through the example's scenes and commands.</summary>
public class Jobs : IDisposable
{
	/// <summary>
	/// xUnit builds a new Jobs, and so a new Game, for each test and calls Dispose after it.
	/// </summary>
	readonly Game game = new Game();

	public void Dispose()
	{
		game.Dispose();
	}

	/// <summary>
	/// Tests tell a button's look by this name, such as "pressed" or "released". If Find returns
	/// null for the name, this throws NullReferenceException.
	/// </summary>
	static string Material(string name)
	{
		return GameObject.Find(name).renderer.sharedMaterial.name;
	}

	/// <summary>
	/// The volume of the named object's audio source; it throws like Material if the object is not
	/// found.
	/// </summary>
	static float Volume(string name)
	{
		return GameObject.Find(name).audio.volume;
	}

	// What the player sees every half second for the seconds given.
	static string[] Watch(int seconds)
	{
		// Each second becomes two wait-and-show pairs, so Watch(2) gives "wait 0.5", "show" four
		// times, eight lines in all. Zero gives an empty array, and a negative count makes
		// Enumerable.Repeat throw.
		return Enumerable.Repeat(new[] { "wait 0.5", "show" }, seconds * 2).SelectMany(lines => lines).ToArray();
	}

	[Fact]
	public void Start_TitleThenMainMenuAfterATap()
	{
		Assert.Contains("text Title: CART RACE", game.Show());
		// After the first tap and 0.6 seconds the title still stands with its prompt and no GUI
		// screen is up.
		string title = game.Show("tap", "wait 0.6");
		Assert.Contains("text TapToStart: Tap to start", title);
		Assert.Contains("screen none", title);
		// A second tap and 2.4 more seconds reach the main menu.
		string menu = game.Show("tap", "wait 2.4");
		Assert.Contains("screen MainGUI", menu);
		Assert.Contains("text MainTitle: Main menu", menu);
		Assert.Contains("text PlayButtonText: Play", menu);
	}

	[Fact]
	public void Menus_OpenAndGoBackTurnHelpPagesAndPadButtonsPress()
	{
		game.Run(Game.Menu);
		Assert.Contains("text OptionsTitle: Options", game.Show("click OptionsButton", "wait 1"));
		Assert.Contains("screen MainGUI", game.Show("click OptionsBackButton", "wait 1"));
		Assert.Contains("text HelpTitle1: How to play 1/3", game.Show("click HelpButton", "wait 1"));
		string next = game.Show("click HelpNext1", "wait 1");
		Assert.Contains("text HelpTitle2: How to play 2/3", next);
		// Page 1 must be gone once page 2 shows, not drawn under it.
		Assert.DoesNotContain("HelpTitle1", next);
		Assert.Contains("text HelpTitle1: How to play 1/3", game.Show("click HelpPrev2", "wait 1"));
		// the pad's O goes back, its X presses Play
		Assert.Contains("screen MainGUI", game.Show("press O_Button", "wait 1"));
		Assert.Contains("text ThemesTitle: Choose a track", game.Show("press X_Button", "wait 1"));
	}

	[Fact]
	public void TrackChoice_LockedTrackRefusesUnlockedOneLoads()
	{
		game.Run(Game.Menu);
		game.Run("click PlayButton", "wait 1");
		string refused = game.Show("click Track2Button", "wait 1");
		Assert.Contains("screen ThemesGUI", refused);
		// A refused track leaves the track list up, and the status reads Paused while in the
		// menus.
		Assert.Contains("status Paused", refused);
		string loaded = game.Show("click Track1Button", "wait 1");
		Assert.Contains("screen LevelStartGUI", loaded);
		// Only a track that loads moves the status to Ready.
		Assert.Contains("status Ready", loaded);
	}

	[Fact]
	public void TrackChoice_LockedBonusTrackOpensItsMessage()
	{
		// a locked button takes no touch (its collider is off); the pad's X still presses it
		game.Run(Game.Menu);
		string shown = game.Show("click PlayButton", "wait 1", "press X_Button", "wait 1");
		Assert.Contains("screen BonusTrackMsgGUI", shown);
		Assert.Contains("text BonusMsgText: Win silver or better on every track", shown);
		Assert.Contains("screen ThemesGUI", game.Show("click BonusMsgOkButton", "wait 1"));
		// once unlocked, its button looks released again
		foreach (string name in Scenes.Tracks)
			Rules.Track(name).SaveRecord(10f);
		// Leaving and opening the track list again redraws its buttons from the saved records.
		game.Run("click ThemesBackButton", "wait 1", "click PlayButton", "wait 1");
		Assert.Equal("released", Material("BonusTrackButtonArt"));
	}

	[Fact]
	public void LevelStart_NameNoRecordAndTheThreeLimits()
	{
		string shown = game.Choose(Scenes.Tracks[0]);
		Assert.Contains("text LevelStartTitle: Hills 1", shown);
		Assert.Contains("text RecordText: No record yet", shown);
		Assert.Contains("text GoldLimitText: 00:20.00", shown);
		Assert.Contains("text SilverLimitText: 00:30.00", shown);
		// Hills 1 shows a bronze limit of zero beside gold 20 and silver 30; the test pins the
		// values as displayed.
		Assert.Contains("text BronzeLimitText: 00:00.00", shown);
		// With no record yet, no cup is shown on the start screen.
		Assert.False(game.Active("StartGoldCup"));
	}

	[Fact]
	public void Race_FromTheOverviewLapsThroughCheckpointsToLevelEndRecordKeptNextTrack()
	{
		game.Choose(Scenes.Tracks[0]);
		// the overview prompts a tap to start, until the level start screen or the race is shown
		string tap = "text QuickMsgText: Tap to start";
		Assert.Contains(tap, game.Show("click OverviewButton", "wait 0.5"));
		// Back from the overview and ten seconds watched every half second, the prompt never
		// comes, since the level start screen is up.
		Assert.DoesNotContain(tap, game.Run(Game.Lines("click OverviewBackButton", Watch(10))));
		// a message shown when the prompt comes is not cut off: the prompt follows it, also after a
		// message shown as an object has come and gone
		HUDMgr.Inst.quickMsgMgr.ShowQuickMsg(new GameObject("Banner"), false, 0.1f, null);
		game.Run("wait 0.5");
		// The "go" message lasts one second, so it is still up half a second after the overview
		// opens.
		HUDMgr.Inst.quickMsgMgr.ShowQuickMsg("go", false, 1, false, null);
		Assert.Contains("text QuickMsgText: Go!", game.Show("click OverviewButton", "wait 0.5"));
		// One second on, the Go! message has run out and the prompt follows it.
		Assert.Contains(tap, game.Show("wait 1"));
		Assert.Contains("text QuickMsgText: Ready", game.Show("click OverviewStartButton", "wait 1.5"));
		// Ready lasts 1.5 seconds and Go! shows by 2.1, the same 2.1 seconds the other tests wait
		// after Start.
		string go = game.Show("wait 0.6");
		Assert.Contains("status Playing", go);
		Assert.Contains("text QuickMsgText: Go!", go);
		Assert.Contains("text LapsVal: 1/2", go);
		Assert.DoesNotContain(tap, game.Run(Watch(10)));
		// the goal with a checkpoint missed counts no lap
		Assert.Contains("text LapsVal: 1/2", game.Show("enter CheckPoint1", "enter Goal"));
		// Both checkpoints and then the goal count the first lap, taking the counter from 1/2 to
		// 2/2.
		string lap = game.Show("enter CheckPoint2", "enter Goal");
		Assert.Contains("text LapsVal: 2/2", lap);
		Assert.Matches(@"text LapTime1: Lap 1, time: \d\d:\d\d\.\d\d", lap);
		// One more full lap ends the race, and the end screen is up within three seconds.
		string end = game.Show(Game.Lines(Game.Laps(1), "wait 3"));
		Assert.Contains("screen LevelEndGUI", end);
		Assert.DoesNotContain(tap, end);
		Assert.Contains("text LevelEndTitle: You win!", end);
		Assert.Contains("text LevelEndTrackName: Hills 1", end);
		// In the returned text the line break is a literal backslash and n, which the escaped
		// pattern matches. From "New record!\n00:12.34" group 1 is "00:12.34". With no match the
		// group is empty, which the next assert rejects.
		string time = Regex.Match(end, @"RaceTimeText: New record!\\n(\d\d:\d\d\.\d\d)").Groups[1].Value;
		Assert.NotEqual("", time);
		Assert.True(game.Active("WonGoldCup"));
		string next = game.Show("click NextButton", "wait 1");
		Assert.Contains("text LevelStartTitle: Hills 2", next);
		Assert.Contains("text BronzeLimitText: 00:15.00", next);

		// The track list shows the new record under Track 1, and Track 2 is now open.
		Assert.Contains("text Track1Time: " + time, game.Show("click LevelStartHomeButton", "wait 2", "click PlayButton", "wait 1"));
		Assert.Contains("text LevelStartTitle: Hills 2", game.Show("click Track2Button", "wait 1"));

		// After a restart the record and its gold cup are still shown.
		game.Restart();
		game.Run(Game.Menu);
		Assert.Contains("text Track1Time: " + time, game.Show("click PlayButton", "wait 1"));
		Assert.Contains("text RecordText: Best time: " + time, game.Show("click Track1Button", "wait 1"));
		Assert.True(game.Active("StartGoldCup"));
	}

	[Fact]
	public void Countdown_CupsGoTimeRunsOutGameOverRestart()
	{
		game.WinFirstTrack();
		// Winning Hills 1 opens Hills 2, whose clock counts down from 15 seconds once the
		// 2.1-second start is over.
		game.Run("click NextButton", "wait 1", "click StartButton", "wait 2.1");
		Assert.Contains("text TimeVal: 00:15", game.Show());
		Assert.True(game.Active("HUDGoldCup"));
		// The checks trace the cups: gold still holds 6.5 seconds in, silver by 8.5, bronze by
		// 12.5, and at 15.1 the clock reads 00:00 with Time over.
		game.Run("wait 6.5");
		Assert.True(game.Active("HUDGoldCup"));
		game.Run("wait 2");
		Assert.False(game.Active("HUDGoldCup"));
		Assert.True(game.Active("HUDSilverCup"));
		game.Run("wait 4");
		Assert.False(game.Active("HUDSilverCup"));
		Assert.True(game.Active("HUDBronzeCup"));
		string timeOver = game.Show("wait 2.6");
		Assert.Contains("text QuickMsgText: Time over!", timeOver);
		Assert.Contains("text TimeVal: 00:00", timeOver);
		// Three seconds after time runs out the game over screen follows.
		string over = game.Show("wait 3");
		Assert.Contains("screen GameOverGUI", over);
		Assert.Contains("text GameOverTitle: Time over", over);
		Assert.Contains("text GameOverText: You ran out of time.\\nTry again!", over);
		// Restarting from game over goes back to the same track's start, not to the menu.
		string again = game.Show("click GameOverRestartButton", "wait 1");
		Assert.Contains("status Ready", again);
		Assert.Contains("text LevelStartTitle: Hills 2", again);
	}

	[Fact]
	public void OnTheTrack_GravityRespawnDrivingJumpOnTheGroundSheepCoin()
	{
		game.Race(Scenes.Tracks[0]);
		// the gravity zone pulls the cart along -x, which plain gravity never does, up to the wall behind the start
		Assert.True(Game.Cart(game.Show("enter GravityZone", "wait 1"))[0] < -7f);
		// a death zone puts the cart back at the start, or at the last checkpoint passed (waited past a turbo start)
		string respawn = "enter DeathZone", ready = "wait 2";
		// Game.Cart reads the cart's position from the text as x then y. Two seconds after the
		// death zone the cart stands at x 0 to one decimal place.
		float[] start = Game.Cart(game.Show("exit GravityZone", respawn, ready));
		Assert.Equal(0f, start[0], 1);
		// on the ground: on to +x, then back toward -x, a jump and its landing
		float[] on = Game.Cart(game.Show("hold Right_Button 1"));
		// One second of right drives past x 10 while y keeps the start's height to two places, so
		// the cart stayed on the ground.
		Assert.True(on[0] > 10f);
		Assert.Equal(start[1], on[1], 2);
		float[] back = Game.Cart(game.Show("hold Left_Button 1.5"));
		// After the left button is let go the cart still rolls toward -x.
		Assert.True(Game.Cart(game.Show("wait 0.5"))[0] < back[0]);
		Assert.Equal(start[1], back[1], 2);
		// Space lifts the cart more than 3 units within half a second, and 1.5 seconds later it is
		// back at the ground height.
		Assert.True(Game.Cart(game.Show("press Space", "wait 0.5"))[1] > start[1] + 3);
		Assert.Equal(start[1], Game.Cart(game.Show("wait 1.5"))[1], 2);
		// Once CheckPoint1 has been passed, a death puts the cart back at x 30 instead of the
		// start.
		Assert.Equal(30f, Game.Cart(game.Show("enter CheckPoint1", respawn, ready))[0], 1);
		// The on-screen push back button moves the cart toward -x from that checkpoint.
		Assert.True(Game.Cart(game.Show("touch PushBackButton 0.5"))[0] < 29.7f);
		Assert.Contains("text SheepVal: 1/2", game.Show("hit Sheep1", "wait 0.1"));
		// A coin picked up hides its renderer; the object itself still exists, as Find keeps
		// finding it.
		Assert.True(GameObject.Find("Coin").renderer.enabled);
		game.Run("enter Coin", "wait 0.1");
		Assert.False(GameObject.Find("Coin").renderer.enabled);
	}

	[Fact]
	public void Pause_HudButtonAndStartContinueRestartHome()
	{
		game.Race(Scenes.Tracks[0]);
		Assert.Contains("text TimeVal: 00:02", game.Show("wait 1"));
		// the HUD's pause button and the pad's Start in one frame pause once
		EngineHost.SetButton("Start_Button", true);
		string paused = game.Show("click PauseButton", "wait 1");
		EngineHost.SetButton("Start_Button", false);
		Assert.Contains("status Paused", paused);
		Assert.Contains("text PauseTitle: Pause", paused);
		// the cart and the clock stand while paused
		Assert.Equal(Game.Cart(paused), Game.Cart(game.Show("wait 2")));
		Assert.Contains("screen PauseGUI", game.Show("click PauseOptionsButton", "wait 1", "click OptionsBackButton", "wait 1"));
		// effects at half in the pause's options
		Assert.Contains("screen PauseGUI", game.Show("click PauseOptionsButton", "wait 1", "click SFXVolume2", "press O_Button", "wait 1"));
		string playing = game.Show("click ContinueButton", "wait 1");
		Assert.Contains("status Playing", playing);
		// The clock read 00:02 before the pause and 00:03 after one playing second, so the paused
		// seconds were not counted.
		Assert.Contains("text TimeVal: 00:03", playing);
		Assert.True(Game.Cart(game.Show("hold Right_Button 0.5"))[0] > Game.Cart(playing)[0] + 1f);
		// a spring switched off and on again keeps half its own volume
		GameObject spring = GameObject.Find("Spring");
		// Two off-and-on rounds must neither reset nor compound the effects volume set to half in
		// the pause options.
		for (int i = 0; i < 2; i++) {
			spring.SetActive(false);
			spring.SetActive(true);
		}
		Assert.Equal(0.5f, Volume("Spring"), 3);
		// The pad's Start opens the pause screen just as the HUD button does.
		Assert.Contains("screen PauseGUI", game.Show("press Start_Button", "wait 1"));
		string restarted = game.Show("click PauseRestartButton", "wait 1");
		Assert.Contains("status Ready", restarted);
		Assert.Contains("text LevelStartTitle: Hills 1", restarted);
		// Start and 2.1 seconds bring the race back before it pauses again and goes home.
		string home = game.Show("click StartButton", "wait 2.1", "click PauseButton", "wait 1", "click PauseHomeButton", "wait 2");
		Assert.Contains("screen MainGUI", home);
	}

	[Fact]
	public void Options_VolumesAndCheckButtonsKeptAfterRestartResetDataClearsAll()
	{
		string[] checks = { "EasyCameraButton", "WideAngleButton", "TouchControlsButton", "InvertRotationButton", "HintsCheckButton", "ProModeButton" };
		string[] arts = checks.Select(c => c + "Art").ToArray();
		game.WinFirstTrack();
		game.Run("click LevelEndHomeButton", "wait 2", "click OptionsButton", "wait 1");
		string[] before = arts.Select(Material).ToArray();
		// Volume1 sets music to a quarter, SFXVolume2 sets effects to half, and each check button
		// is clicked once.
		game.Run(Game.Lines("click Volume1", "click SFXVolume2", checks.Select(c => "click " + c).ToArray()));
		string[] after = arts.Select(Material).ToArray();
		for (int i = 0; i < checks.Length; i++)
			Assert.NotEqual(before[i], after[i]);
		// music at a quarter, effects (the GUI's button sound) at half, every check button turned
		for (int pass = 0; pass < 2; pass++) {
			// The menu music plays at 0.6 at full, as after the reset below, so a quarter gives
			// 0.15.
			Assert.Equal(0.6f * 0.25f, Volume("MenuMusic"), 3);
			Assert.Equal(0.5f, Volume("GUIMgr"), 3);
			Assert.Equal(after, arts.Select(Material).ToArray());
			game.Restart();
			game.Run(Game.Menu);
			game.Run("click OptionsButton", "wait 1");
		}

		// Reset clears the records: Track 1 shows "-" and Track 2 is locked again, so its click
		// keeps the track list up.
		game.Run("click ResetDataButton", "click OptionsBackButton", "wait 1", "click PlayButton", "wait 1");
		Assert.Contains("text Track1Time: -", game.Show());
		Assert.Contains("screen ThemesGUI", game.Show("click Track2Button", "wait 1"));
		game.Restart();
		game.Run(Game.Menu);
		game.Run("click OptionsButton", "wait 1");
		// After the reset and a restart, the music is back at 0.6 and every check has its first
		// look.
		Assert.Equal(0.6f, Volume("MenuMusic"), 3);
		Assert.Equal(before, arts.Select(Material).ToArray());
	}

	[Fact]
	public void Language_TextsSwitchAndSwitchBackChoiceKept()
	{
		game.Run(Game.Menu);
		// The language button shows the language now in use, and the texts change at once.
		string it = game.Show("click OptionsButton", "wait 1", "click LanguageButton", "wait 1");
		Assert.Contains("text OptionsTitle: Opzioni", it);
		Assert.Contains("text LanguageButtonText: Italiano", it);
		Assert.Contains("text MainTitle: Menu principale", game.Show("click OptionsBackButton", "wait 1"));
		// The Italian choice is still in force after a restart, and one more click switches back
		// to English.
		game.Restart();
		game.Run(Game.Menu);
		Assert.Contains("text MainTitle: Menu principale", game.Show());
		string en = game.Show("click OptionsButton", "wait 1", "click LanguageButton", "wait 1");
		Assert.Contains("text OptionsTitle: Options", en);
		Assert.Contains("text LanguageButtonText: English", en);
	}

	[Fact]
	public void Karts_NextAmongUnlockedAndAKartWonByACupIsAnnounced()
	{
		game.Run(Game.Menu);
		game.Run("click KartsButton", "wait 1", "click NextKartButton", "wait 0.5");
		// Next moves among unlocked karts only, so a locked Roxy is skipped and has no button art.
		Assert.True(game.Active("JaggyKart"));
		Assert.False(game.Active("RoxyKart"));
		Assert.False(game.Active("RoxyKartButtonArt"));
		game.Run("click KartsBackButton", "wait 1");
		// WinFirstTrack returns the end screen text, which announces the kart won by the cup.
		Assert.Contains("text NewKartText: New kart unlocked!", game.WinFirstTrack());
		game.Run("click LevelEndKartsButton", "wait 1", "click NextKartButton", "wait 0.5");
		Assert.False(game.Active("JaggyKart"));
		Assert.True(game.Active("RoxyKart"));
		Assert.True(game.Active("RoxyNameTex"));
		Assert.False(game.Active("JaggyNameTex"));
		// the kart won in this run has its button, which picks it
		Assert.True(game.Active("RoxyKartButtonArt"));
		game.Run("click JaggyKartButton", "wait 0.5");
		Assert.False(game.Active("RoxyKart"));
		game.Run("click RoxyKartButton", "wait 0.5");
		Assert.True(game.Active("RoxyKart"));
	}

	[Fact]
	public void Achievements_EarnedReportedShownAndKeptServiceShowsWhatItHolds()
	{
		Assert.Contains("Social: signed in as Player", game.Run(Game.Menu));
		game.Run("click PlayButton", "wait 1", "click Track1Button", "wait 1", "click StartButton", "wait 2.1");
		// Two laps without hitting a sheep report the zero-animals achievement at 100.
		Assert.Contains("Social: progress 100 on Track_1_ZeroAnimals reported", game.Run(Game.Laps(2)));
		game.Run("wait 3");
		Assert.True(game.Active("SheepAvoidEarned"));
		Assert.False(game.Active("SheepKickEarned"));
		game.Run("click LevelEndHomeButton", "wait 2", "click MoreButton", "wait 1");
		Assert.Contains("Social: achievements: Track_1_ZeroAnimals 100", game.Run("click AchievementsButton"));
		// The service lists what was reported, the track's time and a global time.
		Assert.Matches(@"Social: leaderboards: Track1 \d+, global_time \d+", game.Run("click LeaderboardsButton"));

		game.Restart();
		game.Run(Game.Menu);
		game.Run("click PlayButton", "wait 1");
		// After a restart the earned achievement keeps its earned icon and the unearned one its
		// unearned icon.
		Assert.True(game.Active("Track1SheepAvoid"));
		Assert.False(game.Active("Track1SheepAvoidUnearned"));
		Assert.True(game.Active("Track1SheepKickUnearned"));
	}

	[Theory]
	[InlineData("RateNowButton", true)]
	[InlineData("DontRateButton", false)]
	public void RateIt_EitherAnswerHidesTheQuestionForGood(string answer, bool opensStore)
	{
		game.Run(Game.Menu);
		Assert.Contains("text RateItText: If yes, please rate it", game.Show("click MoreButton", "wait 1", "click RateItButton", "wait 1"));
		string back = game.Run("click " + answer, "wait 1", "show");
		// Only rating now opens the store's address; both answers return to the More screen.
		Assert.Equal(opensStore, back.Contains("OpenURL: itms-apps://"));
		Assert.Contains("screen MoreGUI", back);
		Assert.False(game.Active("RateItButton"));
		game.Restart();
		game.Run(Game.Menu);
		game.Run("click MoreButton", "wait 1");
		// The rate button stays hidden after a restart, whichever answer was given.
		Assert.False(game.Active("RateItButton"));
	}

	[Fact]
	public void UrlButtonsHintsAndHowToPlayFlag()
	{
		game.Run(Game.Menu);
		game.Run("click CreditsButton", "wait 1");
		// The line break after the address proves the web button opens the root address, not a
		// longer path.
		Assert.Contains("OpenURL: https://example.com/" + Environment.NewLine, game.Run("click WebButton"));
		Assert.Contains("OpenURL: https://example.com/news", game.Run("click NewsButton"));
		// each showing of the hints brings the next hint, also after a restart
		game.Run("click CreditsBackButton", "wait 1", "click HintsButton", "wait 1.5");
		Assert.Equal("hint1", Material("HintImage"));
		Assert.Contains("screen MainGUI", game.Show("click HideHintButton", "wait 1"));
		game.Run("click HelpButton", "wait 1");
		game.Restart();
		// The help page seen before the restart has set the first-time tutorial flag to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("ShowTutorialFirstTime"));
		game.Run(Game.Menu);
		game.Run("click HintsButton", "wait 1.5");
		// The next hint follows the one shown before the restart.
		Assert.Equal("hint2", Material("HintImage"));
		// "don't show again" turns the options' hints check off
		game.Run("click HideHintsButton", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("ShowHints"));
		game.Restart();
		game.Run(Game.Menu);
		game.Run("click OptionsButton", "wait 1");
		// With hints switched off this way, the hints check's art reads "pressed".
		Assert.Equal("pressed", Material("HintsCheckButtonArt"));
	}
}
