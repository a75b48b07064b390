/*
 * Plays a timed cutscene. Start clears the menu music flags, removes any surviving theme music
 * object and shows the mesh for the stored language. It also schedules LoadNext after time1
 * seconds, which loads the intro or the level menu depending on mainMenu.themevideo. Escape skips
 * straight to the intro.
 */
using UnityEngine;

public class cutscene : MonoBehaviour {

public GameObject uzbMesh;
public GameObject engMesh;
public int time1;
private GameObject music;

	void Start () {
		mainMenu.wasmusic = false;
		mainMenu.thememusicplaying = false;
		AudioListener.volume = 1f;
		music = GameObject.Find("ThemeMusic(Clone)");
		if(music != null){
			Destroy(music);	
		}
		// Reaching Cutscene2 stores the "secondvideo" flag and flushes it right away.
		if(Application.loadedLevelName == "Cutscene2"){
			PreviewLabs.PlayerPrefs.SetInt("secondvideo",1);
			PreviewLabs.PlayerPrefs.Flush();	
		}
		mainMenu.fadecontroller = true;
		Invoke("LoadNext",time1);
		Screen.sleepTimeout = 0;
		if(PreviewLabs.PlayerPrefs.GetInt("language") == 0){
			uzbMesh.renderer.enabled = false;
			engMesh.renderer.enabled = true;
		}
		else{
				uzbMesh.renderer.enabled = true;
				engMesh.renderer.enabled = false;
		}
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("Intro");
		}
	}
	
		void OnGUI(){

	}
	void LoadNext(){
		if(mainMenu.themevideo){
		Application.LoadLevel("Intro");
		}
		else {
			Application.LoadLevel("SpringLevels");
		}
	}
}
