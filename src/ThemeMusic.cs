using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class ThemeMusic : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Surviving scene loads keeps the music continuous.
		DontDestroyOnLoad(gameObject);
		
		// Music plays only when "sound" is 0.
		if(PlayerPrefs.GetInt("sound") == 0)audio.Play();
		else mainMenu.wasmusic = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
