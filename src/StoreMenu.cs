using UnityEngine;

/// <summary>
/// Store menu: opens the gun skin, gun power and achievement stores, each of which goes Back to
/// this screen, and goes Back to the main menu with the title shown and the coins hidden.
/// </summary>
public class StoreMenu : MonoBehaviour {
	public GameObject mainMenu;
	public GameObject titleGame;
	public GameObject moneyButton;
	public GameObject gunSkinStore;
	public GameObject gunPowerStore;
	public GameObject achievementsStore;
	public AudioClip audioButton;

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit=new RaycastHit();
			bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if(isHit)
			{
				if(hit.transform.gameObject.tag=="ButtonGunSkin")
				{
					open(gunSkinStore, hit.transform.position);
				}
				else if(hit.transform.gameObject.tag=="ButtonGunPower")
				{
					open(gunPowerStore, hit.transform.position);
				}
				else if(hit.transform.gameObject.tag=="ButtonAchievements")
				{
					open(achievementsStore, hit.transform.position);
				}
				else if(hit.transform.gameObject.tag=="BackButton")
				{
					AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
					mainMenu.SetActive(true);
					titleGame.SetActive(true);
					moneyButton.SetActive(false);
					this.gameObject.SetActive(false);
				}
			}
		}
	}

	void open(GameObject store, Vector3 position)
	{
		AudioSource.PlayClipAtPoint(audioButton, position);
		this.gameObject.SetActive(false);
		store.SetActive(true);
	}
}
