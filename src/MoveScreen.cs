/*
 * Drives one level scene. Arrow keys and one-finger drags pan targetItem, and a released drag
 * leaves it spinning while that spin slows down. Each physics step clamps its position to the four
 * camera limits. Short taps are raycast from the main camera and handled according to the hit
 * object's name: they break fruit, swap meshes, drive popups, toggle sound, restart, quit or
 * advance. Score, pause, winning and sound state is shared through gameController's static fields
 * and saved with PlayerPrefs plus Flush. Invoke delays scene loads and sound switches so popup
 * animations and the music fade can play first.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MoveScreen : MonoBehaviour {

	public GameObject musicTransform;
	/// <summary>
	/// Drag actual object in inspector.
	/// </summary>
	public GameObject musicFind;
	public  GameObject targetItem;
	public GameObject bgTheme;
	public GameObject bgThemeDepth;

	/// <summary>
	/// Скорость вращения объекта
	/// </summary>
	public  float rotationRate = 0.5f;
	
	
	private  Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Продолжительность инерции
	/// </summary>
	private float inertiaDuration = 0.5f;
	/// <summary>
	/// Seconds for a released spin to slow to zero; FixedUpdate divides elapsed time by it.
	/// </summary>
	private float itemInertiaDuration = 1f;
	private float timeTouchPhaseEnded;
	/// <summary>
	/// Time.time of the last release that followed a drag; the spin slowdown is measured from it.
	/// </summary>
	private float itemTimeTouchPhaseEnded = 0.5f;
	private bool wasRotating;
	private float scrollVelocity;
	private float rotateVelocityX;
	private float rotateVelocityY;

	public Camera GUICamera;

	public RaycastHit hit;

	public GameObject dynamicMesh1;
	public GameObject staticMeshDist;

	public GameObject ambient;

	public AudioClip fruitBreak;

	/// <summary>
	/// Seconds of drag in the current touch, added in FixedUpdate and reset by TouchNull; TapSelect
	/// ignores releases once it reaches 0.2.
	/// </summary>
	private float touchingTime;
	/// <summary>
	/// When false, drags in FixedUpdate leave targetItem where it is, but the arrow keys still move
	/// it.
	/// </summary>
	public bool moveEnabled;

	/// <summary>
	/// Bounds on targetItem's world x and y, enforced at the end of every FixedUpdate.
	/// </summary>
	public float CameraXlimit;
	public float CameraYlimit;
	public float CameraMinusXlimit;
	public float CameraMinusYlimit;

	private int layerMask = 260;

	public GameObject popupLoading;
	public GameObject popupWinner;
	public GameObject popupHigh;
	public GameObject marketPopup;
	public GameObject pausePopup;
	public GameObject helpPopup;
	public GameObject sound_disable;

	/// <summary>
	/// Scene name loaded by PreviousLevel after a "quit" tap.
	/// </summary>
	public string prevLevel;

	/// <summary>
	/// Amount added to gameController.allscore by "next" and "restart"; set only when the level
	/// score beats the stored best.
	/// </summary>
	private int masofascore;
	private int score;

	public GameObject tutorial;

	private bool volumingdown;
	private bool volumingup;
	private bool thisfree;
	
	void Start () 
	{
		// Music starts silent with volumingup set, so Update ramps it up in 0.01 steps.
		audio.volume = 0f;
		volumingup = true;
		AudioListener.volume = 0f;
	
		// A "sound" pref of 0 means sound on, so the disabled overlay stays hidden and the listener
		// is unmuted.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			sound_disable.renderer.enabled = false;
			AudioListener.volume = 1f;
		}else{
			sound_disable.renderer.enabled = true;
		}
		
		layerMask = ~layerMask;
		// Entering scene "1" stores theme 1.
		if(Application.loadedLevelName == "1") {
			PlayerPrefs.SetInt("theme", 1);
			PlayerPrefs.Flush();
		}
		// helpPopup is optional, so every use of it checks for null.
		if(helpPopup != null)
		{
			helpPopup.animation.Play("help_in");
			helpPopup.animation.CrossFade("help_idle");
		}
	    
	}



	
	// Update is called once per frame
	void Update () 
	{

		// Arrow keys pan at 5 world units per second and ignore moveEnabled and winningMode.
		if(Input.GetKey(KeyCode.UpArrow)) {
			targetItem.transform.Translate(Vector3.up * Time.deltaTime * 5, Space.World);
		}
		
		if(Input.GetKey(KeyCode.DownArrow)) {
			targetItem.transform.Translate(-Vector3.up * Time.deltaTime * 5, Space.World);
		}
		
		if(Input.GetKey(KeyCode.RightArrow)) {
			targetItem.transform.Translate(Vector3.right * Time.deltaTime * 5, Space.World);
		}
		
		if(Input.GetKey(KeyCode.LeftArrow)) {
			targetItem.transform.Translate(-Vector3.right * Time.deltaTime * 5, Space.World);
		}
		
		TapSelect ();

		score = gameController.score;

		// Fade runs once per frame: up 0.01 to a cap of 0.6 (60 frames from silence), down 0.03 to
		// 0 (20 frames from the cap); each flag clears at its limit.
		if(volumingdown)audio.volume -= 0.03f;
		if(volumingup)audio.volume += 0.01f;

		if(audio.volume <= 0f) {
			audio.volume = 0f;
			volumingdown = false;
		}else if(audio.volume >= 0.6f) {
			audio.volume = 0.6f;
			volumingup = false;
		}
		
		}//update





void TapSelect ()
{
	// Every ended touch in the frame is raycast separately, so two fingers lifting together can
	// trigger two actions.
	foreach(Touch touch in Input.touches) { 
			// Counts as a tap only if the drag time is under 0.2 s. TouchNull resets the time 0.1
			// s after release, so this frame still sees the total for the whole touch.
			if(touch.phase == TouchPhase.Ended && touchingTime < 0.2f) {
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit desthit;
				if(Physics.Raycast(ray, out desthit)) {
					// A "delete" object is replaced by a dynamicMesh1 instance with the same
					// position and rotation; "staticdelete" works the same with staticMeshDist.
					// Neither works in winningMode.
					if(desthit.transform.gameObject.name == "delete" && !gameController.winningMode) {
						Destroy(desthit.transform.gameObject);
						Instantiate(dynamicMesh1,desthit.transform.position,desthit.transform.rotation);
						
					}

					if(desthit.transform.gameObject.name == "staticdelete" && !gameController.winningMode) {
						Destroy(desthit.transform.gameObject);
						Instantiate(staticMeshDist,desthit.transform.position,desthit.transform.rotation);
					}
					
					// Fruit objects break even in winningMode; the break clip plays only when
					// gameController.sound is 0.
					if(desthit.transform.gameObject.name == "apelsin"||desthit.transform.gameObject.name == "apelsin2"||desthit.transform.gameObject.name == "banana"||desthit.transform.gameObject.name == "grenade"||desthit.transform.gameObject.name == "kiwi"||desthit.transform.gameObject.name == "Olcha"||desthit.transform.gameObject.name == "popl"||desthit.transform.gameObject.name == "qovoq"||desthit.transform.gameObject.name == "qovun"||desthit.transform.gameObject.name == "qulpnoy"||desthit.transform.gameObject.name == "tarvuz"||desthit.transform.gameObject.name == "tarvuz2")
					{
						Destroy(desthit.transform.gameObject);
						if(gameController.sound == 0)audio.PlayOneShot(fruitBreak);
					}
					// удаляет цепь
					if(desthit.transform.gameObject.name == "zanjir" && !gameController.winningMode) {
						Destroy(desthit.transform.gameObject);
					}


					if(desthit.transform.gameObject.name == "help") {
						tutorial.animation.Play("winnerPopup_in");
						if(helpPopup != null){
							helpPopup.animation.Play("help_out");
						}
					}
					
					if(desthit.transform.gameObject.name == "market") {
						Application.OpenURL("market://search?q=pname:com.example.game");
					}

					if(desthit.transform.gameObject.name == "next") {
						volumingdown = true;
						popupLoading.animation.Play("popupLoadingIn");
						popupWinner.animation.CrossFade("winnerPopup_out");
						// The high-score popup is dismissed only when this level already has a
						// stored best of at least 1.
						if(PlayerPrefs.GetInt("level"+Application.loadedLevelName + "score") >= 1)popupHigh.animation.CrossFade("highScore_out");
								// Only the gain over the stored best goes to allscore: score 120
								// against a best of 80 gives masofascore 40. NextLevel saves the
								// new best later.
								if(gameController.score > PlayerPrefs.GetInt("level"+Application.loadedLevelName + "score")){
								masofascore = score = score - PlayerPrefs.GetInt("level"+Application.loadedLevelName + "score");
								}
						gameController.allscore += masofascore;
				PlayerPrefs.SetInt("allscore",gameController.allscore);
				PlayerPrefs.Flush();
						// The one-second delay lets the loading and winner popups animate before
						// NextLevel changes scene.
						Invoke("NextLevel",1f);
					}
					
					// Unlike "next", this saves the new best at once, then reloads the current
					// scene.
					if(desthit.transform.gameObject.name == "restart") {
						if(gameController.score > PlayerPrefs.GetInt("level"+Application.loadedLevelName + "score")){
							masofascore = score = score - PlayerPrefs.GetInt("level"+Application.loadedLevelName + "score");
							PlayerPrefs.DeleteKey("level"+Application.loadedLevelName + "score");
							PlayerPrefs.SetInt("level"+Application.loadedLevelName + "score",gameController.score);
							PlayerPrefs.Flush();
						}
					gameController.allscore += masofascore;
					PlayerPrefs.SetInt("allscore",gameController.allscore);
					PlayerPrefs.Flush();
						Application.LoadLevel(Application.loadedLevel);
					}
					
					if(desthit.transform.gameObject.name == "close") {
						pausePopup.animation.Play("pauseMenuOut");
						// winningMode stays set for 0.25 s while pauseMenuOut plays, then
						// WinningModeFalse clears it.
						Invoke("WinningModeFalse",0.25f);
						if(helpPopup != null)
						{
							helpPopup.animation.Play("help_in");
							helpPopup.animation.CrossFade("help_idle");
						}
						
						gameController.pausemode = false;
					}
					
					if(desthit.transform.gameObject.name == "restart1") {
						Application.LoadLevel(Application.loadedLevel);
						gameController.pausemode = false;
						gameController.winningMode = false;
					}
					
					if(desthit.transform.gameObject.name == "sound") {
						pausePopup.animation.CrossFade("pauseMenuSound");
						
						// Turning sound off fades the music out and mutes the listener 0.5 s
						// later. Turning it on restarts playback, fades it in and unmutes after
						// 0.5 s.
						if(PlayerPrefs.GetInt("sound") == 0) {
							
							PlayerPrefs.SetInt("sound", 1);
							volumingdown = true;
							Invoke("SoundDisable",0.5f);
						}
						else if(PlayerPrefs.GetInt("sound") == 1) {
							
							PlayerPrefs.SetInt("sound", 0);
							audio.Play();
							volumingup = true;
							Invoke("SoundEnable",0.5f);
						}
						
						// Keeps gameController.sound equal to the stored pref, which the
						// fruit-break sound checks.
						gameController.sound = PlayerPrefs.GetInt("sound");	
					}
					
					if(desthit.transform.gameObject.name == "quit") {
						pausePopup.animation.Play("pauseMenuOut");
						popupLoading.animation.Play("popupLoadingIn");
						gameController.pausemode = false;
						// PreviousLevel loads prevLevel after the popup animations have had one
						// second.
						Invoke("PreviousLevel",1f);
					}
					

					if(desthit.transform.gameObject.name == "tutorial") {
						tutorial.animation.Play("winnerPopup_out");

						if(helpPopup != null)
						{
							helpPopup.animation.Play("help_in");
							helpPopup.animation.CrossFade("help_idle");
						}

					}
				}
			}
	}
	}

	/// <summary>
	/// Handles only the first touch, and only while exactly one finger is down. Drags pan
	/// targetItem, releases start the spin slowdown, and the final position is clamped.
	/// </summary>
	void FixedUpdate ()
	{
		if(Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if(Input.touchCount == 1) {
				if(touch.phase == TouchPhase.Began) {
					wasRotating = false;
				}
				// The item moves opposite to the finger, scaled by rotationRate: a 10-pixel move
				// right with rate 0.5 shifts it 5 units left.
				if(touch.phase == TouchPhase.Moved && !gameController.winningMode) {
					if(moveEnabled) {
						touchingTime += 1f * Time.deltaTime;
						targetItem.transform.Translate(-touch.deltaPosition.x * rotationRate, -touch.deltaPosition.y * rotationRate, 0f, Space.World);
						wasRotating = true;
					}else {
						targetItem.transform.position = targetItem.transform.position;
					}
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					if(wasRotating) {
						// An axis gets a release speed only if the last frame moved at least 5
						// pixels on it: 12 pixels over 0.02 s gives 600.
						if(Mathf.Abs(touch.deltaPosition.x) >= 5f) {
							rotateVelocityX = touch.deltaPosition.x / touch.deltaTime;
						}
						if(Mathf.Abs(touch.deltaPosition.y) >= 5f) {
							rotateVelocityY = touch.deltaPosition.y / touch.deltaTime;
						}
						itemTimeTouchPhaseEnded = Time.time;
					}
					// The reset is delayed so that TapSelect, which runs in Update, still sees the
					// drag time for this touch.
					Invoke("TouchNull",0.1f);
				}
			}
		}
		if(Input.touchCount == 0) {
			if(scrollVelocity != 0f) {
				float scrollProgress = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
				float scrollSpeed = Mathf.Lerp(scrollVelocity, 0f, scrollProgress);
				scrollPosition.x -= scrollSpeed * Time.deltaTime;
				if(scrollProgress >= inertiaDuration) {
					scrollVelocity = 0f;
				}
			}
			if(rotateVelocityX != 0f || rotateVelocityY != 0f) {
				// Lerp clamps its progress, so speed falls linearly to 0 over itemInertiaDuration.
				// Velocities are zeroed once progress is complete.
				float rotateProgress = (Time.time - itemTimeTouchPhaseEnded) / itemInertiaDuration;
				// With rotateVelocityX 600, half a second into a one-second slowdown speedX is
				// 300.
				float speedX = Mathf.Lerp(rotateVelocityX, 0f, rotateProgress);
				float speedY = Mathf.Lerp(rotateVelocityY, 0f, rotateProgress);
				if(rotateProgress >= 1f) {
					rotateVelocityX = 0f;
					rotateVelocityY = 0f;
				}
				// Vertical finger speed turns the item about world x; horizontal speed, negated
				// and scaled by rotationRate, turns it about world y.
				targetItem.transform.Rotate(speedY * Time.deltaTime, -speedX * Time.deltaTime * rotationRate, 0f, Space.World);
			}
		}

		// Clamping runs after keyboard, drag and spin, so no path leaves targetItem outside the
		// limits after a physics step.
		if(targetItem.transform.position.x > CameraXlimit) {
			targetItem.transform.position = new Vector3(CameraXlimit, targetItem.transform.position.y, targetItem.transform.position.z);
		}
		if(targetItem.transform.position.x < CameraMinusXlimit) {
			targetItem.transform.position = new Vector3(CameraMinusXlimit, targetItem.transform.position.y, targetItem.transform.position.z);
		}
		if(targetItem.transform.position.y > CameraYlimit) {
			targetItem.transform.position = new Vector3(targetItem.transform.position.x, CameraYlimit, targetItem.transform.position.z);
		}
		if(targetItem.transform.position.y < CameraMinusYlimit) {
			targetItem.transform.position = new Vector3(targetItem.transform.position.x, CameraMinusYlimit, targetItem.transform.position.z);
		}
	}

	void OnGUI ()
	{
	}

	/// <summary>
	/// Ends the drag timing started in FixedUpdate so the next touch can count as a tap.
	/// </summary>
	void TouchNull ()
	{
		touchingTime = 0f;
	}

	void NextLevel ()
	{
		// Each scene's best score is stored under "level", the scene name and "score"; it is
		// replaced only when beaten.
		string scoreKey = "level"+Application.loadedLevelName + "score";
		if(gameController.score > PlayerPrefs.GetInt(scoreKey)) {
			PlayerPrefs.DeleteKey(scoreKey);
			PlayerPrefs.SetInt(scoreKey, gameController.score);
			PlayerPrefs.Flush();
		}

		// Only scenes named "1" to "20" advance. The "level" pref is raised to the next number if
		// it is not already higher; from scene 7 it becomes 8 and scene "8" loads. Scene 20 leads
		// to "FirstSeasonCompleted", and other scene names load nothing.
		for(int level = 1; level <= 20; level++) {
			if(Application.loadedLevelName == level.ToString()) {
				if(PlayerPrefs.GetInt("level") <= level) {
					PlayerPrefs.SetInt("level", level + 1);
					PlayerPrefs.Flush();
				}
				if(level < 20) {
					Application.LoadLevel((level + 1).ToString());
				}else {
					Application.LoadLevel("FirstSeasonCompleted");
				}
				break;
			}
		}
	}

	/// <summary>
	/// Called 0.5 s after sound is turned on, once the fade-in has started; it hides the overlay
	/// and unmutes the listener.
	/// </summary>
	void SoundEnable ()
	{
		sound_disable.renderer.enabled = false;
		AudioListener.volume = 1f;
	}

	/// <summary>
	/// Called 0.5 s after sound is turned off, by which time the 0.03-per-frame fade is usually
	/// finished.
	/// </summary>
	void SoundDisable ()
	{
		sound_disable.renderer.enabled = true;
		AudioListener.volume = 0f;
	}

	void PreviousLevel ()
	{
		Application.LoadLevel(prevLevel);
	}

	void WinningModeFalse ()
	{
		gameController.winningMode = false;
	}



}//script
