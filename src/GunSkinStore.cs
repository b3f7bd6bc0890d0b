/*
 * Runs a skin store showing a 3D preview of one entry of prefabs at a fixed pose, parented under
 * this object so it hides along with the store. matPos indexes prefabs and wraps both ways. Each
 * skin is in one of three PlayerPrefs states. With "GunSkin{name}" at 0 it is not owned, and the
 * blue button shows its price. With the flag at 1 it is owned, and the black button reads "equip".
 * If the "GunSkin" string also equals "Prefabs/{name}", it is equipped and the check is shown. The
 * Buy and Equip handlers read textButton to know which state they are in.
 */
using UnityEngine;

public class GunSkinStore : MonoBehaviour {

	public GameObject spaceship;
	public GameObject back;
	public GameObject next;

	public GameObject[] prefabs;
	public GameObject blueButton;
	public GameObject blackButton;
	public GUIText textButton;
	public GameObject checkIcon;
	/// <summary>
	/// Index of the skin currently previewed; valid only while prefabs is non-empty.
	/// </summary>
	int matPos = 0;
	
	public LanguageManager xmlLang;
	public Transform position;
	public GameObject mainMenu;
	/// <summary>
	/// The single live preview instance; it is destroyed before each replacement so previews never
	/// stack.
	/// </summary>
	private GameObject gun;

	public AudioClip audioBack;
	public AudioClip audioArrow;
	public AudioClip audioBuy;
	public AudioClip audioEquip;

	// Use this for initialization
	void Start () {
		// Sets the equipped state without checking, since the skin shown first is the one saved in
		// "GunSkin".
		blackButton.SetActive(true);
		blueButton.SetActive(false);
		textButton.text = xmlLang.getValue("equiped");
		checkIcon.SetActive(true);
		for(int i = 0; i < prefabs.Length; i++)
		{
			string val = "Prefabs/"+prefabs[i].name;

			// If no prefab matches the saved string, no preview is spawned and matPos stays 0.
			if(val.CompareTo(PlayerPrefs.GetString("GunSkin")) == 0)
			{
				matPos = i;
				// Disables Done_Mover on the prefab asset before Instantiate, so the clone also
				// starts with it disabled.
				prefabs[matPos].GetComponent<Done_Mover>().enabled = false;
				gun = (GameObject)Instantiate(prefabs[matPos], new Vector3(12.34786f, 2.239717f, -16.91281f), Quaternion.Euler(270.0f, 114.8534f, 0.0f));
				gun.SetActive(true);
				gun.transform.parent = this.gameObject.transform;
				break;
			}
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

				if(hit.transform.gameObject.tag == "BackShip")
				{
					AudioSource.PlayClipAtPoint(this.audioArrow, hit.transform.position);
					matPos--;
					
					// Example: stepping back from index 0 gives -1, which wraps to the last
					// prefab.
					if(matPos == -1)
					{
						matPos = prefabs.Length - 1;
					}
					
					prefabs[matPos].GetComponent<Done_Mover>().enabled = false;
					Destroy(gun);
					
					gun = (GameObject)Instantiate(prefabs[matPos], new Vector3(12.34786f, 2.239717f, -16.91281f), Quaternion.Euler(270.0f, 114.8534f, 0.0f));
					gun.SetActive(true);
					gun.transform.parent = this.gameObject.transform;
					
					// Chooses among the three states: unowned (price), owned but not equipped
					// ("equip") and equipped ("equiped" with check).
					if(PlayerPrefs.GetInt("GunSkin"+prefabs[matPos].name) == 0)
					{
						blackButton.SetActive(false);
						blueButton.SetActive(true);
						// The price comes from "GunSkin{name}Price", and this text is parsed again
						// when Buy is pressed.
						textButton.text = ""+PlayerPrefs.GetInt("GunSkin"+prefabs[matPos].name+"Price");
						checkIcon.SetActive(false);
					}
					else if(PlayerPrefs.GetInt("GunSkin"+prefabs[matPos].name) == 1 && PlayerPrefs.GetString("GunSkin").CompareTo("Prefabs/"+prefabs[matPos].name) != 0)
					{
						blackButton.SetActive(true);
						blueButton.SetActive(false);
						textButton.text = xmlLang.getValue("equip");
						checkIcon.SetActive(false);
					}
					else
					{
						blackButton.SetActive(true);
						blueButton.SetActive(false);
						textButton.text = xmlLang.getValue("equiped");
						checkIcon.SetActive(true);
					}
				}
				else if(hit.transform.gameObject.tag == "NextShip")
				{
					AudioSource.PlayClipAtPoint(this.audioArrow, hit.transform.position);
					matPos++;
					
					// Example: with three prefabs, stepping forward from index 2 gives 3, which
					// wraps to 0.
					if(matPos == prefabs.Length)
					{
						matPos = 0;
					}
					
					prefabs[matPos].GetComponent<Done_Mover>().enabled = false;
					Destroy(gun);
					
					gun = (GameObject)Instantiate(prefabs[matPos], new Vector3(12.34786f, 2.239717f, -16.91281f), Quaternion.Euler(270.0f, 114.8534f, 0.0f));
					gun.SetActive(true);
					gun.transform.parent = this.gameObject.transform;
					
					if(PlayerPrefs.GetInt("GunSkin"+prefabs[matPos].name) == 0)
					{
						blackButton.SetActive(false);
						blueButton.SetActive(true);
						textButton.text = ""+PlayerPrefs.GetInt("GunSkin"+prefabs[matPos].name+"Price");
						checkIcon.SetActive(false);
					}
					else if(PlayerPrefs.GetInt("GunSkin"+prefabs[matPos].name) == 1 && PlayerPrefs.GetString("GunSkin").CompareTo("Prefabs/"+prefabs[matPos].name) != 0)
					{
						blackButton.SetActive(true);
						blueButton.SetActive(false);
						textButton.text = xmlLang.getValue("equip");
						checkIcon.SetActive(false);
					}
					else
					{
						blackButton.SetActive(true);
						blueButton.SetActive(false);
						textButton.text = xmlLang.getValue("equiped");
						checkIcon.SetActive(true);
					}
				}
				else if(hit.transform.gameObject.tag == "BuyButton")
				{
					// textButton holds the price only in the unowned state, and int.Parse needs
					// plain digits there. Example: a TotalScore of 1000 and a price of 600 save
					// 400 and mark the skin owned; a price of 1200 gives -200 and nothing changes.
					int result = PlayerPrefs.GetInt("TotalScore") - int.Parse(textButton.text);
					if(result >= 0)
					{
						AudioSource.PlayClipAtPoint(this.audioBuy, hit.transform.position);
						PlayerPrefs.SetInt("GunSkin"+prefabs[matPos].name, 1);
						blackButton.SetActive(true);
						blueButton.SetActive(false);
						// After buying, the skin is owned but not yet equipped, so the button
						// switches to "equip" and "GunSkin" is left unchanged.
						textButton.text = xmlLang.getValue("equip");
						checkIcon.SetActive(false);
						PlayerPrefs.SetInt("TotalScore", result);
					}
				}
				else if(hit.transform.gameObject.tag == "EquipButton")
				{
					// Equips only when the button reads the translated "equip". When it already
					// reads "equiped", the click does nothing.
					if(textButton.text.CompareTo(xmlLang.getValue("equip")) == 0)
					{
						AudioSource.PlayClipAtPoint(this.audioEquip, hit.transform.position);
						PlayerPrefs.SetInt("GunSkin"+prefabs[matPos].name, 1);
						blackButton.SetActive(true);
						blueButton.SetActive(false);
						textButton.text = xmlLang.getValue("equiped");
						checkIcon.SetActive(true);
						// Saves the "Prefabs/"-prefixed name, the same form Start and the state
						// checks compare against.
						PlayerPrefs.SetString("GunSkin","Prefabs/"+prefabs[matPos].name);
					}
				}
			}
		}
	}
}
