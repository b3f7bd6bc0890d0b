/*
 * Runs a boss level in Unity: a coroutine spawns waves of pooled hazards, and AddScore counts
 * kills and spawns the bonus asteroid and then the boss. Once the enemy target is met, AddScore
 * also stops the waves. DestroyBoss only sets a flag, so the results screen, ad and level handoff
 * happen on the AddScore call after it. GameOver ends play and adds the score to the saved total,
 * and Update reloads the scene on a touch once restart is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Done_GameControllerBoss : MonoBehaviour
{
	/// <summary>
	/// The last entry is kept out of the pools and the waves and is spawned once by AddScore as the
	/// bonus asteroid; the others are pooled.
	/// </summary>
	public GameObject[] hazards;
	/// <summary>
	/// x is the half-width of the random horizontal spawn range, and y and z are fixed, so x = 6
	/// gives positions from -6 to 6.
	/// </summary>
	public Vector3 spawnValues;
	public int hazardCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	/// <summary>
	/// Counts down as enemies worth 20 are scored, and reaching zero spawns the boss.
	/// </summary>
	public int missionEnemys;
	public int missionScoreStar;
	public GameObject spawnText;
	public GameObject levelComplete;
	public GameObject displayText;
	public string NextLevelName;
	public GameObject bossPref;
	public Material firstMatEnemy;
	public Material secondMatEnemy;
	
	public GUIText scoreText;
	public GUIText missionText;
	public GUIText restartText;
	public Done_PauseMenu pauseScript;
	
	private bool levelCompleteFlag;
	private bool gameOver;
	private bool restart;
	private int score;
	private GameObject textShow;
	/// <summary>
	/// Holds the starting target, used only to spot the halfway point for the bonus asteroid.
	/// </summary>
	private int missionScoreNeeded;
	private bool goldAsteroidFlag;
	private bool missionScoreStarFlag;

	private bool bossDestroyed;
	
	//for pooling instance of the hazards
	private List<List<GameObject>> poolList;
	
	void Start ()
	{
		//change materials of hazards
		hazards [0].transform.Find ("vehicle_enemyShip").renderer.materials = new Material[]{ firstMatEnemy, secondMatEnemy };
		// This runs before CreateObjectPools so that every pooled copy is created from prefabs
		// that already carry the new materials.
		bossPref.transform.Find ("vehicle_enemyShip").renderer.materials = new Material[]{ firstMatEnemy, secondMatEnemy };
		
		CreateObjectPools();
		
		//destroy boss flag
		bossDestroyed = false;
		
		gameOver = false;
		restart = false;
		levelCompleteFlag = false;
		goldAsteroidFlag = false;
		missionScoreStarFlag = false;
		
		restartText.text = string.Empty;
		score = 0;
		missionScoreNeeded = missionEnemys;
		UpdateScore ();
		StartCoroutine (SpawnWaves ());
	}

	void Update ()
	{
		if (restart)
		{
			if (Input.GetMouseButton (0))
			{
				// Reloads the current scene, so a fresh Start resets all state.
				Application.LoadLevel (Application.loadedLevel);
			}
		}
	}
	
	IEnumerator SpawnWaves ()
	{
		yield return new WaitForSeconds (startWait);
		
			while (true)
			{
				for (int i = 0; i < hazardCount; i++)
				{
				// The waves stop as soon as the player dies or the boss has been spawned.
				if (gameOver || levelCompleteFlag)
				{
						break;
				}
					// The integer Random.Range excludes its maximum, so this picks among the
					// pooled hazards only and never the last one.
					GameObject hazard = getPooledObject (Random.Range (0, hazards.Length - 1));
				
					hazard.transform.position = new Vector3 (Random.Range (-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
					hazard.SetActive (true);
				
					//various combination
					if (hazard.GetComponent<Done_DestroyByTime> () != null)
					{
						// Pooled objects are reused, so their behaviours are restarted on each
						// spawn.
						hazard.GetComponent<Done_DestroyByTime> ().startAutoDestruction ();
					}
				
					if (hazard.GetComponent<Done_WeaponController> () != null)
					{
						hazard.GetComponent<Done_WeaponController> ().startFire ();
					}
				
					if (hazard.GetComponent<Done_EvasiveManeuver> () != null)
					{
						hazard.GetComponent<Done_EvasiveManeuver> ().startEvade ();
					}
				
					yield return new WaitForSeconds (spawnWait);
				}
			yield return new WaitForSeconds (waveWait);
			
			// Leaving the outer loop ends the coroutine, and a game over only pauses spawning,
			// since the inner break still waits waveWait each pass.
			if (levelCompleteFlag)
			{
				break;
			}
		}
		
	}
	
	public void showScoreText (string point)
	{
		//spawn the enemy text
		Vector3 spawnPosition = spawnText.transform.position;
		Quaternion spawnRotation = Quaternion.identity;
		GameObject textShow = Instantiate (spawnText, spawnPosition, spawnRotation) as GameObject;
		textShow.GetComponent<GUIText> ().text = point;
		textShow.GetComponent<Done_TextPosition> ().startShowScore ();
	}
	
	public void AddScore (int newScoreValue)
	{
		
		// 40 is the gold asteroid's value and marks it as collected for the results screen.
		if (newScoreValue == 40)
		{
			goldAsteroidFlag = true;
		}

		if (newScoreValue == 20)
		{
			if(missionEnemys != 0)
				missionEnemys--;
		}
		
		score += newScoreValue;
		UpdateScore ();
		
		//spawn the enough number of gold or bronze asteroid
		if (missionScoreNeeded/2 == missionEnemys)
		{
			Vector3 spawnPosition = new Vector3 (Random.Range (-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
			Quaternion spawnRotation = Quaternion.identity;
			Instantiate (hazards[hazards.Length - 1], spawnPosition, spawnRotation);
			missionScoreNeeded = 10000;
		}
		
		//mission target reached, spawn the boss
		if (missionEnemys <= 0 && !levelCompleteFlag)
		{
			levelCompleteFlag = true;
			// The boss's x range is fixed at ±3.3 rather than taken from spawnValues.
			Vector3 spawnPosition = new Vector3 (Random.Range (-3.3f, 3.3f), spawnValues.y, spawnValues.z);
			Quaternion spawnRotation = Quaternion.identity;
			GameObject boss = (GameObject)Instantiate (bossPref, spawnPosition, spawnRotation);
			if (boss.GetComponent<Done_WeaponController> () != null)
			{
				boss.GetComponent<Done_WeaponController> ().startFire ();
			}
			if (boss.GetComponent<Done_EvasiveManeuver> () != null)
			{
				boss.GetComponent<Done_EvasiveManeuver> ().startEvade ();
			}
			
		}
		
		// DestroyBoss only sets the flag. The results screen appears on the next AddScore call, once.
		if (bossDestroyed)
		{
			bossDestroyed = false;
			//show ad
			displayText.SetActive (false);
			// Sets the star flag when the final score reaches missionScoreStar, for example 500 or
			// more against a star score of 500.
			if (missionScoreStar <= score)
			{
				missionScoreStarFlag = true;
			}
			UnityAdsScript.instance.showVideoAd ();
			GameObject complete = Instantiate (levelComplete, new Vector3 (0, 0, 3.71f), Quaternion.identity) as GameObject;
			complete.GetComponent<Done_LevelComplete> ().setNextLevel (NextLevelName);
			complete.GetComponent<Done_LevelComplete> ().updateScores("Score: " + scoreText.text, "Score = " + missionScoreStar, goldAsteroidFlag, missionScoreStarFlag);
			complete.GetComponent<Done_LevelComplete> ().updateTotalScore (score);
		}
	}
	
	public void DestroyBoss()
	{
		bossDestroyed = true;
	}
	
	void UpdateScore ()
	{
		missionText.text = "Enemies: " + missionEnemys;
		scoreText.text = "$" + score;
	}

	public void GameOver ()
	{
		//save total score
		PlayerPrefs.SetInt ("TotalScore", (PlayerPrefs.GetInt ("TotalScore") + score));
		
		UnityAdsScript.instance.showVideoAd ();
		pauseScript.gameObject.SetActive (false);
		gameOver = true;
		restartText.text = "Touch for Restart";
		restart = true;
	}
	
	private void CreateObjectPools ()
	{
		poolList = new List<List<GameObject>> ();
		// Builds one pool for each hazard except the last, each starting with a single inactive
		// instance.
		for (int index = 0; index < hazards.Length - 1; index++)
		{
			List<GameObject> pool = new List<GameObject> ();
			Vector3 spawnPosition = new Vector3 (Random.Range (-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
			Quaternion spawnRotation = Quaternion.Euler (hazards [index].transform.eulerAngles);
			GameObject obj = (GameObject)Instantiate (hazards [index], spawnPosition, spawnRotation);
			obj.SetActive (false);
			pool.Add (obj);
			poolList.Add (pool);
		}
	}
	
	private GameObject getPooledObject (int objectType)
	{
		List<GameObject> pool = poolList [objectType];
		// Returns the first inactive instance; when all are active, a new instance is created and
		// added, so a pool grows to match the most hazards on screen at once.
		for (int index = 0; index < pool.Count; index++)
		{
			if (!pool [index].activeInHierarchy)
			{
				return pool [index];
			}
		}
		//create more pool if needed
		Vector3 spawnPosition = new Vector3 (Random.Range (-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
		Quaternion spawnRotation = Quaternion.Euler (hazards [objectType].transform.eulerAngles);
		GameObject obj = (GameObject)Instantiate (hazards [objectType], spawnPosition, spawnRotation);
		obj.SetActive (false);
		pool.Add (obj);
		return obj;
	}
	
}
