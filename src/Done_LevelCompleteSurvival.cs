/*
 * Shows the survival results screen. The controller calls updateScores right after instantiating
 * this object, and that call shows the score, adds it to TotalScore and keeps the best distance.
 * Start runs later, once distanceInt is already set, and reports it to the leaderboard if the
 * player is signed in. The Next-tagged button reports the distance and opens the leaderboard. The
 * Facebook button posts to the feed, and a post without error adds 500 to TotalScore.
 */
using UnityEngine;
using Facebook;

public class Done_LevelCompleteSurvival : MonoBehaviour {
	public GUIText score;
	public GUIText totalScore;
	public GUIText distance;
	public GUIText record;
	
	private int distanceInt;

	public GameObject facebookText;
	public GameObject faceIcon;
	public GameObject restart;
	public GameObject menu;
	public GameObject next;

	public GameObject faceBook;

	// Use this for initialization
	void Start () {
		if(Social.Active.localUser.authenticated){
			Social.Active.ReportScore(distanceInt, "LEADERBOARD_ID_PLACEHOLDER", (bool successL) => {});
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if (isHit){
					if(hit.transform.gameObject.tag == "ButtonRestart")
					{
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(hit.transform.gameObject.tag == "ButtonMenu")
					{
						Application.LoadLevel("MainMenu");
					}
					else if(hit.transform.gameObject.tag == "ButtonNext")
					{

					

					Debug.Log(""+distanceInt);
						hit.transform.gameObject.audio.Play();
					// When not signed in, it authenticates first, then reports. The leaderboard
					// opens only after a successful report.
					if(Social.Active.localUser.authenticated ){

						Social.Active.ReportScore(distanceInt, "LEADERBOARD_ID_PLACEHOLDER", (bool successL) => {
							if(successL){
								((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
							}
						});
					}else{
						Social.Active.localUser.Authenticate ((bool success) => {
							if (success) {
								Social.Active.ReportScore(distanceInt, "LEADERBOARD_ID_PLACEHOLDER", (bool successL) => {
									if(successL){
										((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
									}
								});
							}
						});
					}
					}
					else if(hit.transform.gameObject.tag == "Facebook")
					{
						// A player not logged in goes through login first; LoginCallback posts the
						// feed only when login succeeds.
						if (!FB.IsLoggedIn) {

							FB.Login ("public_profile,email,user_friends", LoginCallback);
						} else {
							CallFBFeed ();
						}
					}


				}
			}
		if (Input.GetKeyDown(KeyCode.Escape))
		{ 
			Application.LoadLevel("MainMenu");
		}
	}

	void LogCallback(FBResult response){
		Debug.Log("Log call back");
		Debug.Log(response.Text);
		// A post without error hides the Facebook button objects, so they can't be clicked again,
		// and grants the 500-point bonus.
		if(response.Error == null){
			faceBook.SetActive(false);
			facebookText.SetActive(false);
			faceIcon.SetActive(false);
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+500);
		}
	}

	void CallFBFeed()
	{
		// The post reports the distance stored by updateScores.
		string messageForFriends = "I just walked "+ distanceInt+ " Km! Can you beat it?";
		
		FacebookDelegate callback =  LogCallback;
		
		FB.Feed("", "https://play.google.com/store/apps/developer?id=Example+Studio", messageForFriends, "", "", "https://images.example/share.png", "", "", "", "", null, callback);
	}
	void LoginCallback(FBResult result)
	{
		// An error, or a login the player cancels, ends here without posting.
		if (result.Error != null){
			Debug.Log ("Error");
		}
		else if (!FB.IsLoggedIn) {
			Debug.Log("Login cancelled by Player");
		}
		else {
			CallFBFeed();
		}
	}
	public void updateScores(string score,string distance)
	{
		// int.Parse throws on a non-integer string; the controller sends the distance formatted as
		// a whole number.
		distanceInt = int.Parse(distance);
		this.score.text = "Score: " + score;
		// The new total is shown and saved, so TotalScore grows by this run's score.
		int total = PlayerPrefs.GetInt("TotalScore") + int.Parse(score);
		totalScore.text = "Total: " +total;
		PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") + int.Parse(score));
		this.distance.text = "Distance: "+ distance + " Km";
		// A missing RecordDistance key reads as 0, so the first positive distance counts as a new
		// record.
		if(int.Parse(distance) > PlayerPrefs.GetInt("RecordDistance")){
			record.text = "New Record: " + distance+ " Km";
			PlayerPrefs.SetInt("RecordDistance", int.Parse(distance));
		}else{
			record.text = "Record: " + PlayerPrefs.GetInt("RecordDistance") + " Km";
		}
	}
}
