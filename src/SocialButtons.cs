/*
 * Opens an external web page when a left click's ray from the main camera hits an object tagged
 * Facebook, Google+ or Rate. A hit with any other tag is ignored.
 */
using UnityEngine;

public class SocialButtons : MonoBehaviour {
	void Start(){
		
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit=new RaycastHit();
			bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if(isHit)
			{
				if(hit.transform.gameObject.tag=="Facebook")
				{
					Application.OpenURL("https://www.facebook.com/ExampleStudio");
				}
				else if(hit.transform.gameObject.tag=="Google+")
				{
					Application.OpenURL("https://plus.google.com/000000000000000000000/posts?hl=en");
				}
				else if(hit.transform.gameObject.tag=="Rate")
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				}
			}
		}
	}
}
