using UnityEngine;
using Xunit;

/// <summary>
/// The main menu, level select, stores, Google Play bar and social buttons, from the example's main menu.
/// </summary>
public class MainMenuTests
{
	[Fact]
	public void LanguageFileHoldsEveryKeyTheMenusRead ()
	{
		LanguageManager lang = new GameObject ("Language").AddComponent<LanguageManager> ();
		lang.readXML ("MainMenu");
		Assert.Equal ("ARCADE", lang.getValue ("arcade"));
		foreach (string key in new[] { "survival", "store", "move", "shoot", "loading", "gun_level", "gun_desc", "equip", "equiped" })
			Assert.NotEmpty (lang.getValue (key));
		// Title and description are joined, so each of the ten achievements passes if either one
		// has text.
		for (int i = 1; i <= 10; i++)
			Assert.NotEmpty (lang.getValue ("achiv_title" + i) + lang.getValue ("achiv_desc" + i));
	}

	[Fact]
	public void MainMenuShowsItsLabelsAndShipAndOpensArcadeStoreAndQuits ()
	{
		Game game = new Game ();
		string menu = game.play ("wait 0.1", "show");
		Assert.Contains ("Arcade (0.0, 2.0, 0.0) \"ARCADE\"", menu);
		Assert.Contains ("Survival (0.0, 0.0, 0.0) \"SURVIVAL\"", menu);
		Assert.Contains ("SpaceShip (0.0, 5.0, 0.0) [PlayerShip, PlayerShip]", menu);
		Assert.Contains ("Lvl1Button", game.play ("click Arcade", "show"));
		game.play ("click Back");
		// The store is opened only after this, and it is expected to show 70 as the coin count.
		PlayerPrefs.SetInt ("TotalScore", 70);
		string store = game.play ("click Store", "wait 0.1", "show");
		Assert.Contains ("Coins (4.0, 8.0, 0.0) \"70\"", store);
		Assert.DoesNotContain ("Title", store);
		Assert.Contains ("Title", game.play ("click Back", "show"));
		Assert.DoesNotContain ("Coins", game.show ());
		game.play ("key escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SurvivalShowsTheInstructionsThenLoads ()
	{
		Game game = new Game ();
		string shown = game.play ("click Survival", "show");
		Assert.Contains ("\"Tilt the device to move\"", shown);
		Assert.DoesNotContain ("Arcade", shown);
		// The instructions stay up for 3.5 s in all: nothing loads after 2.5 s, and the scene
		// loads within one more second.
		Assert.DoesNotContain ("scene Survival", game.play ("wait 2.5"));
		Assert.Contains ("scene Survival", game.play ("wait 1"));
	}

	[Fact]
	public void LevelSelectShowsSavedUnlocksAndStarsAndLoadsAnUnlockedLevel ()
	{
		Game game = new Game ();
		PlayerPrefs.SetInt ("Level2", 1);
		PlayerPrefs.SetInt ("Level2-Star1", 1);
		string levels = game.play ("click Arcade", "wait 0.1", "show");
		// count tallies printed lines that contain the text, so this expects ten Lock lines and a
		// single Star1 line once Level2 and its first star are saved.
		Assert.Equal (10, Game.count (levels, "  Lock "));
		Assert.Equal (1, Game.count (levels, "  Star1 "));
		Assert.Equal (0, Game.count (levels, "  Star2 "));
		// Lvl3 is still locked, so clicking it does not bring up the instructions.
		Assert.DoesNotContain ("Instructions", game.play ("click Lvl3", "show"));
		Assert.Contains ("\"Loading...\"", game.play ("click Lvl2", "show"));
		Assert.Contains ("scene Level2", game.play ("wait 3.5"));
	}

	[Fact]
	public void LevelSelectBackShowsTheMainMenu ()
	{
		Game game = new Game ();
		string menu = game.play ("click Arcade", "click Back", "show");
		Assert.Contains ("Arcade", menu);
		Assert.DoesNotContain ("Lvl1", menu);
	}

	[Fact]
	public void GunSkinStoreBuysAndEquipsTheSkinTheShipFires ()
	{
		Game game = new Game ();
		PlayerPrefs.SetInt ("TotalScore", 500);
		Assert.Contains ("\"EQUIPPED\"", game.play ("click Store", "click GunSkins", "wait 0.1", "show"));
		Assert.Contains ("\"300\"", game.play ("click Next", "show"));
		Assert.Contains ("\"EQUIP\"", game.play ("click Buy", "show"));
		// 500 coins minus the 300 the red skin costs leaves 200.
		Assert.Equal (200, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Contains ("\"EQUIPPED\"", game.play ("click Equip", "show"));
		Assert.Equal ("Prefabs/BoltRed", PlayerPrefs.GetString ("GunSkin"));
		game.play ("click Back", "click Back");
		game.enter ("Arcade", "Lvl1");
		string fired = game.play ("hold 0.2", "show");
		Assert.Contains ("BoltRed (", fired);
		Assert.DoesNotContain ("BoltBlue", fired);
	}

	[Fact]
	public void SkinCarouselWrapsBothWaysAndEquipsOnlyBoughtSkins ()
	{
		Game game = new Game ();
		Assert.Contains ("\"800\"", game.play ("click Store", "click GunSkins", "click Previous", "show"));
		Assert.Contains ("BoltGreen (", game.show ());
		// A skin that has not been bought has no active Equip button, so the host reports the
		// click as missing.
		Assert.Contains ("no active object Equip", game.play ("click Equip"));
		Assert.Contains ("\"EQUIPPED\"", game.play ("click Next", "show"));
		Assert.Contains ("\"300\"", game.play ("click Next", "show"));
		// Nothing was bought, so the saved skin stays the blue one after the carousel wraps round.
		Assert.Equal ("Prefabs/BoltBlue", PlayerPrefs.GetString ("GunSkin"));
	}

	[Fact]
	public void EachStoreRefusesAPurchaseWhenTheCoinsAreShort ()
	{
		Game game = new Game ();
		PlayerPrefs.SetInt ("TotalScore", 99);
		game.play ("click Store", "click GunSkins", "click Next", "click Buy", "click Back");
		Assert.Equal (0, PlayerPrefs.GetInt ("GunSkinBoltRed"));
		game.play ("click GunPower", "click Buy", "click Back");
		Assert.Equal (0, PlayerPrefs.GetInt ("power1"));
		// GetFloat gives 0 for an unset key, so 0.3 means the game saved a starting rate that the
		// refused purchase left as it was.
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("Fire Rate"));
		Assert.DoesNotContain ("ACHIEVEMENT", game.play ("click AchievementsShop", "click Buy"));
		Assert.Equal (0, PlayerPrefs.GetInt ("achiv1"));
		Assert.Equal (99, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void GunPowerStoreLowersTheFireRateAndGivesDestroyerWithAllFiveLevels ()
	{
		Game game = new Game ();
		PlayerPrefs.SetInt ("TotalScore", 2600);
		// Previous from the first item wraps round to the fifth gun level.
		Assert.Contains ("\"Gun Level 5\"", game.play ("click Store", "click GunPower", "click Previous", "show"));
		game.play ("click Next");
		for (int level = 1; level <= 4; level++)
			Assert.DoesNotContain ("ACHIEVEMENT_ID_9", game.play ("click Buy", "click Next"));
		// After four of the five levels the rate has dropped from 0.3 to 0.14, compared to three
		// decimal places.
		Assert.Equal (0.14f, PlayerPrefs.GetFloat ("Fire Rate"), 3);
		Assert.Contains ("achievement ACHIEVEMENT_ID_9", game.play ("click Buy"));
		// 2600 coins less the cost of all five levels leaves 100, so the five levels cost 2500
		// together.
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalScore"));
		// With every level bought, the next item has no active Buy button.
		Assert.Contains ("no active object Buy", game.play ("click Next", "click Buy"));
	}

	[Fact]
	public void AchievementStoreBuysAndReportsOneItem ()
	{
		Game game = new Game ();
		PlayerPrefs.SetInt ("TotalScore", 350);
		Assert.Contains ("\"Rich\"", game.play ("click Store", "click AchievementsShop", "click Previous", "show"));
		Assert.Contains ("\"Triple Kill\"", game.play ("click Next", "show"));
		Assert.Contains ("\"200\"", game.play ("click Next", "show"));
		Assert.Contains ("achievement ACHIEVEMENT_ID_2 100", game.play ("click Buy"));
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalScore"));
		// 350 minus the 200 the item costs leaves 150, and achiv2 is saved as bought.
		Assert.Equal (1, PlayerPrefs.GetInt ("achiv2"));
		Assert.Contains ("Check", game.show ());
	}

	[Fact]
	public void GooglePlayBarSlidesAndOpensBoardsAfterSignIn ()
	{
		Game game = new Game ();
		PlayerPrefs.SetInt ("achiv3", 1);
		Assert.Contains ("GooglePlayBar (4.0, -5.0, 0.0) playing GooglePlayBar\n", game.play ("click GooglePlayButton", "show"));
		Assert.Contains ("playing GooglePlayBarReverse", game.play ("click GooglePlayButton", "show"));
		string board = game.play ("click Leaderboard");
		Assert.Contains ("Google Play sign-in accepted", board);
		Assert.Contains ("leaderboard LEADERBOARD_ID_PLACEHOLDER: best 0", board);
		string achievements = game.play ("click Achievements");
		// The leaderboard click already signed in, so no second sign-in line is expected.
		Assert.DoesNotContain ("sign-in", achievements);
		Assert.Contains ("achievements: ACHIEVEMENT_ID_3", achievements);
	}

	[Fact]
	public void RefusedSignInShowsTheErrorPanelForFiveSeconds ()
	{
		Game game = new Game ();
		string refused = game.play ("signin no", "click Achievements", "show");
		Assert.Contains ("Google Play sign-in refused", refused);
		Assert.DoesNotContain ("achievements:", refused);
		Assert.Contains ("ErrorPanel (0.0, -5.0, 0.0) \"Error with Google Play.\\nPlease try again later.\"", refused);
		Assert.Contains ("ErrorPanel", game.play ("wait 4.8", "show"));
		// The panel is still up at 4.8 s and gone by 5.1 s, so it is hidden close to five seconds.
		Assert.DoesNotContain ("ErrorPanel", game.play ("wait 0.3", "show"));
	}

	[Fact]
	public void SocialButtonsOpenTheirPages ()
	{
		string opened = new Game ().play ("click Facebook", "click Google+", "click Rate");
		Assert.Contains ("open URL https://www.facebook.com/", opened);
		Assert.Contains ("open URL https://plus.google.com/", opened);
		Assert.Contains ("open URL https://play.google.com/store/", opened);
	}
}
