/*
 * Drives the main menu. On start it gives the ship model the material named by the Player MatA
 * preference and fills the three button captions from the language data. Each frame it quits on
 * Escape and handles clicks found by a ray cast from the main camera. Arcade swaps the main menu
 * for the arcade menu. Survival opens the Survival scene through an instructions object, as
 * LevelSelect does for levels. Store hides the menu and title and shows the store and money
 * button.
 */
using UnityEngine;
public class MainMenuButtons : MonoBehaviour {
	public GameObject spaceShip;
	public GameObject mainMenu;
	public GameObject arcadeMenu;
	public GameObject storeMenu;
	public GUIText arcadeText;
	public GUIText survivalText;
	public GUIText storeText;
	public GameObject titleGame;
	public GameObject moneyButton;
	public LanguageManager xmlLang;
	public AudioClip audioButton;
	public GameObject instructions;

	void Start () {
		// Both material slots get the same material, loaded from Resources by the name saved under
		// Player MatA.
		Material[] mat={Resources.Load(PlayerPrefs.GetString("Player MatA"),typeof(Material)) as Material,Resources.Load(PlayerPrefs.GetString("Player MatA"),typeof(Material)) as Material};	
		spaceShip.renderer.materials=mat;
		// readXML is called before the getValue lookups so that the captions come from the
		// MainMenu section.
		xmlLang.readXML("MainMenu");
		arcadeText.text=xmlLang.getValue("arcade");
		survivalText.text=xmlLang.getValue("survival");
		storeText.text=xmlLang.getValue("store");	
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit=new RaycastHit();
			bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if(isHit)
			{
				if(hit.transform.gameObject.tag=="ButtonArcade")
				{
					AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
					mainMenu.SetActive(false);	
					arcadeMenu.SetActive(true);
				}
				else if(hit.transform.gameObject.tag=="ButtonSurvival")
				{
					AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
					string[] texts=new string[3];
					texts[0]=xmlLang.getValue("move");
					texts[1]=xmlLang.getValue("shoot");
					texts[2]=xmlLang.getValue("loading");
					// This builds the instructions object the same way as LevelSelect.load, with
					// the same texts and position, but uses the fixed scene name Survival.
					GameObject tmp=Instantiate(instructions, new Vector3(14.6378f, 3.378652f, -18.47591f), Quaternion.identity) as GameObject;
					tmp.GetComponent<Instructions>().setLanguageText(texts);
					tmp.GetComponent<Instructions>().loadLevel("Survival",this.gameObject);
				}
				else if(hit.transform.gameObject.tag=="ButtonStore")
				{
					AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
					mainMenu.SetActive(false);	
					titleGame.SetActive(false);
					storeMenu.SetActive(true);
					moneyButton.SetActive(true);
				}
			}
		}
	}
}
