using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The scene's ad service: instance is the one in the loaded scene.
/// </summary>
public class UnityAdsScript : MonoBehaviour
{
	public static UnityAdsScript instance;

	void Awake ()
	{
		instance = this;
	}

	public void showVideoAd ()
	{
		Advertisement.Show ();
	}
}
