/*
 * Drives the example game through a scripted Game harness and checks its printed screens and saved
 * PlayerPrefs values. Each test builds a fresh Game and enters a mode. It then either plays text
 * commands (wait, hold, click, tilt, key, signin) and searches their printout, or reaches a scene
 * controller through Game.find and calls AddScore to jump straight to a kill count. The number
 * helper reads integers back out of that printout.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Story levels and survival, entered from the example's main menu.
/// </summary>
public class PlayTests
{
	/// <summary>
	/// Parses the first capture group of the first match, so "Distance: (\\d+) Km" against
	/// "Distance: 37 Km" gives 37; with no match the group is empty and int.Parse throws, failing
	/// the test at that point.
	/// </summary>
	static int number (string printed, string pattern)
	{
		return int.Parse (Regex.Match (printed, pattern).Groups [1].Value);
	}

	[Fact]
	public void StoryLevelCountsKillsDownAndTheBossFallsUnderItsShrinkingBar ()
	{
		Game game = new Game ();
		game.enter ("Arcade", "Lvl1");
		// Lvl1 starts with four enemies to kill.
		Assert.Contains ("\"Enemies: 4\"", game.show ());
		// The play log returned here must hold every middle state checked below: two enemies left,
		// the gold asteroid, a +20 popup and the boss bar.
		string play = game.fireUntil ("  LevelComplete (", 60);
		Assert.Contains ("\"Enemies: 2\"", play);
		Assert.Contains ("  GoldAsteroid (", play);
		Assert.Matches ("ScoreText .* \"\\+20\"", play);
		// Takes the width, the third number, of every green rect 10 high (the boss bar), keeping
		// distinct widths in the order seen; widths 100, 100, 75, 50 give [100, 75, 50], which
		// passes both checks because the bar never grows back.
		int[] bar = Regex.Matches (play, @"RGBA\(0, 1, 0, 1\) \(-?\d+, -?\d+, (\d+), 10\)").Select (m => int.Parse (m.Groups [1].Value)).Distinct ().ToArray ();
		Assert.True (bar.Length > 1 && bar [0] <= 100);
		Assert.Equal (bar.OrderByDescending (w => w), bar);
		Assert.Contains ("\"Score: $", play);
		Assert.Contains ("video ad shown", play);
		// A hazard shot after the boss's fall brings no second results screen.
		Game.find<Done_GameControllerBoss> ("GameController").AddScore (10);
		// The extra score after the boss's fall must leave exactly one results panel.
		Assert.Equal (1, Game.count (game.show (), "  LevelComplete ("));
	}

	[Fact]
	public void GoldAsteroidComesAtHalfTheKillsAndTheBossAtZero ()
	{
		Game game = new Game ();
		game.enter ("Arcade", "Lvl1");
		Done_GameControllerBoss controller = Game.find<Done_GameControllerBoss> ("GameController");
		// Judged by the checks below, a 20 counts one of the four kills and a 10 does not: after
		// 20 and 10 there is no gold asteroid, a second 20 (two left, half of four) brings it, and
		// the fourth 20 brings the boss with the count at 0.
		controller.AddScore (20);
		controller.AddScore (10);
		Assert.DoesNotContain ("GoldAsteroid", game.show ());
		controller.AddScore (20);
		Assert.Contains ("  GoldAsteroid (", game.show ());
		controller.AddScore (20);
		Assert.DoesNotContain ("  Boss (", game.show ());
		controller.AddScore (20);
		Assert.Contains ("  Boss (", game.show ());
		Assert.Contains ("\"Enemies: 0\"", game.show ());
	}

	[Fact]
	public void HitOnTheShipEndsTheGameSavesTheCoinsAndATouchRestarts ()
	{
		Game game = new Game ();
		// Five coins saved before entering show that the run's coins are added to what is stored,
		// not written over it.
		PlayerPrefs.SetInt ("TotalScore", 5);
		game.enter ("Arcade", "Lvl1");
		string over = game.play ("hold 2", "wait 8", "show");
		Assert.Contains ("\"Touch for Restart\"", over);
		Assert.DoesNotContain ("  Player (", over);
		Assert.DoesNotContain ("PauseMenu", over);
		// A saved 5 and a run that printed "$40" must leave TotalScore at 45.
		Assert.Equal (5 + number (over, "Score \\(.*\\) \"\\$(\\d+)\""), PlayerPrefs.GetInt ("TotalScore"));
		Assert.Contains ("scene Level1", game.play ("click RestartText"));
	}

	[Theory]
	[InlineData ("click Next", "scene Level2")]
	[InlineData ("click Restart", "scene Level1")]
	[InlineData ("click Menu", "scene MainMenu")]
	[InlineData ("key escape", "scene MainMenu")]
	public void LevelCompleteSavesStarsUnlocksTheNextLevelAddsTheCoinsAndLeaves (string command, string scene)
	{
		Game game = new Game ();
		game.enter ("Arcade", "Lvl1");
		string results = game.fireUntil ("  LevelComplete (", 60);
		// Completing Lvl1 sets Level2 to 1, which unlocks it, and sets all three Level1 stars; the
		// fresh Game adds no earlier coins, so TotalScore equals the printed score exactly.
		Assert.Equal (1, PlayerPrefs.GetInt ("Level2"));
		Assert.Equal (number (results, "\"Score: \\$(\\d+)\""), PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1-Star1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1-Star2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1-Star3"));
		Assert.Contains ("  ScoreStar (", game.play ("wait 3", "show"));
		// Finishing one level alone does not earn ACHIEVEMENT_ID_7.
		Assert.DoesNotContain ("ACHIEVEMENT_ID_7", results);
		// Next goes to Level2, Restart reloads Level1, and both Menu and Escape return to
		// MainMenu.
		Assert.Contains (scene, game.play (command));
	}

	[Fact]
	public void LastLevelGivesDoneAndItsLastStarGivesPerfectWork ()
	{
		Game game = new Game ();
		// Sets every star except the third of level 12, 35 of 36, so finishing level 12 fills the
		// set and earns both achievements below.
		for (int level = 1; level <= 12; level++)
			for (int star = 1; star <= 3; star++)
				if (level < 12 || star < 3)
					PlayerPrefs.SetInt ("Level" + level + "-Star" + star, 1);
		PlayerPrefs.SetInt ("Level12", 1);
		game.enter ("Arcade", "Lvl12");
		string results = game.fireUntil ("  LevelComplete (", 60);
		Assert.Contains ("achievement ACHIEVEMENT_ID_6", results);
		Assert.Contains ("achievement ACHIEVEMENT_ID_7", results);
		// Next on level 12 goes back to the main menu.
		Assert.Contains ("scene MainMenu", game.play ("click Next"));
	}

	[Fact]
	public void ShipSteersByTiltInsideTheBoundaryAndFiresAtTheSavedRate ()
	{
		Game game = new Game ();
		// At 0.5 seconds a shot, a 1.2 second hold gives shots at about 0, 0.5 and 1.0, hence the
		// count of 3 below.
		PlayerPrefs.SetFloat ("Fire Rate", 0.5f);
		game.enter ("Arcade", "Lvl1");
		// Full tilt for a second pins the ship at the boundary's edges, x -5 on the left and x 5
		// on the right; the last bolt then starts from x 5.
		Assert.Contains ("  Player (-5.", game.play ("tilt -1", "wait 1", "show"));
		Assert.Contains ("  Player (5.", game.play ("tilt 1", "wait 1", "show"));
		Assert.Equal (3, Game.count (game.play ("hold 1.2"), "Auto dest player"));
		Assert.Contains ("  BoltBlue (5.", game.show ());
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartAndMenuAnswer ()
	{
		Game game = new Game ();
		game.enter ("Arcade", "Lvl1");
		// ButtonMenu stands right under Pause, behind it in the view from above.
		Engine.objects.First (o => o.name == "ButtonMenu").transform.position = new Vector3 (5, 0, 15);
		// While paused, two more seconds leave the printout unchanged; after Resume, half a second
		// changes it.
		Assert.Contains ("  Resume (", game.play ("wait 1", "click Pause", "wait 1", "show"));
		Assert.Equal (game.show (), game.play ("wait 2", "show"));
		Assert.DoesNotContain ("  Resume (", game.play ("click Resume", "show"));
		Assert.NotEqual (game.show (), game.play ("wait 0.5", "show"));
		Assert.Contains ("scene Level1", game.play ("click Pause", "click ButtonRestart", "wait 0.5"));
		Assert.Contains ("scene MainMenu", game.play ("click Pause", "click ButtonMenu", "wait 0.5"));
	}

	[Fact]
	public void SurvivalGrowsTheDistanceReportsKillsAndShowsTheResultsAfterTheWaveWait ()
	{
		Game game = new Game ();
		game.enter ("Survival");
		// Fifteen seconds of firing must give ACHIEVEMENT_ID_1 exactly once, a distance above 20
		// and a background scroll speed below -0.3.
		string fight = game.play ("hold 15", "show");
		Assert.Contains ("achievement ACHIEVEMENT_ID_1", fight);
		Assert.Equal (1, Game.count (fight, "ACHIEVEMENT_ID_1"));
		Assert.True (number (fight, "Distance \\(.*\\) \"(\\d+)\"") > 20);
		Assert.True (Game.find<Done_BGScroller> ("Background").scrollSpeed < -0.3f);
		// Two more seconds at 60 frames a second add about 8, as at the host's 30.
		Input.buttons [0] = true;
		for (int i = 0; i < 120; i++)
			Engine.frame (1 / 60f);
		Input.buttons [0] = false;
		// 120 frames of 1/60 s must add 7 to 10 to the distance, so distance follows elapsed time
		// and not frame count.
		Assert.InRange (number (game.show (), "Distance \\(.*\\) \"(\\d+)\"") - number (fight, "Distance \\(.*\\) \"(\\d+)\""), 7, 10);
		string screen = fight;
		// Polls in 0.1 s steps, at most 300 times, until the ship is gone; the results must not
		// appear at that moment, only after the 2.5 s wait below.
		for (int i = 0; i < 300 && screen.Contains ("  Player ("); i++)
			screen = game.play ("wait 0.1", "show");
		Assert.DoesNotContain ("SurvivalComplete", screen);
		Assert.Contains ("\"Distance: ", game.play ("wait 2.5", "show"));
	}

	[Fact]
	public void SurvivalTiersAddHazardsOnceTheDistancePassesFiveHundred ()
	{
		Game game = new Game ();
		PlayerPrefs.SetFloat ("Fire Rate", 0.1f);
		game.enter ("Survival");
		string play = game.fireUntil ("  BigAsteroid (", 90);
		// Cuts the log from the last "screen " printout before the first big asteroid, so the
		// distance read is the one shown when that asteroid first came.
		string first = play.Substring (play.LastIndexOf ("screen ", play.IndexOf ("  BigAsteroid (")));
		Assert.True (number (first, "Distance \\(.*\\) \"(\\d+)\"") > 500);
	}

	[Fact]
	public void GoodBattleIsReachedOnceTheScorePassesFiveThousand ()
	{
		Game game = new Game ();
		game.enter ("Survival");
		Done_GameControllerSurvival controller = Game.find<Done_GameControllerSurvival> ("GameController");
		// 499 scores of 10 make 4990, still under 5000, so achiv4 stays 0; one more score of 20
		// reaches 5010 and sets it.
		for (int i = 0; i < 499; i++)
			controller.AddScore (10);
		Assert.Equal (0, PlayerPrefs.GetInt ("achiv4"));
		controller.AddScore (20);
		Assert.Equal (1, PlayerPrefs.GetInt ("achiv4"));
	}

	[Fact]
	public void SurvivalResultsKeepAnUnbeatenRecordAndTheLeaderboardSignsInFirst ()
	{
		Game game = new Game ();
		// A 100000 record is not beaten in a 15 second run, so the results keep it and no score is
		// sent.
		PlayerPrefs.SetInt ("RecordDistance", 100000);
		game.enter ("Survival");
		string results = game.play ("wait 15", "show");
		Assert.Contains ("\"Record: 100000 Km\"", results);
		Assert.DoesNotContain ("score ", results);
		// Clicking the leaderboard while signed out first signs in, then sends the run's distance
		// as the best.
		string board = game.play ("click Leaderboard");
		Assert.Contains ("Google Play sign-in accepted", board);
		Assert.Contains ("leaderboard LEADERBOARD_ID_PLACEHOLDER: best " + number (results, "Distance: (\\d+) Km"), board);
		Assert.Contains ("scene MainMenu", game.play ("click Menu"));
	}

	[Fact]
	public void SurvivalResultsSaveABeatenRecordAndSendTheScoreWhenSignedIn ()
	{
		Game game = new Game ();
		// This click signs in before the run, so the beaten record is reported as soon as the
		// results show.
		game.play ("click Leaderboard");
		game.enter ("Survival");
		string results = game.play ("wait 15", "show");
		int distance = number (results, "New Record: (\\d+) Km");
		Assert.Equal (distance, PlayerPrefs.GetInt ("RecordDistance"));
		Assert.Contains ("score " + distance + " on LEADERBOARD_ID_PLACEHOLDER reported", results);
		Assert.Contains ("scene Survival", game.play ("click Restart"));
	}

	[Fact]
	public void SurvivalShareAddsFiveHundredCoinsOnlyWhenLoggedIn ()
	{
		Game game = new Game ();
		game.enter ("Survival");
		game.play ("wait 15");
		int total = PlayerPrefs.GetInt ("TotalScore");
		// A refused login posts nothing and leaves the coins as they were; an accepted one posts,
		// hides the share text and adds 500 coins.
		string refused = game.play ("signin no", "click Facebook");
		Assert.Contains ("Facebook login refused", refused);
		Assert.DoesNotContain ("Facebook post", refused);
		Assert.Equal (total, PlayerPrefs.GetInt ("TotalScore"));
		string shared = game.play ("signin yes", "click Facebook", "show");
		Assert.Contains ("Facebook post: I just walked ", shared);
		Assert.DoesNotContain ("FacebookText", shared);
		Assert.Equal (total + 500, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void BossGunFiresBoltsFromItsPoolDownTheScreen ()
	{
		Game game = new Game ();
		game.enter ("Arcade", "Lvl1");
		Done_GameControllerBoss controller = Game.find<Done_GameControllerBoss> ("GameController");
		for (int i = 0; i < 4; i++)
			controller.AddScore (20);
		// After four kills the boss is up; it has fired no bolt by 3.9 seconds and one by 4.2, and
		// that bolt's z is already under 12.
		Assert.DoesNotContain ("EnemyBolt", game.play ("wait 3.9", "show"));
		string fired = game.play ("wait 0.3", "show");
		Assert.Contains ("  EnemyBolt (", fired);
		Assert.True (number (fired, "EnemyBolt \\(-?[\\d.]+, 0.0, (\\d+)") < 12);
	}

	[Fact]
	public void PoolHandsOutInactiveObjectsFirstAndGrowsOnlyWhenAllowed ()
	{
		Game game = new Game ();
		game.enter ("Arcade", "Lvl1");
		Done_GameControllerBoss controller = Game.find<Done_GameControllerBoss> ("GameController");
		for (int i = 0; i < 4; i++)
			controller.AddScore (20);
		// The pool lives on the Boss object and, as the null check shows, holds two objects here:
		// an inactive one is handed out first, with both active and growth off the pool returns
		// null, with growth on it returns an object that is already active, and a deactivated
		// object is handed out again.
		Done_ObjectPolling pool = Game.find<Done_ObjectPolling> ("Boss");
		GameObject first = pool.getPooledObject ();
		first.SetActive (true);
		GameObject second = pool.getPooledObject ();
		Assert.NotSame (first, second);
		Assert.False (second.activeSelf);
		second.SetActive (true);
		pool.willGrow = false;
		Assert.Null (pool.getPooledObject ());
		pool.willGrow = true;
		Assert.True (pool.getPooledObject ().activeSelf);
		first.SetActive (false);
		Assert.Same (first, pool.getPooledObject ());
	}
}
