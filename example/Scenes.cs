/*
 * Builds every scene in code and registers each builder with Engine under its build-order name;
 * Engine.load later runs the chosen builder to fill a fresh scene. Builders place objects with
 * make, add components and wire the scripts' public fields directly or through set. Trees meant
 * for copying are handed to Engine.prefab, which takes them out of the scene until Instantiate
 * copies them. The gun skins live in Resources.assets, so register has to fill it before the main
 * menu is built. The story levels and survival share their player, pause menu and controller
 * through playfield.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scenes the way the editor would have laid them out: objects, tags, colliders, wired
/// public fields, prefabs and the Resources assets, all with blank placeholder art. Menus face a
/// camera looking along z; the levels are seen from above, their buttons at y = 10.
/// </summary>
public static class Scenes
{
	public static void register ()
	{
		// Emptied first so that a repeated register starts from a known set; each skin is stored
		// under "Prefabs/" plus its name, the key gunSkinStore reads back.
		Resources.assets.Clear ();
		Resources.assets ["PlayerShip"] = new Material ("PlayerShip");
		foreach (string skin in new[] { "BoltBlue", "BoltRed", "BoltGreen" })
			Resources.assets ["Prefabs/" + skin] = bolt (skin, "Bolt", 20, 1.5f);
		// Engine.load sets Application.loadedLevel from this order: MainMenu is 0, LevelN is N
		// (Level7 is 7) and Survival is 13.
		Engine.buildOrder.Clear ();
		Engine.buildOrder.Add ("MainMenu");
		Engine.scenes ["MainMenu"] = mainMenu;
		for (int n = 1; n <= 12; n++) {
			// A fresh copy on each pass, because the lambda would otherwise capture the single
			// loop variable n and build every level as level 13 once the loop ends.
			int number = n;
			Engine.buildOrder.Add ("Level" + n);
			Engine.scenes ["Level" + n] = () => level (number);
		}
		Engine.buildOrder.Add ("Survival");
		Engine.scenes ["Survival"] = survival;
	}

	static GameObject make (string name, GameObject parent, float x, float y, float z)
	{
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.parent = parent.transform;
		// The parent is set before the position, so x, y and z are relative to it; without a
		// parent they are world coordinates.
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>
	/// The Collider is what a menu's raycast hits and the tag is what it compares, as
	/// StoreMenu.Update does. Each button also gets an AudioSource and an Animation with a
	/// "pauseButton" clip of 0.3.
	/// </summary>
	static GameObject button (string name, string tag, GameObject parent, float x, float y, float z)
	{
		GameObject o = make (name, parent, x, y, z);
		o.tag = tag;
		o.AddComponent<Collider> ();
		o.AddComponent<AudioSource> ();
		o.AddComponent<Animation> ().clips ["pauseButton"] = 0.3f;
		return o;
	}

	static GUIText text (string name, GameObject parent, float x, float y, float z, string value)
	{
		GUIText t = make (name, parent, x, y, z).AddComponent<GUIText> ();
		t.text = value;
		return t;
	}

	/// <summary>
	/// Writes a public field by name through reflection, for targets whose type is only a generic
	/// parameter. GetField returns null for a misspelled or non-public name, so the call then
	/// throws NullReferenceException while the scene is being built.
	/// </summary>
	static void set (object target, string field, object value)
	{
		target.GetType ().GetField (field).SetValue (target, value);
	}

	/// <summary>
	/// Tagged MainCamera because Camera.main is how Host.click and StoreMenu turn positions into
	/// screen points and rays.
	/// </summary>
	static void camera (float x, float y, float z, Quaternion rotation)
	{
		GameObject o = make ("Main Camera", null, x, y, z);
		o.tag = "MainCamera";
		o.transform.rotation = rotation;
		o.AddComponent<Camera> ();
	}

	static void mainMenu ()
	{
		// The menu camera sits at z -10 with no rotation, looking along +z, so menu items are laid
		// out in x and y.
		camera (0, 0, -10, Quaternion.identity);
		LanguageManager lang = make ("Language", null, 0, 0, 0).AddComponent<LanguageManager> ();
		GameObject title = text ("Title", null, 0, 8, 0, "SPACE SHOOTER").gameObject;
		GameObject ship = make ("SpaceShip", null, 0, 5, 0);
		ship.AddComponent<Renderer> ();
		GameObject coins = make ("Coins", null, 4, 8, 0);
		coins.AddComponent<GUIText> ();
		coins.AddComponent<CoinsBar> ();
		coins.SetActive (false);
		GameObject instructions = make ("Instructions", null, 0, 0, 0);
		Instructions steps = instructions.AddComponent<Instructions> ();
		steps.move = text ("Move", instructions, 0, 1, 0, "");
		steps.shoot = text ("Shoot", instructions, 0, 0, 0, "");
		steps.loading = text ("Loading", instructions, 0, -1, 0, "");
		// Instructions and its three texts become a prefab and leave the scene, so MainMenuButtons
		// holds the asset rather than a live object.
		Engine.prefab (instructions);

		GameObject main = make ("MainMenu", null, 0, 0, 0);
		MainMenuButtons buttons = main.AddComponent<MainMenuButtons> ();
		buttons.spaceShip = ship;
		buttons.mainMenu = main;
		buttons.titleGame = title;
		buttons.moneyButton = coins;
		buttons.xmlLang = lang;
		buttons.instructions = instructions;
		buttons.arcadeText = button ("Arcade", "ButtonArcade", main, 0, 2, 0).AddComponent<GUIText> ();
		buttons.survivalText = button ("Survival", "ButtonSurvival", main, 0, 0, 0).AddComponent<GUIText> ();
		buttons.storeText = button ("Store", "ButtonStore", main, 0, -2, 0).AddComponent<GUIText> ();

		GameObject levels = make ("LevelSelect", null, 0, 0, 0);
		LevelSelect select = levels.AddComponent<LevelSelect> ();
		select.mainMenu = main;
		select.xmlLang = lang;
		select.instructions = instructions;
		for (int n = 1; n <= 12; n++) {
			// Three columns and four rows. Column (n-1)%3 gives x of -4, 0 or 4, and row (n-1)/3
			// gives y of 7, 4, 1 or -2; Lvl5 lands at (0, 4) and Lvl12 at (4, -2).
			GameObject lvl = make ("Lvl" + n, levels, -4 + 4 * ((n - 1) % 3), 7 - 3 * ((n - 1) / 3), 0);
			GameObject levelButton = button ("Lvl" + n + "Button", "Untagged", lvl, 0, 0, 0);
			// Only level 1 starts with its collider on and its lock hidden; every other level
			// starts with a disabled collider and a visible lock.
			levelButton.collider.enabled = n == 1;
			LevelCharge charge = levelButton.AddComponent<LevelCharge> ();
			charge.levelNumber = n;
			charge.lockIcon = make ("Lock", lvl, 0, -0.5f, 0);
			charge.lockIcon.SetActive (n != 1);
			charge.star1 = make ("Star1", lvl, -0.8f, 1, 0);
			charge.star2 = make ("Star2", lvl, 0, 1, 0);
			charge.star3 = make ("Star3", lvl, 0.8f, 1, 0);
		}
		// Every screen has its own Back at (-4, -7) under the same name. Host.click takes the
		// first active match, so only the visible screen's Back is found while the others sit
		// under inactive parents.
		button ("Back", "BackButton", levels, -4, -7, 0);
		levels.SetActive (false);
		buttons.arcadeMenu = levels;

		GameObject store = make ("StoreMenu", null, 0, 0, 0);
		StoreMenu storeMenu = store.AddComponent<StoreMenu> ();
		storeMenu.mainMenu = main;
		storeMenu.titleGame = title;
		storeMenu.moneyButton = coins;
		button ("GunSkins", "ButtonGunSkin", store, 0, 2, 0);
		button ("GunPower", "ButtonGunPower", store, 0, 0, 0);
		button ("AchievementsShop", "ButtonAchievements", store, 0, -2, 0);
		button ("Back", "BackButton", store, -4, -7, 0);
		storeMenu.gunSkinStore = gunSkinStore (store, lang);
		storeMenu.gunPowerStore = carousel<AchivementsStore> ("GunPowerStore", store, lang, "500", "Gun Level 1", "Fire rate +5%");
		storeMenu.achievementsStore = carousel<GunPowerStore> ("AchievementsStore", store, lang, "", "", "");
		store.SetActive (false);
		buttons.storeMenu = store;

		FirstRun firstRun = make ("FirstRun", null, 0, 0, 0).AddComponent<FirstRun> ();
		firstRun.gunSkinStore = storeMenu.gunSkinStore.GetComponent<GunSkinStore> ();
		// The prices follow the skin order in gunSkinStore.prefabs: BoltBlue 0, BoltRed 300,
		// BoltGreen 800. FirstRun indexes this array by skin, so it needs at least one entry per
		// skin.
		firstRun.gunSkinPrices = new[] { 0, 300, 800 };
		firstRun.playerMaterial = "PlayerShip";
		firstRun.fireRate = 0.3f;
		// Five power values become power1value to power5value. Range(1, 10) times 100 gives
		// achivPrice1 = 100 up to achivPrice10 = 1000.
		firstRun.powerValues = new[] { 0.04f, 0.04f, 0.04f, 0.04f, 0.04f };
		firstRun.achievementPrices = Enumerable.Range (1, 10).Select (i => i * 100).ToArray ();

		GameObject social = make ("Social", null, 0, 0, 0);
		social.AddComponent<SocialButtons> ();
		button ("Facebook", "Facebook", social, -2, -9, 0);
		button ("Google+", "Google+", social, 0, -9, 0);
		button ("Rate", "Rate", social, 2, -9, 0);

		GameObject googlePlay = make ("GooglePlay", null, 0, 0, 0);
		GooglePlayMenu playMenu = googlePlay.AddComponent<GooglePlayMenu> ();
		button ("GooglePlayButton", "ButtonGooglePlay", googlePlay, 4, -8, 0);
		playMenu.barMenu = make ("GooglePlayBar", googlePlay, 4, -5, 0);
		playMenu.barMenu.AddComponent<Animation> ();
		button ("Leaderboard", "Leaderboard", playMenu.barMenu, 0, 0, 0);
		button ("Achievements", "Achivements", playMenu.barMenu, 0, 1.5f, 0);
		// The error panel hangs at the root, not under GooglePlay. errorText and errorMessage are
		// the text and the GameObject of the same object, which starts hidden.
		playMenu.errorText = text ("ErrorPanel", null, 0, -5, 0, "");
		playMenu.errorMessage = playMenu.errorText.gameObject;
		playMenu.errorMessage.SetActive (false);
	}

	static GameObject gunSkinStore (GameObject storeMenu, LanguageManager lang)
	{
		GameObject screen = make ("GunSkinStore", null, 0, 0, 0);
		GunSkinStore shop = screen.AddComponent<GunSkinStore> ();
		shop.mainMenu = storeMenu;
		shop.xmlLang = lang;
		// Reads the bolt prefabs that register stored; a key missing from Resources.assets throws
		// here.
		shop.prefabs = new[] { "BoltBlue", "BoltRed", "BoltGreen" }.Select (n => (GameObject)Resources.assets ["Prefabs/" + n]).ToArray ();
		shop.back = button ("Previous", "BackShip", screen, -4, 0, 0);
		shop.next = button ("Next", "NextShip", screen, 4, 0, 0);
		shop.blueButton = button ("Buy", "BuyButton", screen, 0, -3, 0);
		shop.blackButton = button ("Equip", "EquipButton", screen, 0, -3, 0);
		shop.textButton = text ("ButtonText", screen, 0, -4, 0, "");
		shop.checkIcon = make ("Check", screen, 2, -3, 0);
		button ("Back", "BackButton", screen, -4, -7, 0);
		screen.SetActive (false);
		return screen;
	}

	/// <summary>
	/// A store that shows one item at a time (AchivementsStore, the gun power; GunPowerStore, the
	/// achievements); price, title and desc are the first item's texts as the scene gives them.
	/// </summary>
	static GameObject carousel<T> (string name, GameObject storeMenu, LanguageManager lang, string price, string title, string desc) where T : MonoBehaviour
	{
		// T is known only as a MonoBehaviour, so every wire-up goes through set and depends on
		// both store classes having public fields with exactly these names and matching types.
		GameObject screen = make (name, null, 0, 0, 0);
		T shop = screen.AddComponent<T> ();
		GameObject buy = button ("Buy", "BuyButton", screen, 0, -3, 0);
		set (shop, "mainMenu", storeMenu);
		set (shop, "xmlLang", lang);
		set (shop, "back", button ("Previous", "BackShip", screen, -4, 0, 0));
		set (shop, "next", button ("Next", "NextShip", screen, 4, 0, 0));
		set (shop, "title", text ("Title", screen, 0, 4, 0, title));
		set (shop, "desc", text ("Description", screen, 0, 3, 0, desc));
		// The Buy button doubles as the price display: priceObject is its GameObject and priceText
		// is a GUIText on it, whose text starts as the given price.
		set (shop, "priceObject", buy);
		set (shop, "priceText", buy.AddComponent<GUIText> ());
		buy.guiText.text = price;
		set (shop, "checkIcon", make ("Check", screen, 0, -3, 0));
		button ("Back", "BackButton", screen, -4, -7, 0);
		screen.SetActive (false);
		return screen;
	}

	/// <summary>
	/// Player skins and enemy bolts share this shape. The material is named after the bolt, so show
	/// lists it; the body lets physics move it; Done_DestroyByTime's lifetime hides a fired copy
	/// after that many seconds. A bolt of 0.2 and an asteroid of 1 touch once their centres are
	/// less than 1.2 apart.
	/// </summary>
	static GameObject bolt (string name, string tag, float speed, float lifetime)
	{
		GameObject o = make (name, null, 0, 0, 0);
		o.tag = tag;
		o.AddComponent<Renderer> ().materials = new[] { new Material (name) };
		o.AddComponent<Rigidbody> ();
		o.AddComponent<Collider> ().radius = 0.2f;
		o.AddComponent<Done_Mover> ().speed = speed;
		o.AddComponent<Done_DestroyByTime> ().lifetime = lifetime;
		return Engine.prefab (o);
	}

	/// <summary>
	/// Tagged Enemy and worth scoreValue to a player bolt. Callers add movement and call
	/// Engine.prefab themselves.
	/// </summary>
	static GameObject hazard (string name, int score, float radius)
	{
		GameObject o = make (name, null, 0, 0, 0);
		o.tag = "Enemy";
		o.AddComponent<Rigidbody> ();
		o.AddComponent<Collider> ().radius = radius;
		o.AddComponent<Done_DestroyByContact> ().scoreValue = score;
		return o;
	}

	static GameObject asteroid (string name, int score)
	{
		GameObject o = hazard (name, score, 1);
		o.AddComponent<Done_Mover> ().speed = -5;
		o.AddComponent<Done_RandomRotator> ().tumble = 5;
		o.AddComponent<Done_DestroyByTime> ().lifetime = 6;
		return Engine.prefab (o);
	}

	/// <summary>
	/// A hazard with a hull to paint, a gun that fires pooled enemy bolts down the screen and a
	/// sideways dodge inside x from -1 to 1.
	/// </summary>
	static GameObject armed (GameObject o, float delay, float fireRate, float zMin, float zMax)
	{
		// shotPool and shotSpawn point inside this tree, so Engine.clone rewires them to each
		// copy's own parts. pooledObject is a separate prefab, so all copies of this prefab share
		// it.
		make ("vehicle_enemyShip", o, 0, 0, 0).AddComponent<Renderer> ();
		Done_ObjectPolling pool = o.AddComponent<Done_ObjectPolling> ();
		pool.pooledObject = bolt ("EnemyBolt", "EnemyBolt", -10, 2);
		// scoreValue stays 0, so in OnTriggerEnter an enemy bolt ignores player bolts but still
		// ends the game when it reaches the Player.
		pool.pooledObject.AddComponent<Done_DestroyByContact> ();
		Done_WeaponController weapon = o.AddComponent<Done_WeaponController> ();
		weapon.shotPool = pool;
		// The spawn point sits 1.2 units toward -z, facing the player, the mirror of the player's
		// ShotSpawn at +1.2.
		weapon.shotSpawn = make ("ShotSpawn", o, 0, 0, -1.2f).transform;
		weapon.delay = delay;
		weapon.fireRate = fireRate;
		Done_EvasiveManeuver evade = o.AddComponent<Done_EvasiveManeuver> ();
		// Dodges stay within x -1 to 1. The z range comes from the caller: -20 to 20 for ships and
		// 12 to 14 for the boss, which keeps the boss in a strip beyond the player's zMax of 8.
		evade.boundary = new Done_Boundary { xMin = -1, xMax = 1, zMin = zMin, zMax = zMax };
		evade.dodge = 2;
		evade.smoothing = 5;
		evade.maneuverTime = 1;
		evade.maneuverWait = 1.5f;
		return o;
	}

	static GameObject enemyShip ()
	{
		// Worth 20 points. It fires first 1.5 s after its weapon starts, then every 1.5 s.
		// Engine.prefab flags the whole tree, ShotSpawn and hull included.
		GameObject o = armed (hazard ("EnemyShip", 20, 1), 1.5f, 1.5f, -20, 20);
		o.AddComponent<Done_Mover> ().speed = -5;
		o.AddComponent<Done_DestroyByTime> ().lifetime = 6;
		return Engine.prefab (o);
	}

	/// <summary>
	/// The parts that a story level and survival share: the player, the pause menu and the game
	/// controller, whose wave and display fields are set here.
	/// </summary>
	static T playfield<T> (string missionText) where T : MonoBehaviour
	{
		// Looking down from y 20 with a 90-degree pitch, so play happens in the x-z plane and the
		// overlays at y 10 sit between the camera and the ships.
		camera (0, 20, 6, Quaternion.Euler (90, 0, 0));
		// UnityAdsScript.Awake makes this object the static instance each time a level loads.
		make ("Ads", null, 0, 0, 0).AddComponent<UnityAdsScript> ();
		GameObject player = make ("Player", null, 0, 0, 0);
		player.tag = "Player";
		player.AddComponent<Renderer> ();
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Collider> ();
		player.AddComponent<AudioSource> ();
		Done_PlayerController ship = player.AddComponent<Done_PlayerController> ();
		ship.speed = 6;
		ship.tilt = 4;
		ship.boundary = new Done_Boundary { xMin = -5, xMax = 5, zMin = -4, zMax = 8 };
		ship.shot = new GameObject[2];
		ship.shotSpawn = make ("ShotSpawn", player, 0, 0, 1.2f).transform;

		GameObject menu = make ("PauseMenu", null, 0, 10, 0);
		Done_PauseMenu pause = menu.AddComponent<Done_PauseMenu> ();
		// Only the pause button starts active. Hiding the Restart or Menu group also hides the
		// button inside it, because clicks and updates check activeInHierarchy.
		pause.pauseButton = button ("Pause", "ButtonPause", menu, 5, 0, 15);
		pause.pauseButton.AddComponent<SpriteRenderer> ();
		pause.resumeButton = button ("Resume", "ButtonResume", menu, 0, 0, 9);
		pause.restartButton = make ("RestartGroup", menu, 0, 0, 7);
		button ("ButtonRestart", "ButtonRestart", pause.restartButton, 0, 0, 0);
		pause.menuButton = make ("MenuGroup", menu, 0, 0, 5);
		button ("ButtonMenu", "ButtonMenu", pause.menuButton, 0, 0, 0);
		pause.resumeButton.SetActive (false);
		pause.restartButton.SetActive (false);
		pause.menuButton.SetActive (false);

		GameObject controller = make ("GameController", null, 0, 0, 0);
		// Done_DestroyByContact finds this object by that tag to send GameOver, AddScore,
		// DestroyBoss and showScoreText.
		controller.tag = "GameController";
		T game = controller.AddComponent<T> ();
		GameObject display = make ("Display", null, 0, 10, 0);
		GameObject rising = make ("ScoreText", null, 0, 10, 8);
		rising.AddComponent<GUIText> ();
		// Rises 1 unit over its 1 second life, about 30 frames of 1/30 s, after which
		// Done_TextPosition destroys it.
		Done_TextPosition rise = rising.AddComponent<Done_TextPosition> ();
		rise.speed = 1;
		rise.lifetime = 1;
		// Values go in by name because T differs between the two controllers, and each value must
		// suit the field's declared type.
		set (game, "spawnText", Engine.prefab (rising));
		set (game, "spawnValues", new Vector3 (1, 0, 16));
		set (game, "hazardCount", 4);
		set (game, "spawnWait", 0.75f);
		set (game, "startWait", 1f);
		set (game, "waveWait", 2f);
		set (game, "firstMatEnemy", new Material ("EnemyHull"));
		set (game, "secondMatEnemy", new Material ("EnemyTrim"));
		set (game, "displayText", display);
		set (game, "scoreText", text ("Score", display, -4, 0, 15, ""));
		// The object is named Mission or Distance, and that is how it appears in show's listing.
		set (game, "missionText", text (missionText, display, 0, 0, 15, ""));
		set (game, "pauseScript", pause);
		return game;
	}

	static void level (int number)
	{
		Done_GameControllerBoss game = playfield<Done_GameControllerBoss> ("Mission");
		game.hazards = new[] { enemyShip (), asteroid ("Asteroid", 10), asteroid ("GoldAsteroid", 40) };
		game.missionEnemys = 4;
		game.missionScoreStar = 150;
		// Each level leads to the next (Level5 to Level6), and Level12 leads back to MainMenu.
		game.NextLevelName = number < 12 ? "Level" + (number + 1) : "MainMenu";
		// The boss is worth 100, has a radius of 1.5 and fires after 4 s, then every 2 s. Its
		// Done_HealtBar makes Done_DestroyByContact take off 50 per player bolt instead of hiding
		// it at once. Unlike the ships, it has no Mover and no lifetime.
		game.bossPref = armed (hazard ("Boss", 100, 1.5f), 4, 2, 12, 14);
		game.bossPref.AddComponent<Done_HealtBar> ();
		game.bossPref.GetComponent<Done_DestroyByContact> ().damage = 50;
		Engine.prefab (game.bossPref);
		game.restartText = text ("RestartText", null, 0, 10, 6, "");

		GameObject results = make ("LevelComplete", null, 0, 0, 0);
		Done_LevelComplete complete = results.AddComponent<Done_LevelComplete> ();
		complete.totalScore = text ("TotalScore", results, 0, 10, 4, "");
		complete.missionScore = text ("MissionScore", results, 0, 10, 3, "");
		complete.levelCompleteStar = make ("LevelStar", results, -2, 10, 6);
		complete.goldAsteroidStar = make ("GoldStar", results, 0, 10, 6);
		complete.missionScoreStar = make ("ScoreStar", results, 2, 10, 6);
		// Each star starts hidden with a "StarAnim" clip of 0.5.
		foreach (GameObject star in new[] { complete.levelCompleteStar, complete.goldAsteroidStar, complete.missionScoreStar }) {
			star.AddComponent<Animation> ().clips ["StarAnim"] = 0.5f;
			star.SetActive (false);
		}
		button ("Restart", "ButtonRestart", results, -3, 10, 0);
		button ("Menu", "ButtonMenu", results, 0, 10, 0);
		button ("Next", "ButtonNext", results, 3, 10, 0);
		game.levelComplete = Engine.prefab (results);
	}

	static void survival ()
	{
		Done_GameControllerSurvival game = playfield<Done_GameControllerSurvival> ("Distance");
		GameObject enemy = enemyShip (), rock = asteroid ("Asteroid", 10);
		// enemy and rock are listed twice, so six slots hold four distinct prefabs.
		game.hazards = new[] { enemy, rock, asteroid ("BigAsteroid", 10), enemy, rock, asteroid ("GoldAsteroid", 40) };
		// Done_BGScroller keeps its offset within 0 to 30 and takes its start position (0, -5, 6)
		// at Start. At -0.25 a second the offset wraps to just under 30 on the first frame and
		// then falls, so z runs from about 36 down to 6 and jumps back every 120 s.
		game.background = make ("Background", null, 0, -5, 6).AddComponent<Done_BGScroller> ();
		game.background.scrollSpeed = -0.25f;
		game.background.tileSizeZ = 30;

		GameObject results = make ("SurvivalComplete", null, 0, 0, 0);
		Done_LevelCompleteSurvival complete = results.AddComponent<Done_LevelCompleteSurvival> ();
		complete.score = text ("Score", results, 0, 10, 6, "");
		complete.totalScore = text ("Total", results, 0, 10, 5, "");
		complete.distance = text ("Distance", results, 0, 10, 4, "");
		complete.record = text ("Record", results, 0, 10, 3, "");
		complete.restart = button ("Restart", "ButtonRestart", results, -3, 10, 0);
		complete.menu = button ("Menu", "ButtonMenu", results, 0, 10, 0);
		// The results' third button is named Leaderboard but keeps the ButtonNext tag.
		complete.next = button ("Leaderboard", "ButtonNext", results, 3, 10, 0);
		complete.faceBook = button ("Facebook", "Facebook", results, 0, 10, -3);
		complete.faceIcon = make ("FaceIcon", results, -1, 10, -3);
		complete.facebookText = text ("FacebookText", results, 0, 10, -4, "Share for 500 coins").gameObject;
		game.levelComplete = Engine.prefab (results);
	}
}
