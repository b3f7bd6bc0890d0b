/*
 * Sets up one level-select button at Start from PlayerPrefs. If "Level{n}" is 1, it enables the
 * collider and hides the lock. Each "Level{n}-Star{k}" flag left at 0 hides that star.
 */
using UnityEngine;

public class LevelCharge : MonoBehaviour {

	public int levelNumber;
	public GameObject lockIcon;

	public GameObject star1;
	public GameObject star2;
	public GameObject star3;

	// Use this for initialization
	void Start () {

		// Otherwise the collider and lock keep the state set in the scene.
		if(PlayerPrefs.GetInt("Level"+levelNumber) == 1)
		{
			this.collider.enabled = true;
			lockIcon.SetActive(false);
		}

		if(PlayerPrefs.GetInt("Level"+levelNumber+"-Star1") == 0)
		{
			star1.SetActive(false);
		}

		if(PlayerPrefs.GetInt("Level"+levelNumber+"-Star2") == 0)
		{
			star2.SetActive(false);
		}

		if(PlayerPrefs.GetInt("Level"+levelNumber+"-Star3") == 0)
		{
			star3.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
