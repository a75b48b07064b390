using UnityEngine;

public class loosePopup : MonoBehaviour {

public AudioClip audioClip;
private bool playing;

	void Start () {
		playing = false;
	}
	
	void Update () {
		// Plays the lose sound once, when the animation first starts, and sets winningMode
		// whether or not sound is on.
		if(animation.isPlaying && !playing){
			if(gameController.sound == 0){
			audio.PlayOneShot(audioClip);
			}
			gameController.winningMode = true;
			playing = true;
		}
	}
}
