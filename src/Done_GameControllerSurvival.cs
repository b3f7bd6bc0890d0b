/*
 * Runs survival mode: it spawns pooled hazards in endless waves, tracks distance and score, and
 * hands both to a level-complete screen when the run ends. Start builds one pool per hazard prefab
 * before it starts the SpawnWaves coroutine, because that coroutine reads the pools. Update adds
 * to the distance each frame and lowers enemySpawn at distance marks. A lower enemySpawn lets
 * SpawnWaves pick from more of the hazards array. GameOver only sets a flag, which the coroutine
 * checks to stop spawning and show the results. AddScore counts calls worth exactly 20 and unlocks
 * achievements through an Achievements component that Start finds or adds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Done_GameControllerSurvival : MonoBehaviour
{
	public GameObject[] hazards;
	public Vector3 spawnValues;
	public int hazardCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	
	private float totalDistance;
	public  GameObject spawnText;

	public GameObject levelComplete;
	public GameObject displayText;
		
	public Material firstMatEnemy;
	public Material secondMatEnemy;

	public Done_BGScroller background;

	public GUIText scoreText;
	public GUIText missionText;
	public Done_PauseMenu pauseScript;
	private float time;
	/// <summary>
	/// Number of entries at the end of hazards that spawning leaves out. With 6 hazards, the start
	/// value 4 allows indices 0–1; past 500 distance, 3 allows 0–2; past 4000, all of them.
	/// </summary>
	int enemySpawn  = 4;
	private bool gameOver;
	private int score;
	private GameObject textShow;

	private List<List<GameObject>> poolList;
	private int totalEnemys;

	private Achievements achiv;
	void Start ()
	{
		// Reuses an Achievements component already on this object, and adds one only when none
		// exists.
		if(!gameObject.GetComponent<Achievements>()){
			achiv = gameObject.AddComponent("Achievements") as Achievements;
		}else{
			achiv = gameObject.GetComponent<Achievements>();
		}
		// Sets the two materials on the first prefab's child before the pools copy that prefab, so
		// its pooled instances carry them.
		hazards[0].transform.Find("vehicle_enemyShip").renderer.materials = new Material[2]{firstMatEnemy, secondMatEnemy};
		// Must run before SpawnWaves starts, since getPooledObject indexes poolList.
		CreateObjectPools();
		gameOver = false;
		score = 0;
		UpdateScore ();
		StartCoroutine (SpawnWaves ());
		Debug.Log("Rotacion" +hazards[hazards.Length-1].transform.rotation.eulerAngles.y);
	}
	
	void Update ()
	{
		// Distance and background speed advance only while not paused, but the tier checks below
		// run every frame.
		if(!pauseScript.pause){
			time += Time.deltaTime;
			if(!gameOver)
			{
				// The time value keeps growing, so the distance gained each second keeps growing
				// too. At time = 60 s, it adds 15 a second (0.5 a frame at 30 frames a second),
				// whatever the frame rate.
				totalDistance += time / 120 * Time.deltaTime * 30;
				missionText.text = totalDistance.ToString("0");

			
			}
			// Lowers scroll speed by 0.01 per second of unpaused play, and keeps doing so after
			// game over.
			background.scrollSpeed -= Time.deltaTime * 0.01f;
		}
		// Each tier takes effect once the distance passes its mark; a later tier overrides the
		// earlier ones.
		if(totalDistance > 500){
			enemySpawn = 3;
		}
		if(totalDistance > 700){
			enemySpawn = 2;
		}
		if(totalDistance > 1300){
			enemySpawn = 1;
		}
		if(totalDistance > 4000){
			enemySpawn = 0;
		}

	}

	
	IEnumerator SpawnWaves ()
	{
		yield return new WaitForSeconds (startWait);


		// Each wave spawns hazardCount hazards spawnWait apart, then pauses for waveWait.
		while (true) {
			for (int i = 0; i < hazardCount; i++) {
			if (gameOver) {
					break;
				}
				// Random.Range with ints excludes the upper bound, so the index runs from 0 to
				// hazards.Length - enemySpawn - 1.
				GameObject hazard = getPooledObject(Random.Range(0, hazards.Length-enemySpawn));
				hazard.transform.position = new Vector3 (Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
				// The hazard is activated before its behaviours are restarted, so a reused pooled
				// object starts over each time it spawns.
				hazard.SetActive(true);
				if(hazard.GetComponent<Done_DestroyByTime> () != null)
					hazard.GetComponent<Done_DestroyByTime>().startAutoDestruction();
				if(hazard.GetComponent<Done_WeaponController> () != null)
					hazard.GetComponent<Done_WeaponController>().startFire();
				if(hazard.GetComponent<Done_EvasiveManeuver> () != null)
					hazard.GetComponent<Done_EvasiveManeuver>().startEvade();
				if(hazard.GetComponent<Done_Mover> () != null)
					hazard.GetComponent<Done_Mover>().incrementSpeed(Time.deltaTime*15);
				yield return new WaitForSeconds (spawnWait);
			}

		
			yield return new WaitForSeconds (waveWait);
			
			// The flag is checked only after the waveWait pause, so the results appear up to
			// waveWait seconds after GameOver.
			if (gameOver) {
					GameObject complete = Instantiate(levelComplete, new Vector3(0,0,3.78F), Quaternion.identity) as GameObject;
					// missionText holds the distance formatted with "0", a whole number, which the
					// results screen parses as an int.
					complete.GetComponent<Done_LevelCompleteSurvival>().updateScores(""+score, missionText.text);
				break;
			}
			// Both waits shrink by 5 × deltaTime after each wave while above 0.5. At 30 frames a
			// second that is about 0.17 s per wave, and they can end slightly under 0.5.
			if(spawnWait > 0.5f){
				spawnWait -= Time.deltaTime*5;
			}
			if(waveWait > 0.5f){
				waveWait -= Time.deltaTime*5;
			}
		}
	}
	public void showScoreText(string point)
	{
		Vector3 spawnPosition = spawnText.transform.position;
		Quaternion spawnRotation = Quaternion.identity;
		// Clones the spawnText template at the template's own position and sets the clone's text
		// to the points given.
		GameObject textShow = Instantiate(spawnText, spawnPosition, spawnRotation) as GameObject;
		textShow.GetComponent<GUIText>().text = point;
		textShow.GetComponent<Done_TextPosition>().startShowScore();
	}
	public void AddScore (int newScoreValue)
	{
		score += newScoreValue;
		// Only calls worth exactly 20 count toward the kill achievements.
		if(newScoreValue == 20){
			totalEnemys ++;
		}
		// These use equality, so each unlock is attempted on the call that reaches 3, 5 or 50.
		if(totalEnemys == 3){
			achiv.unlockAchievement(AchievementName.TRIPLEKILL);
		}
		if(totalEnemys == 5){
			achiv.unlockAchievement(AchievementName.PENTAKILL);
		}
		if(totalEnemys == 50){
			achiv.unlockAchievement(AchievementName.WHAT_A_GOD);
		}
		// Reached once the score is at or past the value; each achievement is reported only once.
		if(score >= 5000){
			achiv.unlockAchievement(AchievementName.GOOD_BATTLE);
		}
		if(score >= 50000){
			achiv.unlockAchievement(AchievementName.NO_LIFE);
		}
		UpdateScore ();
	}
	
	void UpdateScore ()
	{
		scoreText.text = "$" + score;
	}

	
	public void GameOver ()
	{

		// Shows a video ad and hides the pause menu, so the game can't be paused while the run
		// winds down.
		UnityAdsScript.instance.showVideoAd();
		pauseScript.gameObject.SetActive(false);
		gameOver = true;
	}
	/// <summary>
	/// Builds one list per hazard, so list j holds copies of hazards[j] and a single index picks
	/// both. Each list starts with one inactive copy that has a random x and the prefab's rotation.
	/// </summary>
	private void CreateObjectPools()
	{
		poolList = new List<List<GameObject>>();
		for(int j = 0; j < hazards.Length; j++){
			List<GameObject> pool = new List<GameObject>();
			Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
			Quaternion spawnRotation = Quaternion.Euler(hazards[j].transform.eulerAngles);
			GameObject obj = (GameObject) Instantiate(hazards[j], spawnPosition, spawnRotation);
			obj.SetActive(false);
			pool.Add(obj);
			poolList.Add(pool);
			Debug.Log("Rotacion" +obj.transform.rotation.eulerAngles.y);
		}
	}
	/// <summary>
	/// Returns the first inactive copy of that hazard type. If every copy is in use, it makes a new
	/// inactive one and keeps it, so the pool grows to the most copies active at once. The caller
	/// activates the result.
	/// </summary>
	private GameObject getPooledObject(int objectType)
	{
		List<GameObject> pool = poolList[objectType];
		for(int i = 0; i < pool.Count; i++){
			if(!pool[i].activeInHierarchy){
				return pool[i];
			}
		}
		
		Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
		Quaternion spawnRotation = Quaternion.Euler(hazards[objectType].transform.eulerAngles);
		GameObject obj = (GameObject) Instantiate(hazards[objectType], spawnPosition, spawnRotation);
		obj.SetActive(false);
		pool.Add(obj);
		return obj;		
	}
}
