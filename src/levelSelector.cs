/*
 * Level menu. It starts the menu music once when sound is on. A tap on any object not named "lock"
 * plays the loading popup, fades the volume and loads the scene of that name one second later.
 * Escape returns to the intro.
 */
using UnityEngine;

public class levelSelector : MonoBehaviour {
public GameObject popupLoading;
public string[] levels;
private string currentTouchedName;
public GameObject fade;
private bool volumingdown;
private bool volumingup;
public GameObject musicprefab;
private GameObject music;

	void Start () {
		if(!mainMenu.wasmusic && PreviewLabs.PlayerPrefs.GetInt("sound") == 0){
		Instantiate(musicprefab,transform.position,transform.rotation);
		mainMenu.wasmusic = true;
		}
		// The fade object is removed on SpringLevels with a nonzero stored theme unless
		// fadecontroller is set; the cutscene sets it and gameController clears it.
		if(Application.loadedLevelName == "SpringLevels" &&
			PreviewLabs.PlayerPrefs.GetInt("theme") != 0 && !mainMenu.fadecontroller){
			Destroy(fade);
		}
		Screen.sleepTimeout = 0;
	}
	
	void Update () {
		TapSelect();
		if(Input.GetKeyDown(KeyCode.Escape)){
				popupLoading.animation.Play();
				Invoke("LoadIntro",1f);
			}
		if(volumingdown){
		// At 0.03 per frame, fading from 1 to 0 takes 34 frames; the checks below clamp the volume
		// and stop the ramp.
		AudioListener.volume -= 0.03f;	
		}
		if(volumingup){
			AudioListener.volume += 0.03f;		
		}
		if(AudioListener.volume <= 0f){
			AudioListener.volume = 0f;
			volumingdown = false;
		}
		else if(AudioListener.volume >= 1f){
			AudioListener.volume = 1f;
			volumingup = false;
		}
	}
	void TapSelect(){
		foreach(Touch touch in Input.touches){
				if(touch.phase == TouchPhase.Began){
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit info;
					if(Physics.Raycast(ray,out info)){
						if(info.transform.gameObject.name != "lock"){
						// This name becomes the scene name in LoadTouchedLevel, so each selectable
						// object must be named after a scene in the build.
						currentTouchedName = info.transform.gameObject.name;
				popupLoading.animation.Play();
				volumingdown = true;
				mainMenu.thememusicplaying = false;
				Invoke("LoadTouchedLevel",1f);
						}
					}

				}
		}
	}
	void LoadTouchedLevel(){
		music = GameObject.Find("ThemeMusic(Clone)");
		// Clearing wasmusic lets the next menu visit create a fresh music object.
		mainMenu.wasmusic = false;
		if(music != null){
			Destroy(music);	
		}
		Application.LoadLevel(currentTouchedName);
	}
	void LoadIntro(){
		Application.LoadLevel("Intro");
	}
}
