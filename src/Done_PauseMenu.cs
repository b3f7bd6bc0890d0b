/*
 * Runs a tap-driven pause menu. Each left click casts a ray from the main camera, and the tag of
 * the object hit picks the action. While unpaused, only a "ButtonPause" hit counts: it freezes
 * time, hides the pause button and shows the resume, restart and menu buttons. While paused, the
 * other tags start animateButton. That coroutine either undoes the pause or restores time, plays a
 * button animation and then loads a level. The pause flag is the state that decides which branch
 * of Update runs.
 */
using UnityEngine;
using System.Collections;

public class Done_PauseMenu : MonoBehaviour 
{
	public GameObject pauseButton;
	public GameObject resumeButton;
	public GameObject restartButton;
	public GameObject menuButton;
	
	public bool pause =false;

	// Use this for initialization
	void Start () 
	{
		pause = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0))
			{
					if (pause == false)
				{
						Debug.Log ("Ento click");
						RaycastHit hit = new RaycastHit ();
						bool isCollider = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit);
						
						if (isCollider)
						{
						if (hit.transform.gameObject.tag == "ButtonPause")
							{
									// A time scale of zero stops physics and scaled time until
									// resume, restart or menu sets it back to 1.
									Time.timeScale = 0;
									pause = true;
									pauseButton.GetComponent<SpriteRenderer> ().enabled = false;
									// Turning off the collider stops later rays from hitting the
									// hidden pause button.
									pauseButton.collider.enabled = false;
									resumeButton.SetActive (true);
									restartButton.SetActive (true);
									menuButton.SetActive (true);
									return;
							}
						}
				}
			}
			// The click that opened the menu returns above, so one click never both opens and picks.
			if (Input.GetMouseButtonDown (0))
			{
			if (pause == true)
				{
			RaycastHit hit = new RaycastHit ();
			bool isCollider = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit);

			if (isCollider)
				{
					if (hit.transform.gameObject.tag == "ButtonResume")
				{
					// The string "ResumeButton" differs from the tag, but it is the one
					// animateButton compares against.
					StartCoroutine (animateButton ("ResumeButton"));
				}
				else if (hit.transform.gameObject.tag == "ButtonRestart")
				{
					StartCoroutine (animateButton ("ButtonRestart"));		
				}
				else if (hit.transform.gameObject.tag == "ButtonMenu")
				{
					Debug.Log ("Ento buttonpause");
					StartCoroutine (animateButton ("ButtonMenu"));
				}
			    }
			}
		}
	}

	IEnumerator animateButton(string button) 
	{
				if (button.CompareTo ("ResumeButton") == 0)
		        {
					   pause = false;
					   pauseButton.GetComponent<SpriteRenderer> ().enabled = true;
				       pauseButton.collider.enabled = true;
				       resumeButton.SetActive (false);
				       restartButton.SetActive (false);
					   menuButton.SetActive (false);
					   Time.timeScale = 1;
				}
			    else if (button.CompareTo ("ButtonRestart") == 0)
				{
					// Time must run again before the WaitForSeconds below, which counts scaled
					// time and would not end at scale zero.
					Time.timeScale = 1;
					restartButton.transform.Find ("ButtonRestart").animation.Play ("pauseButton");
					yield return new WaitForSeconds (restartButton.transform.Find ("ButtonRestart").animation ["pauseButton"].length);
					// This reloads the scene that is currently loaded, which restarts the game.
					Application.LoadLevel (Application.loadedLevel);
				      }
				else if (button.CompareTo ("ButtonMenu") == 0)
				{
					Debug.Log ("Ento buttonpause");
					Time.timeScale = 1;
					menuButton.transform.Find ("ButtonMenu").animation.Play ("pauseButton");
					yield return new WaitForSeconds (menuButton.transform.Find ("ButtonMenu").animation ["pauseButton"].length);
					Application.LoadLevel ("MainMenu");
			}
	}






}
