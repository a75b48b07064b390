/*
 * Runs a single level. Start resets the shared static state and copies the inspector targets into
 * static counters that the finish triggers decrement. Update watches those counters for a win and
 * handles Escape and R. OnGUI draws the score, the stored best score and a pause button sized by
 * screen width. Winning is reached only through a delayed Invoke from Update. Static fields
 * outlive scene loads, so other scripts see the previous level's values until Start resets them.
 */
using UnityEngine;

public class gameController : MonoBehaviour {

public int win;
public int birdWin;
public int catWin;
public int bunnyWin;
/// <summary>
/// Copied from the inspector targets in Start; a counter at zero or below means that goal is met.
/// </summary>
public static int winningCount;
public static int birdCount;
public static int catCount;
public static int bunnyCount;
public GameObject popupLoading;
public GameObject highScorePopup;
public GameObject winnerPopup;
public GameObject pausePopup;
public GameObject helpPopup;
public string prevLevel;
public static bool winningMode;
public AudioClip finishWinning;
/// <summary>
/// The value 0 means sound on and sets AudioListener.volume to 1; any other value mutes it.
/// </summary>
public static int sound;
public static int score;
public static int allscore;
public GUIStyle style;
public GUIStyle styleblack;
public GUIStyle restStyle;
public GUIStyle style2;
public GUIStyle style2black;
/// <summary>
/// Scoring scripts set this to the amount they last added; Start zeroes it.
/// </summary>
public static int currentAddedScore;
public Rect restartMin;
public Rect restartMid;
public Rect restartMax;
public GameObject particleTransform1;
public GameObject particleTransform2;
public GameObject particleTransform3;
public GameObject finishParticle;
public GameObject environment;
public GameObject environment1;
public GameObject tutorial;
public string currentLevelName;
private GameObject music;
public static bool pausemode;
private int currentlevelscore;
private int language;
private GameObject thememusic;

	void Start () {
		thememusic = GameObject.Find("ThemeMusic(Clone)");
		if(thememusic){
			Destroy(thememusic);	
		}
		language = PreviewLabs.PlayerPrefs.GetInt("language");
		// The key is built from the scene name: a scene named Level3 reads "levelLevel3score".
		currentlevelscore = PreviewLabs.PlayerPrefs.GetInt("level" + Application.loadedLevelName + "score");
		mainMenu.fadecontroller = false;
		Screen.sleepTimeout = 0;
	allscore = PreviewLabs.PlayerPrefs.GetInt("allscore");	
	sound = PreviewLabs.PlayerPrefs.GetInt("sound");
	if(sound == 0){
		AudioListener.volume = 1f;
	}
	else {
		AudioListener.volume = 0f;
	}
	winningMode = false;
	pausemode = false;
	score = 0;
	currentAddedScore = 0;
	if(sound == 0){
		audio.Play();
	}
		
	winningCount = win;
	birdCount = birdWin;
	catCount = catWin;
	bunnyCount = bunnyWin;
	// When the stored "lod" value is 1, both environment objects are removed from the scene.
	if(PreviewLabs.PlayerPrefs.GetInt("lod") == 1){
		Destroy(environment);
		Destroy(environment1);
	}
	}
	
	void Update () {
		// Uses GetKey rather than GetKeyDown, so holding R requests the reload on every frame
		// until the scene changes.
		if(Input.GetKey(KeyCode.R))
		{
		Application.LoadLevel(Application.loadedLevel);
		}
			if(Input.GetKeyDown(KeyCode.Escape)){
				// Escape first closes an open pause menu. Otherwise it plays the loading popup and
				// returns to prevLevel after one second.
				if(pausemode){
					pausePopup.animation.Play("pauseMenuOut");
					pausemode = false;
				}
				else{
				popupLoading.animation.Play("popupLoadingIn");
				Invoke("PreviousLevel",1);	
			}
			}
		// Win requires every counter at or below zero and no lose shown (winningMode); -100 is the
		// sentinel set after a win so this block runs only once.
		if(!winningMode && winningCount <= 0 && winningCount > -100 && birdCount <= 0 && birdCount > -100
			&& catCount <= 0 && catCount > -100 && bunnyCount > -100 & bunnyCount <= 0){
					// The one-second delay lets the finish particles and the win sound play before
					// the popups appear.
					Invoke("Winning",1f);
					if(particleTransform1 != null){
					Instantiate(finishParticle,particleTransform1.transform.position,particleTransform1.transform.rotation);
				}
					if(particleTransform2 != null){
					Instantiate(finishParticle,particleTransform2.transform.position,particleTransform2.transform.rotation);
				}
					if(particleTransform3 != null){
					Instantiate(finishParticle,particleTransform3.transform.position,particleTransform3.transform.rotation);
				}
					if(sound == 0){
					audio.PlayOneShot(finishWinning);
				}
					winningCount = -100;
		}

	}
	void OnGUI(){
		if(!winningMode && !pausemode){
		// Each number is drawn twice: a dark copy one pixel offset, then the main style on top,
		// giving a shadow.
		GUI.Label(new Rect(Screen.width-419,16,400,50),"" + score,styleblack);
		GUI.Label(new Rect(Screen.width-420,15,400,50),"" + score,style);
		// The best-score row shows only once a stored best above 0 exists. Language 0 labels it in
		// English and 1 in Uzbek; other values draw no row.
		if(currentlevelscore > 0){
			if(language == 0){
		GUI.Label(new Rect(Screen.width-419,36,400,50),"high score:",style2black);
		GUI.Label(new Rect(Screen.width-419,51,400,50),"" + currentlevelscore,style2black);
		GUI.Label(new Rect(Screen.width-420,35,400,50),"high score:",style2);
		GUI.Label(new Rect(Screen.width-419,50,400,50),"" + currentlevelscore,style2);
			}
			if(language == 1){
		GUI.Label(new Rect(Screen.width-419,36,400,50),"yuqori hisob:",style2black);
		GUI.Label(new Rect(Screen.width-419,51,400,50),"" + currentlevelscore,style2black);
		GUI.Label(new Rect(Screen.width-420,35,400,50),"yuqori hisob:",style2);
		GUI.Label(new Rect(Screen.width-419,50,400,50),"" + currentlevelscore,style2);
			}
		}
		}
		if(!pausemode){
	// Width picks the pause button rectangle: 800 and above uses restartMax, 600 to 799 uses
	// restartMid, and below 600 uses restartMin.
	if(Screen.width >= 800){
		if(!winningMode && GUI.Button(restartMax,"",restStyle)){		
				pausePopup.animation.CrossFade("pauseMenuIn");
				pausemode = true;
			if(helpPopup != null){
				helpPopup.animation.Play("help_out");	
			}
		}
	}
	else if(Screen.width < 800 && Screen.width >= 600){
		if(!winningMode && GUI.Button(restartMid,"",restStyle)){		
				pausePopup.animation.CrossFade("pauseMenuIn");
				pausemode = true;
			if(helpPopup != null){
				helpPopup.animation.Play("help_out");	
			}
		}
	}
	else if(Screen.width < 600){
		if(!winningMode && GUI.Button(restartMin,"",restStyle)){		
				pausePopup.animation.CrossFade("pauseMenuIn");
				pausemode = true;
			if(helpPopup != null){
				helpPopup.animation.Play("help_out");	
			}
		}
	}
	}
}
	void PreviousLevel(){
		Application.LoadLevel(prevLevel);
	}
	void Winning(){
		if(pausemode){			
			pausePopup.animation.Play("pauseMenuOut");
			pausemode = false;
		}
		winningMode = true;
		// A stored score of 1 or more plays the high score and winner popups together; otherwise
		// only winnerPopup_inself plays.
		if(PreviewLabs.PlayerPrefs.GetInt("level" + Application.loadedLevelName +
		"score") >= 1){
			highScorePopup.animation.Play("highScore_in");
			winnerPopup.animation.Play("winnerPopup_in");
		}
		else{
			winnerPopup.animation.Play("winnerPopup_inself");
		}
		if(helpPopup != null){
			helpPopup.animation.Play("help_out");	
		}
	}
}
