/*
 * Shows the campaign level-complete screen. updateScores saves the level's stars in PlayerPrefs,
 * unlocks achievements and marks the next level unlocked, then starts the star animation.
 * setNextLevel must run first, because updateScores writes a key under nextLevel and the Next
 * button loads it. Update handles clicks on tagged buttons through a raycast, and Escape returns
 * to the menu.
 */
using UnityEngine;
using System.Collections;

public class Done_LevelComplete : MonoBehaviour {
    public GUIText totalScore;
    public GUIText missionScore;

    public GameObject levelCompleteStar;
    public GameObject goldAsteroidStar;
    public GameObject missionScoreStar;

    private string nextLevel;

    private bool goldAsteroidFlag;
    private bool missionScoreFlag;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit = new RaycastHit();
            // Casts a ray from the camera through the click point; only objects with colliders and
            // one of these tags respond.
            bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
            if (isHit)
            {
                if (hit.transform.gameObject.tag == "ButtonRestart")
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
                else if (hit.transform.gameObject.tag == "ButtonMenu")
                {
                    Application.LoadLevel("MainMenu");
                }
                else if (hit.transform.gameObject.tag == "ButtonNext")
                {
                    Application.LoadLevel(nextLevel);
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
	}
    /// <summary>
    /// This level's stars are saved before the all-stars check, so the run that earns the last star
    /// counts.
    /// </summary>
    public void updateScores(string totalScore,string missionScore,bool goldAsteroidFlag,bool missionScoreStarFlag)
    {
        // Finishing the scene named Level12 unlocks the DONE achievement.
        if (Application.loadedLevelName == "Level12")
        {

            Achievements achiv;
            if (!gameObject.GetComponent<Achievements>())
            {
                achiv = gameObject.AddComponent("Achievements") as Achievements;
            }
            else
            {
                achiv = gameObject.GetComponent<Achievements>();
            }
            achiv.unlockAchievement(AchievementName.DONE);
        }
        // Star keys are "<scene name>-Star1" to "-Star3" with value 1. Star1 is set on every
        // completion; the others depend on the flags.
        PlayerPrefs.SetInt(Application.loadedLevelName + "-Star1", 1);
        if (goldAsteroidFlag)
            PlayerPrefs.SetInt(Application.loadedLevelName + "-Star2", 1);
        if (missionScoreStarFlag)
            PlayerPrefs.SetInt(Application.loadedLevelName + "-Star3", 1);
        if (this.isAllStarsUnlocked())
        {

            Achievements achiv;
            if (!gameObject.GetComponent<Achievements>())
            {
                achiv = gameObject.AddComponent("Achievements") as Achievements;
            }
            else
            {
                achiv = gameObject.GetComponent<Achievements>();
            }
            achiv.unlockAchievement(AchievementName.PERFECT_WORK);
        }
        // Stores 1 under the next level's name, marking it unlocked.
        PlayerPrefs.SetInt(nextLevel, 1);
        this.totalScore.text = totalScore;
        this.missionScore.text = missionScore;
        this.goldAsteroidFlag = goldAsteroidFlag;
        this.missionScoreFlag = missionScoreStarFlag;

        StartCoroutine(animateLevelComplete());
    }

    public void setNextLevel(string levelName)
    {
        nextLevel = levelName;
    }

    /// <summary>
    /// Adds the score to the running TotalScore. A missing key reads as 0, so the first call stores
    /// the score itself.
    /// </summary>
    public void updateTotalScore(int score)
    {
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);
    }

    /// <summary>
    /// The first star appears after 0.5 s. Each later star waits for the previous star's StarAnim
    /// clip length plus 0.5 s, and the third waits only when the second was shown.
    /// </summary>
    IEnumerator animateLevelComplete()
    {
        yield return new WaitForSeconds(0.5f);
        levelCompleteStar.SetActive(true);
        levelCompleteStar.animation.Play("StarAnim");
        yield return new WaitForSeconds(levelCompleteStar.animation["StarAnim"].length + 0.5f);
        if (goldAsteroidFlag)
        {
            goldAsteroidStar.SetActive(true);
            goldAsteroidStar.animation.Play("StarAnim");
            yield return new WaitForSeconds(goldAsteroidStar.animation["StarAnim"].length + 0.5f);
        }
        if (missionScoreFlag)
        {
            missionScoreStar.SetActive(true);
            missionScoreStar.animation.Play("StarAnim");
        }
    }

    /// <summary>
    /// Checks all three star keys for Level1 to Level12. A key never set reads as 0, so any level
    /// not yet finished makes the result false, and the loop stops at the first gap.
    /// </summary>
    public bool isAllStarsUnlocked()
    {
        bool allUnlocked = true;
        for (int i = 1; i <= 12; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i + "-Star1") == 0)
            {
                allUnlocked = false;
                break;
            }
            if (PlayerPrefs.GetInt("Level" + i + "-Star2") == 0)
            {
                allUnlocked = false;
                break;
            }
            if (PlayerPrefs.GetInt("Level" + i + "-Star3") == 0)
            {
                allUnlocked = false;
                break;
            }
        }
        return allUnlocked;
    }
}
