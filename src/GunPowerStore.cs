/*
 * Runs a paged store over ten items numbered 1 to 10. Each item has an owned flag in achivN, a
 * price in achivPriceN, and text from LanguageManager keys achiv_titleN and achiv_descN. On each
 * mouse click, Update raycasts from the main camera and acts on the tag that was hit: it returns
 * to the main menu, pages between items, or buys. A purchase spends TotalScore and reports the
 * matching achievement through Achievements.
 */
using UnityEngine;

public class GunPowerStore : MonoBehaviour {


		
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
		/// Index of the shown item, kept in the range 1 to 10 by the wrapping in Update.
		/// </summary>
		int powerPos=1;
	
	void Start () {
		if (PlayerPrefs.GetInt("achiv"+powerPos)!=0){
			checkIcon.SetActive(true);
			priceObject.SetActive(false);
		}
		else{
			checkIcon.SetActive(false);
			priceObject.SetActive(true);
		}

		title.text = xmlLang.getValue("achiv_title"+powerPos);
		desc.text = xmlLang.getValue("achiv_desc"+powerPos);
		priceText.text = ""+PlayerPrefs.GetInt("achivPrice"+powerPos);
	
	}	
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
				
			RaycastHit hit = new RaycastHit();
			bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
				if(isHit){
					if (hit.transform.gameObject.tag=="BackButton"){
						AudioSource.PlayClipAtPoint(audioBack , hit.transform.position);
						mainMenu.SetActive(true);
						gameObject.SetActive(false);
					}

					if (hit.transform.gameObject.tag=="BackShip"){
						AudioSource.PlayClipAtPoint(audioArrow , hit.transform.position);
						powerPos--;
						// Paging wraps: from item 1, decrementing gives 0, which becomes 10.
						if (powerPos==0){
							powerPos=10;
						}

						title.text = xmlLang.getValue("achiv_title"+powerPos);
						desc.text = xmlLang.getValue("achiv_desc"+powerPos);
						priceText.text = ""+PlayerPrefs.GetInt("achivPrice"+powerPos);

						if (PlayerPrefs.GetInt("achiv"+powerPos)!=0){
							checkIcon.SetActive(true);
							priceObject.SetActive(false);
						}
						else{
							checkIcon.SetActive(false);
							priceObject.SetActive(true);
						}


					}
					else if (hit.transform.gameObject.tag=="NextShip"){

						AudioSource.PlayClipAtPoint(audioArrow , hit.transform.position);
						powerPos++;
						// From item 10, incrementing gives 11, which becomes 1.
						if (powerPos==11){
							powerPos=1;
						}

						title.text = xmlLang.getValue("achiv_title"+powerPos);
						desc.text = xmlLang.getValue("achiv_desc"+powerPos);
						priceText.text = ""+PlayerPrefs.GetInt("achivPrice"+powerPos);

						if (PlayerPrefs.GetInt("achiv"+powerPos)!=0){
							checkIcon.SetActive(true);
							priceObject.SetActive(false);
						}
						else{
							checkIcon.SetActive(false);
							priceObject.SetActive(true);
						}
					}
					else if (hit.transform.gameObject.tag=="BuyButton"){
						// A purchase is possible only while the check icon is hidden, that is,
						// while the shown item's flag is 0.
						if (!checkIcon.activeInHierarchy){
						
						// The price is parsed back from the displayed text. For example,
						// TotalScore 500 with price 300 leaves 200 and the purchase goes ahead,
						// while price 600 gives -100 and the click does nothing.
						int newScore = PlayerPrefs.GetInt("TotalScore")-int.Parse(priceText.text);
							if (newScore>=0){
							AudioSource.PlayClipAtPoint(audioBuy , hit.transform.position);
							// The flag must be set before unlockAchievement runs, because the
							// string overload returns early while the flag is 0.
							PlayerPrefs.SetInt("achiv"+powerPos,1);
							Achievements ach = new Achievements();
							ach.unlockAchievement("achiv"+powerPos);
							checkIcon.SetActive(true);
							priceObject.SetActive(false);

							PlayerPrefs.SetInt("TotalScore",newScore);
							

							}
						}
					}
				}
		}
	}
}
