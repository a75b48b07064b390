using UnityEngine;

public class soundPlayer : MonoBehaviour {
	void Awake () 
	{
		// Sound setting 0 means enabled; a missing key reads as 0, so sound plays by default.
		if(PreviewLabs.PlayerPrefs.GetInt ("sound") == 0)
		{
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
