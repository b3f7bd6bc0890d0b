/*
 * Handles clicks on the level selection screen. Each left click casts a ray from the main camera
 * through the mouse position, and the object it hits decides the action. A hit on an object tagged
 * BackButton reactivates the main menu and hides this screen. Any other hit is matched by the name
 * of its parent, which picks one of twelve levels, plays the button sound and calls load with that
 * scene name.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {
	public GameObject mainMenu;
	public AudioClip audioButton;
	public LanguageManager xmlLang;
	public GameObject instructions;

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit=new RaycastHit();
			bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if(isHit)
			{
				if(hit.transform.gameObject.tag=="BackButton")
				{
					mainMenu.SetActive(true);	
					this.gameObject.SetActive(false);
				}
				else
				{
					// Matching uses the parent's name, so a click on any child collider under Lvl1
					// through Lvl12 selects that level. Other names match no case and do nothing.
					switch(hit.transform.parent.gameObject.name)
					{
						case "Lvl1":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level1");
							break;
						
						case "Lvl2":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level2");
							break;
						
						case "Lvl3":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level3");
							break;
						
						case "Lvl4":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level4");
							break;
						case "Lvl5":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level5");
							break;
						case "Lvl6":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level6");
							break;
						case "Lvl7":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level7");
							break;
						case "Lvl8":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level8");
							break;
						case "Lvl9":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level9");
							break;
						case "Lvl10":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level10");
							break;
						case "Lvl11":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level11");
							break;
						case "Lvl12":
							AudioSource.PlayClipAtPoint(audioButton, hit.transform.position);
							load("Level12");
							break;
					}
				}
			}	
		}
	}

	void load(string levelName){
		string[] texts=new string[3];

		// The texts are stored in the order move, shoot, loading, and setLanguageText receives
		// them in that index order.
		texts[0]=xmlLang.getValue("move");
		texts[1]=xmlLang.getValue("shoot");
		texts[2]=xmlLang.getValue("loading");
		// Each call creates a new instructions object at the same fixed position MainMenuButtons
		// uses. Its texts are set before loadLevel receives the scene name and this screen's
		// object.
		GameObject tmp=Instantiate(instructions, new Vector3(14.6378f, 3.378652f, -18.47591f), Quaternion.identity) as GameObject;
		tmp.GetComponent<Instructions>().setLanguageText(texts);
		tmp.GetComponent<Instructions>().loadLevel(levelName,this.gameObject);
	}
}
