using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, on the example's own Track objects, and the achievements and game
/// service reports over races and restarts.
/// </summary>
public class Rules : IDisposable
{
	readonly Game game = new Game();

	public void Dispose()
	{
		game.Dispose();
	}

	internal static Track Track(string name)
	{
		return GameObject.Find(name).GetComponent<Track>();
	}

	[Fact]
	public void CupLimitsAreComparedInHundredths()
	{
		game.Run(Game.Menu);
		Track track = Track(Scenes.Tracks[1]);
		int[] cups = new int[4];
		float[] times = { 8.004f, 8.006f, 15.004f, 15.006f };
		for (int i = 0; i < times.Length; i++) {
			track.SaveRecord(times[i]);
			cups[i] = track.GetLastWonCup();
		}
		Assert.Equal(new[] { 1, 2, 3, 0 }, cups);
	}

	[Fact]
	public void BetterCupIsKeptAndCountedWorseTimeKeepsTheRecord()
	{
		game.Run(Game.Menu);
		Track track = Track(Scenes.Tracks[0]);
		track.SaveRecord(19f);
		track.SaveRecord(25f);
		Assert.False(track.newBestTime);
		Assert.Equal(19f, track.GetBestTime());
		Assert.Equal(1, track.GetBestCup());
		Assert.Equal(1, track.theme.GetAllGoldCups());
		Assert.Equal(0, track.theme.GetAllSilverCups());
	}

	[Fact]
	public void BonusTrackUnlocksOnceEveryBaseTrackHoldsSilverOrBetter()
	{
		game.Run(Game.Menu);
		Track(Scenes.Tracks[0]).SaveRecord(25f);
		Track(Scenes.Tracks[1]).SaveRecord(14f);
		Assert.True(Track(Scenes.Bonus).isLocked);
		Track(Scenes.Tracks[1]).SaveRecord(11f);
		Assert.False(Track(Scenes.Bonus).isLocked);
		// a bonus cup counts once in all the theme's cups
		Track(Scenes.Bonus).SaveRecord(10f);
		Theme theme = Track(Scenes.Bonus).theme;
		Assert.Equal(theme.GetBaseCups() + theme.GetBonusCups(), theme.GetAllCups());
		Assert.Contains("text LevelStartTitle: Hills 3", game.Show("click PlayButton", "wait 1", "click BonusTrackButton", "wait 1"));
	}

	[Fact]
	public void TimeStrings()
	{
		Assert.Equal("01:15", CommonStuff.GetStringTimeMinSec(75f));
		Assert.Equal("01:15.50", CommonStuff.GetStringTimeMinSecHund(75.5f));
		Assert.Equal("01:00.00", CommonStuff.GetStringTimeMinSecHund(59.996f));
		Assert.Equal("00:08.01", CommonStuff.GetStringTimeMinSecHund(8.006f));
	}

	// The deaths of one launch are read back at the next one and add up to the limit.
	[Fact]
	public void DeathsAddUpOverTwoRuns()
	{
		string earned = "Social: progress 100 on Die_3_Times";
		game.Race(Scenes.Tracks[0]);
		Assert.DoesNotContain(earned, game.Run(Game.Lines("enter DeathZone", "wait 1.6", "enter DeathZone", "wait 1.6", Game.Laps(2), "wait 3")));
		game.Restart();
		game.Race(Scenes.Tracks[0]);
		Assert.Contains(earned, game.Run(Game.Lines("enter DeathZone", "wait 1.6", Game.Laps(2), "wait 3")));
	}

	// The general achievements are checked at race end: two gold cups.
	[Fact]
	public void GoldCupsAchievementEarnedAtRaceEnd()
	{
		string gold = "Social: progress 100 on Gold_2_Cups";
		game.Race(Scenes.Tracks[0]);
		Assert.DoesNotContain(gold, game.Run(Game.Lines(Game.Laps(2), "wait 3")));
		game.Run("click NextButton", "wait 1", "click StartButton", "wait 2.1");
		Assert.Contains(gold, game.Run(Game.Lines(Game.Laps(1), "wait 0.1")));
	}

	// A new record reports the track's time and the global time, where each track
	// without a record counts 3600 s.
	[Fact]
	public void GlobalTimeReportedAfterARace()
	{
		game.Race(Scenes.Tracks[0]);
		string reports = game.Run(Game.Laps(2));
		long track = long.Parse(Regex.Match(reports, @"Social: score (\d+) reported on Track1 ").Groups[1].Value);
		long global = long.Parse(Regex.Match(reports, @"Social: score (\d+) reported on global_time ").Groups[1].Value);
		Assert.Equal(2 * 3600 * 100 + track, global);
		string shown = game.Show("wait 3");
		Assert.Contains(CommonStuff.GetStringTimeMinSecHund(track / 100f), shown);
	}
}
