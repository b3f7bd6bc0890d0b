/*
 * Shows translated instruction texts, then loads a named level after waitTime seconds. loadLevel
 * stores the name and hides the given menu. It then starts a coroutine that waits and loads the
 * level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Instructions : MonoBehaviour {

    private  string levelName;

	public GUIText move;
	public GUIText shoot;
	public GUIText loading;

	public float waitTime = 3.0f;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Expects at least three strings in order: move, shoot, loading.
	/// </summary>
	public void setLanguageText(string[] text)
	{
		this.move.text = text [0];
		this.shoot.text = text [1];
		this.loading.text = text [2];
	}

	public void loadLevel(string levelName, GameObject menu)
	{
		this.levelName = levelName;
		menu.SetActive(false);
		StartCoroutine(waitToLoad());
	}

	IEnumerator waitToLoad()
	{
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel (levelName);
	}
}
