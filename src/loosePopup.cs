using UnityEngine;

public class loosePopup : MonoBehaviour {

public AudioClip audioClip;
private bool playing;

	void Start () {
		playing = false;
	}
	
	void Update () {
		// Plays the lose sound once, when the animation first starts; with sound off, playing
		// stays false and winningMode is not set here.
		if(animation.isPlaying && !playing){
			if(gameController.sound == 0){
			audio.PlayOneShot(audioClip);
			gameController.winningMode = true;
			playing = true;
			}
		}
	}
}
