/*
 * Activates Play Games as the active Social platform on Awake; the cast to PlayGamesPlatform later
 * depends on that. Clicks are raycast from the main camera and matched by tag. The Google Play
 * button slides a bar in or out, and the other two buttons open the leaderboard or the
 * achievements list. If the user isn't signed in, both first call Authenticate and run the same
 * steps in its callback. A failed sign-in shows an error panel for five seconds. Before either
 * screen opens, saveOnCloud passes the ids "achiv1" to "achiv10" to unlockAchievement.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class GooglePlayMenu : MonoBehaviour {

    public GameObject barMenu;
    /// <summary>
    /// Tracks which animation ran last, so each press plays the opposite one; it starts false, so
    /// the first press plays "GooglePlayBar".
    /// </summary>
    bool barLeft;
    public GameObject errorMessage;
    public GUIText errorText;

    void Awake(){
        PlayGamesPlatform.Activate();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit = new RaycastHit();
            bool isCollider = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);

            if(isCollider)
            {
                if (hit.transform.gameObject.tag == "ButtonGooglePlay")
                {
                    hit.transform.gameObject.audio.Play();
                    if (barLeft == false) 
                    {
                        barMenu.animation.Play("GooglePlayBar");
                        barLeft = true;
                    }
                    else 
                    {
                        barMenu.animation.Play("GooglePlayBarReverse");
                        barLeft = false;
                    }
                }

                if (hit.transform.gameObject.tag == "Leaderboard")
                {
                    hit.transform.gameObject.audio.Play();
                    showLeaderBoard(hit.transform.gameObject);
                }

                if (hit.transform.gameObject.tag == "Achivements")
                {
                    hit.transform.gameObject.audio.Play();
                    showAchivements(hit.transform.gameObject);
                }

            }
        }
	}

    /// <summary>
    /// The sign-in check and callback exist because the UI is only shown to an authenticated user.
    /// The callback runs after Authenticate completes, not within this call.
    /// </summary>
    public void showLeaderBoard(GameObject button)
    {
        button.animation.Play("google_play_button");
        if(Social.localUser.authenticated)
        {
            this.saveOnCloud();
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
        }
        else
        {
            Social.localUser.Authenticate ((bool success) => {
                if(success)
                {
                    saveOnCloud();
                    ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
                }
                else
                {
                    // The error is shown from a coroutine so the panel can hide itself after a
                    // delay without blocking the frame.
                    StartCoroutine(showGPSError());
                }
            });
        }
    }

    public void showAchivements(GameObject button)
    {
        button.animation.Play("google_play_button");
        if(Social.localUser.authenticated)
        {
            this.saveOnCloud();
            Social.ShowAchievementsUI();
        }
        else
        {
            Social.localUser.Authenticate ((bool success) => {
                if(success)
                {
                    this.saveOnCloud();
                    Social.ShowAchievementsUI();
                }
                else
                {
                    StartCoroutine(showGPSError());
                }
            });
        }
    }

    /// <summary>
    /// Shows the panel, waits five seconds of scaled time, then hides it again.
    /// </summary>
    IEnumerator showGPSError()
    {
        this.errorText.text = "Error with Google Play.\nPlease try again later.";
        this.errorMessage.SetActive(true);
        yield return new WaitForSeconds (5f);
        this.errorMessage.SetActive(false);
    }

    public void saveOnCloud()
    {
        Achievements achiv;
        // Gets the Achievements component, adding one first if the GameObject has none.
        if( !this.gameObject.GetComponent<Achievements>())
        {
            achiv = (Achievements)this.gameObject.AddComponent("Achievements"); 
        }
        else
        {
            achiv = this.gameObject.GetComponent<Achievements>();
        }

        // Runs i from 1 to 10 inclusive, passing the ids "achiv1" through "achiv10".
        for(int i = 1; i <= 10; ++i)
        {
            achiv.unlockAchievement("achiv"+i);
        }
    }
}
