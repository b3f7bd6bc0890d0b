using UnityEngine;

public class CoinsBar : MonoBehaviour {

	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Rereads the total every frame, so spent coins show at once. A missing key shows 0.
	guiText.text = string.Empty+PlayerPrefs.GetInt("TotalScore");
	}
}
