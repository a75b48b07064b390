/*
 * Runs the main menu scene. On Start it reads saved prefs to spawn theme music, hide season arrows
 * and markers by progress, pick the planet material and show the current lod, language and sound
 * toggles. Each frame Update handles keys and the right mouse button and ramps AudioListener
 * volume toward 0 or 1. It then calls TapSelect, which raycasts each new touch and acts on the hit
 * object's name. Two ints gate most taps so overlapping menus cannot open: popupvalue for the quit
 * popup and smovalue for the SMO panel. Scene loads are delayed one second with Invoke so the
 * cloud or loading animation can play first.
 */
using UnityEngine;



public class mainMenu : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps its value across scene loads; while it is true, Start does not spawn
	/// another music instance when the menu is reopened.
	/// </summary>
	public static bool wasmusic;
	public GameObject[] uchuchchu;
	public int prefs;

	public GameObject popup1;
	public GameObject popup1mini;
	public GameObject popup2mini;
	public GameObject popupLoading;
	public GameObject SMO;
	/// <summary>
	/// 1 while the SMO panel is open and 0 otherwise; only the SMO tap sets and clears it.
	/// </summary>
	private int smovalue = 0;
	/// <summary>
	/// 1 while the quit popup is shown. Escape or the quit tap set it, the no tap clears it, and
	/// season taps need it to be 0.
	/// </summary>
	private int popupvalue = 0;
	public GameObject SMOarrow;
	public GameObject panel1;
	public GameObject panel2;
	/// <summary>
	/// panel1bool and panel2bool track whether panel1 and panel2 are slid in; the st and vd taps
	/// keep at most one of them true.
	/// </summary>
	private bool panel1bool;
	private bool panel2bool;
	public GameObject buttons;
	public GameObject sound_disable;

	public GameObject lod_on;
	public GameObject lod_off;

	public GameObject lan_en;
	public GameObject lan_uz;

	public GameObject[] arrows;

	public GameObject cloudFade;
	public GameObject cloudFadeOut;

	/// <summary>
	/// "en" when the saved language is 0 and "uz" for any other value. It is assigned only in
	/// Start, so a language tap changes the pref but not this string until the menu starts again.
	/// </summary>
	public static string language;

	private int level;

	public static bool fadecontroller;

	/// <summary>
	/// True when a cutscene is started from the 01 or 02 buttons, and false when it is reached by
	/// tapping a season with theme pref 0.
	/// </summary>
	public static bool themevideo;

	public GameObject secondvideolocker;

	void Start () {

		// The sound pref uses 0 for on and 1 for off. Music is spawned only when sound is on and
		// no earlier menu visit already spawned it.
		if(wasmusic == false && PreviewLabs.PlayerPrefs.GetInt("sound") == 0)
		{
			Instantiate(musicprefab, transform.position, transform.rotation);
			wasmusic = true;
		}
		// secondvideolocker stays in place until the secondvideo pref is 1.
		if(PreviewLabs.PlayerPrefs.GetInt("secondvideo") == 1)
		{
			Destroy(secondvideolocker);
		}

		fadecontroller = false;

		Screen.sleepTimeout = 0;
		// This is read before the 0-to-1 default below, so on a first launch level is 0 and the
		// level <= 20 branch runs. The five ranges do not overlap: 80 and up, 61-79, 41-60, 21-40,
		// and 20 or less.
		level = PreviewLabs.PlayerPrefs.GetInt("level");
		// Only 80 and up spawns menuFinishParticle at planet. Example: level 45 matches only the
		// 41-60 branch, which removes arrows[0] and uchuchchu[0].
		if(level >= 80){
			Destroy(arrows[0]);
			Destroy(uchuchchu[0]);
			
			
			Instantiate(menuFinishParticle, planet.transform.position, planet.transform.rotation);
		}
		if(level < 80 && level > 60){
			Destroy(arrows[0]);
			Destroy(uchuchchu[0]);
			
			
		}
		if(level <= 60 && level > 40 ){
			Destroy(arrows[0]);
			Destroy(uchuchchu[0]);
			
			
		}
		// Level 21-40 keeps arrows[1] and uchuchchu[1] and spawns fallFinishParticle. Level 20 or
		// less keeps index 0 of both arrays and removes the object named summer.
		if(level <= 40 && level > 20 ){
			Destroy(arrows[0]);
			Destroy(arrows[3]);
			Destroy(arrows[2]);
			Destroy(uchuchchu[0]);
			Destroy(uchuchchu[2]);
			Destroy(uchuchchu[3]);
			
			Instantiate(fallFinishParticle, planet.transform.position, planet.transform.rotation);
			
		}
		if(level <= 20 ){
			Destroy(GameObject.Find("summer"));
			Destroy(arrows[3]);
			Destroy(arrows[1]);
			Destroy(arrows[2]);
			Destroy(uchuchchu[1]);
			Destroy(uchuchchu[2]);
			Destroy(uchuchchu[3]);
			
			
		}
		
		
		if(PreviewLabs.PlayerPrefs.GetInt ("language") == 0) {
			language = "en";
		} else {
			language = "uz";
		}
		
		// A stored 0 is treated as no progress yet and saved as 1, so later reads start from level
		// 1.
		if (PreviewLabs.PlayerPrefs.GetInt ("level") == 0) {
			PreviewLabs.PlayerPrefs.SetInt ("level", 1);
			PreviewLabs.PlayerPrefs.Flush ();
				}
		
		// lod 0 shows lod_on and 1 shows lod_off. Renderer and collider are toggled together so
		// only the visible button can be hit by the raycast. Any other stored value leaves both as
		// set in the scene.
		if (PreviewLabs.PlayerPrefs.GetInt ("lod") == 0) {
			lod_on.gameObject.renderer.enabled = true;
			lod_on.collider.enabled = true;
			lod_off.gameObject.renderer.enabled = false;
			lod_off.collider.enabled = false;
				} else if (PreviewLabs.PlayerPrefs.GetInt ("lod") == 1) {
			lod_on.gameObject.renderer.enabled = false;
			lod_on.collider.enabled = false;
			lod_off.gameObject.renderer.enabled = true;
			lod_off.collider.enabled = true;	
		}
		
		// The same paired toggle for language: 0 shows lan_en and 1 shows lan_uz.
		if (PreviewLabs.PlayerPrefs.GetInt ("language") == 0) {
			lan_en.gameObject.renderer.enabled = true;
			lan_en.collider.enabled = true;
			lan_uz.gameObject.renderer.enabled = false;
			lan_uz.collider.enabled = false;
				} else if (PreviewLabs.PlayerPrefs.GetInt ("language") == 1) {
			lan_en.gameObject.renderer.enabled = false;
			lan_en.collider.enabled = false;
			lan_uz.gameObject.renderer.enabled = true;
			lan_uz.collider.enabled = true;
		}


		// Level 20 or below uses planet1 and anything higher uses planet2.
		if (level <= 20) {
		planetmain.renderer.sharedMaterial = planet1;
		} else if (level > 20) {
				planetmain.renderer.sharedMaterial = planet2;
				}

		
		// cloudFadeOut survives only when the cloudout pref is nonzero; any tap that hits a
		// collider resets that pref to 0 in TapSelect.
		if(PreviewLabs.PlayerPrefs.GetInt("cloudout") == 0)
		{
			Destroy(cloudFadeOut);
		}

		// sound_disable is visible while sound is off (pref 1).
		if(PreviewLabs.PlayerPrefs.GetInt ("sound") == 1)
		{
			sound_disable.renderer.enabled = true;
		}else if(PreviewLabs.PlayerPrefs.GetInt ("sound") == 0)
		{
			sound_disable.renderer.enabled = false;
		}
	}
	
	public GameObject loadTexture;
	public GameObject musicprefab;
	/// <summary>
	/// Found by name in TapSelect when sound is turned back on.
	/// </summary>
	private GameObject music;
	public string name;
	void Update () {
		// The right mouse button with theme pref 0 plays the cloud fade and loads Cutscene one
		// second later, the same path a season tap takes, but it does not check popupvalue.
		if(Input.GetMouseButtonDown (1) && PreviewLabs.PlayerPrefs.GetInt("theme") == 0)
		{
			cloudFade.animation.Play();

			Invoke("LoadFirst", 1.0f);
		}
		// Escape does the same as the quit button, but only with no popup and the SMO panel
		// closed. Setting popupvalue to 1 stops the held key from firing again on later frames.
		if(Input.GetKey(KeyCode.Escape) && (smovalue == 0) && (popupvalue == 0))
		{
			popup1.animation.Play("popup1in");
			popup1mini.animation.Play("popupMini2in");
			popup2mini.animation.Play("popupMini1in");
			buttons.animation.CrossFade("buttons_out");
			Invoke("YesIdle", 0.5f);
			popupvalue = 1;
		}

		// Space loads SpringLevels at once, skipping the animations and the theme check.
		if(Input.GetKey (KeyCode.Space))
		{
			Application.LoadLevel("SpringLevels");
		}

		// Each frame moves the volume 0.03 in the active direction. From 1.0, a fade down reaches
		// 0 after about 34 frames, where the clamp below stops the ramp.
		if (volumingdown) {
			AudioListener.volume -= 0.03f;
				}
		if (volumingup) {
			AudioListener.volume += 0.03f;	
				}

		// Clamp first, then clear only the flag for the direction that reached its limit.
		if (AudioListener.volume <= 0.0f) {
			AudioListener.volume = 0.0f;
			volumingdown = false;
				} else if (AudioListener.volume >= 1.0f) {
			AudioListener.volume = 1.0f;
			volumingup = false;
		}
		TapSelect();
		}
	void TapSelect()
	{
		// Only touches in their Began phase act, so a held finger triggers once.
		foreach (Touch touch in Input.touches) 
		{
			if(touch.phase == TouchPhase.Began && touch.phase != TouchPhase.Moved)
			{
				// The first collider under the touch decides the action by its GameObject name.
				// Every check below runs, but each one tests a different name.
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform.gameObject.name == "credits")
					{
					
						// The loading popup plays, then LoadCredits changes scenes one second
						// later.
						popupLoading.animation.Play("popupLoadingIn");
						Invoke("LoadCredits", 1.0f);
					}

					if(hit.transform.gameObject.name == "sound")
					{
						buttons.animation.Play("buttons_snd");
						// Turning sound off sets the pref to 1 and ramps the volume down. wasmusic
						// is cleared so a later enable knows to start music again, and
						// sound_disable appears after 0.5 s.
						if(PreviewLabs.PlayerPrefs.GetInt ("sound") == 0)
						{
							PreviewLabs.PlayerPrefs.SetInt("sound", 1);
							volumingdown = true;
							wasmusic = false;
						Invoke("SoundDisable", 0.5f);
						}else if(PreviewLabs.PlayerPrefs.GetInt("sound") == 1)
						{
							// Turning sound on reuses the music clone if it still exists,
							// otherwise spawns a new one, then ramps the volume up.
							PreviewLabs.PlayerPrefs.SetInt("sound", 0);
							music = GameObject.Find("ThemeMusic(Clone)");
							if(wasmusic == false && music != null)
							{
								music.audio.Play();
								wasmusic = true;
								}else if(wasmusic == false && music == null )
									{

									Instantiate(musicprefab, transform.position, transform.rotation);
										wasmusic = true;
								}
							volumingup = true;
							Invoke("SoundEnable", 0.5f);
						}
					}


					// Opens the popup the same way Escape does. YesIdle runs 0.5 s later and
					// switches popup2mini to its idle clip only if the popup is still open.
					if(hit.transform.gameObject.name == "quit" && (smovalue == 0) && (popupvalue == 0))
					{
						popup1.animation.Play("popup1in");
						popup1mini.animation.Play("popupMini2in");
						popup2mini.animation.Play("popupMini1in");
						buttons.animation.CrossFade("buttons_out");
						Invoke("YesIdle", 0.5f);
						popupvalue = 1;
					}
					// Closing the popup clears popupvalue and brings the main buttons back.
					if(hit.transform.gameObject.name == "no" && (smovalue == 0))
					{
						popup1.animation.CrossFade("popup1out", 0.2f);
						popup1mini.animation.CrossFade("popupMini2out", 0.2f);
						popup2mini.animation.CrossFade("popupMini1out",0.2f);
						popupvalue = 0;
						buttons.animation.CrossFade("buttons_in", 0.2f);
					}
					if(hit.transform.gameObject.name == "yes" && (smovalue == 0))
					{

						// Flush before quitting so pending pref changes reach storage.
						PreviewLabs.PlayerPrefs.Flush();
						Application.Quit();
					}
					// spring and spring1 both open the spring season. With theme pref 0 the
					// cutscene plays first and themevideo is false; otherwise the loading popup
					// shows and LoadSpring runs after one second. Summer, fall and winter follow
					// the same pattern.
					if((hit.transform.gameObject.name == "spring" && popupvalue == 0) || (hit.transform.gameObject.name == "spring1" && popupvalue == 0))
					{
						if(PreviewLabs.PlayerPrefs.GetInt("theme") == 0)
						{
							cloudFade.animation.Play();
							volumingdown = true;
							themevideo = false;
							Invoke("LoadFirst", 1.0f);
						}else{

						popupLoading.animation.Play ("popupLoadingIn");
						// popupvalue is already 0 here. The smovalue test skips buttons_out while
						// the SMO panel is open, because opening it already moved the buttons out.
						if(popupvalue == 0 && smovalue == 0)
							{
							buttons.animation.CrossFade("buttons_out");
							}
						Invoke("LoadSpring", 1.0f);

					}


					}
					if((hit.transform.gameObject.name == "summer" && popupvalue == 0) || (hit.transform.gameObject.name == "summer1" && popupvalue == 0))
					{
						if(PreviewLabs.PlayerPrefs.GetInt("theme") == 0)
						{
							cloudFade.animation.Play();
							themevideo = false;
							volumingdown = true;
							Invoke("LoadFirst", 1.0f);
						}else{							popupLoading.animation.Play("popupLoadingIn");
							if(popupvalue == 0 && smovalue == 0)
							{
								buttons.animation.CrossFade("buttons_out");
							}
							Invoke("LoadSummer", 1.0f);
						}
					}
					if(hit.transform.gameObject.name == "fall" && popupvalue == 0)
					{
						if(PreviewLabs.PlayerPrefs.GetInt("theme") == 0)
						{
							cloudFade.animation.Play();
							themevideo = false;
							volumingdown = true;
							Invoke("LoadFirst", 1.0f);
						}else{
							popupLoading.animation.Play("popupLoadingIn");
							if(popupvalue == 0 && smovalue == 0)
							{
								buttons.animation.CrossFade("buttons_out");
							}
							Invoke("LoadFall", 1.0f);
						}
					}
					if(hit.transform.gameObject.name == "winter" && popupvalue == 0)
					{
						if(PreviewLabs.PlayerPrefs.GetInt("theme") == 0)
						{
							cloudFade.animation.Play();
							themevideo = false;
							volumingdown = true;
							Invoke("LoadFirst", 1.0f);
						}else{
							popupLoading.animation.Play("popupLoadingIn");
							if(popupvalue == 0 && smovalue == 0)
							{
								buttons.animation.CrossFade("buttons_out");
							}
							Invoke("LoadWinter", 1.0f);
						}
					}

					// The first tap opens the SMO panel and hides the buttons. A second tap closes
					// it, restores the buttons and slides out whichever panel was in. The else-if
					// stops the tap that sets smovalue to 1 from also closing the panel.
					if(hit.transform.gameObject.name == "SMO" && (smovalue == 0) && (popupvalue == 0))
					{

						SMO.animation.Play("SMOin");
						SMOarrow.animation.Play("SMOarrow_back");
						smovalue = 1;
						buttons.animation.CrossFade("buttons_out");
					}else if(hit.transform.gameObject.name == "SMO" && smovalue == 1 && (popupvalue == 0))
					{
						SMO.animation.Play("SMOout");
						smovalue = 0;
						SMOarrow.animation.Play("SMOarrow_front");
						buttons.animation.CrossFade("buttons_in");
						if(panel1bool == true)
						{
							panel1.animation.Play("panel_out");
							panel1bool = false;
						}
						if(panel2bool == true)
						{
							panel2.animation.Play("panel_out");
							panel2bool = false;
						}
					}

					// fb and tw open external pages through Application.OpenURL.
					if(hit.transform.gameObject.name == "fb")
					{
						Application.OpenURL("http://www.facebook.com/examplestudiogame");
					}
					if(hit.transform.gameObject.name == "tw")
					{
						Application.OpenURL("http://www.twitter.com/examplestudiogame");
					}
					if(hit.transform.gameObject.name == "st")
					{
						// st and vd each toggle their own panel and slide out the other, so at
						// most one panel is in at a time.
						if(panel1bool == false)
						{
							panel1.animation.Play("panel_in");
							panel1bool = true;
							if(panel2bool == true)
							{
								panel2.animation.Play("panel_out");
								panel2bool = false;
							}
						}else{
							panel1.animation.Play("panel_out");
							panel1bool = false;
						}
					}
					if(hit.transform.gameObject.name == "vd")
					{
						if(panel2bool == false)
						{
							panel2.animation.Play("panel_in");
							panel2bool = true;
							if(panel1bool == true)
							{
								panel1.animation.Play("panel_out");
								panel1bool = false;
							}
						}else{
							panel2.animation.Play("panel_out");
							panel2bool = false;
						}
					}

					// loon switches to the state Start shows for lod 1 and flushes at once; looff
					// restores the lod 0 state.
					if(hit.transform.gameObject.name == "loon")
					{
						lod_off.gameObject.renderer.enabled = true;
						lod_off.collider.enabled = true;
						lod_on.collider.enabled = false;
						lod_on.gameObject.renderer.enabled = false;
						PreviewLabs.PlayerPrefs.SetInt("lod", 1);
						PreviewLabs.PlayerPrefs.Flush();
					}
					if(hit.transform.gameObject.name == "looff")
					{
						lod_off.gameObject.renderer.enabled = false;
						lod_off.collider.enabled = false;
						lod_on.gameObject.renderer.enabled = true;
						lod_on.collider.enabled = true;
						PreviewLabs.PlayerPrefs.SetInt("lod", 0);
						PreviewLabs.PlayerPrefs.Flush();
					}
					// laen switches to language 1, matching what Start shows for that value; lauz
					// restores language 0.
					if (hit.transform.gameObject.name == "laen") {
						lan_uz.gameObject.renderer.enabled = true;
						lan_uz.collider.enabled = true;
						lan_en.collider.enabled = false;
						lan_en.gameObject.renderer.enabled = false;
						PreviewLabs.PlayerPrefs.SetInt ("language", 1);
						PreviewLabs.PlayerPrefs.Flush ();
						} 

					if(hit.transform.gameObject.name == "lauz")
					{
						lan_uz.gameObject.renderer.enabled = false;
						lan_uz.collider.enabled = false;
						lan_en.gameObject.renderer.enabled = true;
						lan_en.collider.enabled = true;
						PreviewLabs.PlayerPrefs.SetInt("language", 0);
						PreviewLabs.PlayerPrefs.Flush();
					} 
					// 01 and 02 play their cutscenes directly with themevideo true, unlike season
					// taps, which set it to false.
					if(hit.transform.gameObject.name == "01")
					{
						cloudFade.animation.Play();
						themevideo = true;
						Invoke("LoadFirst", 1.0f);
					}
					if(hit.transform.gameObject.name == "02")
					{
						cloudFade.animation.Play();
						themevideo = true;
						Invoke("LoadSecond", 1.0f);
					}
					// This runs for any hit collider, whatever its name. The first tap after
					// cloudout is set to 1 resets it to 0, so the next menu Start destroys
					// cloudFadeOut.
					if(PreviewLabs.PlayerPrefs.GetInt("cloudout") == 1)
					{
						PreviewLabs.PlayerPrefs.SetInt("cloudout", 0);
						PreviewLabs.PlayerPrefs.Flush();
					}
					
				}
			}
		}
	}
	void YesIdle()
	{
		// Checked because the no button may have closed the popup during the 0.5 s delay.
		if(popupvalue == 1)
		{
			popup2mini.animation.CrossFade("popupMiniYesIdle");
		}
	}
	void LoadSpring ()
	{
		Application.LoadLevel("SpringLevels");
	}
	void LoadSummer ()
	{
		Application.LoadLevel("SummerLevelsLocked");
	}
	void LoadFall ()
	{
		Application.LoadLevel("FallLevelsLocked");
	}
	void LoadWinter ()
	{
		Application.LoadLevel("WinterLevelsLocked");
	}
	/// <summary>
	/// Called for season taps with theme pref 0, for the 01 button and for the right mouse button.
	/// </summary>
	void LoadFirst ()
	{
		Application.LoadLevel("Cutscene");
	}
	void LoadSecond ()
	{
		Application.LoadLevel("Cutscene2");
	}
	/// <summary>
	/// SoundEnable and SoundDisable run 0.5 s after the sound tap, letting buttons_snd play before
	/// the icon changes.
	/// </summary>
	void SoundEnable ()
	{
		sound_disable.renderer.enabled = false;
	}
	void SoundDisable ()
	{
		sound_disable.renderer.enabled = true;
	}
	void LoadCredits ()
	{
		Application.LoadLevel("Credits");
	}

	/// <summary>
	/// Spawned at planet's position in Start, for level 80 and up and for level 21-40.
	/// </summary>
	public GameObject menuFinishParticle;
	public GameObject fallFinishParticle;
	public GameObject planet;
	/// <summary>
	/// planetmain gets planet1 or planet2 as its shared material, based on level.
	/// </summary>
	public GameObject planetmain;


	public Material planet1;
	public Material planet2;
	
	public static bool thememusicplaying;
	/// <summary>
	/// Ramp flags read by Update. The sound and season taps set them, and Update clears each one
	/// when the volume reaches its limit.
	/// </summary>
	bool volumingdown;
	bool volumingup;
	}
