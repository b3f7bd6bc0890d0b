/*
 * Runs a store screen where the player steps through five gun-power levels and buys them with the
 * saved total score. Each click casts a ray from the main camera and acts on the tag of the
 * collider it hits. powerPos (1 to 5) picks which PlayerPrefs key "power{n}" decides whether the
 * check icon or the price is shown. A purchase sets that flag, lowers "Fire Rate" by
 * "power{n}value" and deducts the price from "TotalScore". Once all five flags are set, it unlocks
 * an achievement through an Achievements component on the same GameObject.
 */
using UnityEngine;

public class AchivementsStore : MonoBehaviour {

	public GameObject back;
	public GameObject next;

	public GUIText title;
	public GUIText desc;
	public GameObject priceObject;
	public GUIText priceText;
	public GameObject checkIcon;

	public LanguageManager xmlLang;
	public GameObject mainMenu;

	public AudioClip audioBack;
	public AudioClip audioArrow;
	public AudioClip audioBuy;

	/// <summary>
	/// Current level shown, kept in 1..5 by the wrap-around in Update; each level n reads and
	/// writes the key "power"+n.
	/// </summary>
	int powerPos = 1;

	// Use this for initialization
	void Start () {
		// A non-zero flag means the level is owned, so the check replaces the price.
		if(PlayerPrefs.GetInt("power"+powerPos) != 0) 
		{
			checkIcon.SetActive(true);
			priceObject.SetActive(false);
		}
		else
		{
			checkIcon.SetActive(false);
			priceObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			bool isCollider = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if(isCollider)
			{
				if(hit.transform.gameObject.tag == "BackButton")
				{
					AudioSource.PlayClipAtPoint(this.audioBack, hit.transform.position);
					mainMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}

				// Example: from powerPos 1 this gives 0, which wraps to 5, and the description
				// then shows +25%.
				if(hit.transform.gameObject.tag == "BackShip")
				{
					AudioSource.PlayClipAtPoint(this.audioArrow, hit.transform.position);
					powerPos--;
					
					if(powerPos == 0)
					{
						powerPos = 5;
					}

					title.text = xmlLang.getValue("gun_level")+" "+powerPos;
					desc.text = xmlLang.getValue("gun_desc")+" +"+(powerPos*5)+"%";
					
					if(PlayerPrefs.GetInt("power"+powerPos) != 0) 
					{
						checkIcon.SetActive(true);
						priceObject.SetActive(false);
					}
					else
					{
						checkIcon.SetActive(false);
						priceObject.SetActive(true);
					}
				}

				else if(hit.transform.gameObject.tag == "NextShip")
				{
					AudioSource.PlayClipAtPoint(this.audioArrow, hit.transform.position);
					powerPos++;

					if(powerPos == 6)
					{
						powerPos = 1;
					}

					title.text = xmlLang.getValue("gun_level")+" "+powerPos;
					desc.text = xmlLang.getValue("gun_desc")+" +"+(powerPos*5)+"%";
					
					if(PlayerPrefs.GetInt("power"+powerPos) != 0) 
					{
						checkIcon.SetActive(true);
						priceObject.SetActive(false);
					}
					else
					{
						checkIcon.SetActive(false);
						priceObject.SetActive(true);
					}
				}

				else if(hit.transform.gameObject.tag == "BuyButton")
				{
					// A visible check icon means the level is already owned, so the click is
					// ignored rather than charged twice.
					if(!checkIcon.activeInHierarchy)
					{
						// priceText must hold a plain integer for int.Parse. Example: a TotalScore
						// of 300 and a price of 250 leave 50 and the buy goes through; a price of
						// 400 gives -100 and nothing happens.
						int result = PlayerPrefs.GetInt("TotalScore") - int.Parse(priceText.text);
						if(result >= 0)
						{
							AudioSource.PlayClipAtPoint(this.audioBuy, hit.transform.position);
							PlayerPrefs.SetInt("power"+powerPos, 1);
							PlayerPrefs.SetFloat("Fire Rate", PlayerPrefs.GetFloat("Fire Rate") - PlayerPrefs.GetFloat("power"+powerPos+"value"));
							checkIcon.SetActive(true);
							priceObject.SetActive(false);
							PlayerPrefs.SetInt("TotalScore", result);
							if(this.isAllPowerUnlocked())
							{
								Achievements achiv;
								// Reuses the existing Achievements component or adds one if the
								// GameObject has none.
								if( !this.gameObject.GetComponent<Achievements>())
								{
									achiv = (Achievements)this.gameObject.AddComponent("Achievements"); 
								}
								else
								{
									achiv = this.gameObject.GetComponent<Achievements>();
								}
								
								achiv.unlockAchievement(AchievementName.DESTROYER);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Stops at the first level whose flag is 0, so it returns true only when levels 1 through 5
	/// are all set.
	/// </summary>
	public bool isAllPowerUnlocked()
	{
		bool allUnlocked = true;
		for(int i = 1; i <= 5; ++i)
		{
			if(PlayerPrefs.GetInt("power"+i) == 0)
			{
				allUnlocked = false;
				break;
			}
		}
		return allUnlocked;
	}
}
