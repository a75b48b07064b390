/*
 * Shows English or Uzbek artwork on the credits screen at start. It then casts a physics ray for
 * each new touch and opens a web page chosen by the name of the object hit. The stored "language"
 * setting picks the artwork: 0 gives the English textures, and any other value gives the Uzbek
 * ones.
 */
using UnityEngine;

public class creditslanguage : MonoBehaviour {

/// <summary>
/// These materials are assets shared by reference, so setting mainTexture here changes every
/// renderer that uses them, not just this object.
/// </summary>
public Material mater;
public Texture uz;
public Texture en;

public Material materOver;
public Texture uzOver;
public Texture enOver;

	void Start () {
		// Any value other than 0 falls through to the Uzbek textures, not only 1.
		if (PreviewLabs.PlayerPrefs.GetInt("language") == 0){
			mater.mainTexture = en;
			materOver.mainTexture = enOver;
		}
		else{
			materOver.mainTexture = uzOver;
			mater.mainTexture = uz;
		}
	}
	
	void Update () {
		TapSelect();
	}

	void TapSelect(){
		foreach(Touch touch in Input.touches){
				// Only touches in the Began phase count, so a held finger opens a page once rather
				// than every frame.
				if(touch.phase == TouchPhase.Began){
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit info;
					if(Physics.Raycast(ray,out info)){
						// Matching uses the exact GameObject name, so renaming a credit object in
						// the scene cuts off its link. One hit has one name, so at most one page
						// opens per touch.
						if (info.transform.gameObject.name == "credit1"){
						Application.OpenURL("http://www.twitter.com/credits_person1");
							}
						if (info.transform.gameObject.name == "credit2"){
						Application.OpenURL("http://www.twitter.com/credits_person2");
							}
						if (info.transform.gameObject.name == "credit3"){
						Application.OpenURL("http://www.twitter.com/credits_person3");
							}
						if (info.transform.gameObject.name == "credit4"){
						Application.OpenURL("http://www.twitter.com/credits_person4");
							}
						if (info.transform.gameObject.name == "credit5"){
						Application.OpenURL("http://www.twitter.com/credits_person5");
							}
						if (info.transform.gameObject.name == "credit6"){
						Application.OpenURL("http://www.facebook.com/credits.person6");
							}
						if (info.transform.gameObject.name == "credit7"){
						Application.OpenURL("http://www.twitter.com/credits_person7");
							}						
						if (info.transform.gameObject.name == "credit8"){
						Application.OpenURL("http://www.twitter.com/credits_person8");
							}
						if (info.transform.gameObject.name == "credit9"){
						Application.OpenURL("http://www.twitter.com/credits_person9");
							}						
						if (info.transform.gameObject.name == "credit10"){
						Application.OpenURL("http://www.twitter.com/credits_person10");
							}
						if (info.transform.gameObject.name == "credit11"){
						Application.OpenURL("http://www.twitter.com/credits_person11");
							}
						if (info.transform.gameObject.name == "credit12"){
						Application.OpenURL("http://www.facebook.com/credits.person12");
							}
					}		
				}
		}
	}

}
