using UnityEngine;

public class LanguageDestroyer : MonoBehaviour {
	
	public GameObject uz;
	
	public GameObject en;
	
	// Use this for initialization
	void Start () {
		// Language 0 removes uz and 1 removes en; any other value keeps both.
		if(PreviewLabs.PlayerPrefs.GetInt("language") == 0){
			if(uz != null){
				Destroy(uz);
			}
		}
		else if(PreviewLabs.PlayerPrefs.GetInt("language") == 1){
			if(en != null){
				Destroy(en);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
